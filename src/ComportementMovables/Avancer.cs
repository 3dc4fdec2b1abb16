/*
 * Moves a movable one step along its facing each time the behaviour acts, at the movable's current
 * speed. It pairs with Acceleration, which sets that speed, and with Rotation, which turns the
 * facing.
 */
using System;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.ComportementMovables
{
    public class Avancer : ComportementMovable
    {
        public float angletourne;

        public Avancer() : base(null)
        {

        }
        public Avancer(int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
        }

        /// <summary>
        /// Avancer
        /// </summary>
        /// <param name="self"></param>
        /// <param name="gameTime"></param>
        /// <returns>return self</returns>
        public override Movable Agir(Movable self, Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Subtracting π/2 makes angle 0 give (0, -1), which points up in the window's y-down
            // coordinates, and makes angle π/2 give (1, 0).
            Vector2 direction = new Vector2((float)(Math.Cos(self.Angle - Math.PI / 2)), (float)Math.Sin(self.Angle - Math.PI / 2));
            direction.Normalize();
            // The step is the raw speed for each call and is not scaled by gameTime.
            self.Position += direction * self.vitesseDeplacement;
            return self;
        }

        public override ComportementMovable Clone()
        {
            return new Avancer(this.periodeOff, this.periodeOn, this.activated, this.once);
        }
    }
}
