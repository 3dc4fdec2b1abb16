/*
 * Turns a movable by a fixed angle each time the behaviour acts. Avancer then moves it along the
 * new facing, so repeated turns bend its path.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.ComportementMovables
{
    public class Rotation : ComportementMovable
    {
        public float angletourne;
        public Rotation(float _angletourne) : base(null)
        {
            this.angletourne = _angletourne;
        }

        public Rotation(float _angletourne, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.angletourne = _angletourne;
        }

        public override ComportementMovable Clone()
        {
            return new Rotation(this.angletourne, this.periodeOff, this.periodeOn, this.activated, this.once);
        }

        /// <summary>
        /// rotation de angle
        /// </summary>
        /// <param name="self"></param>
        /// <param name="gameTime"></param>
        /// <returns></returns>
        public override Movable Agir(Movable self, Microsoft.Xna.Framework.GameTime gameTime)
        {
            // The angle is in radians, since Avancer passes it to Math.Cos; a step of 0.05 makes a
            // full turn in about 126 calls.
            self.Angle += angletourne;
            return self;
        }
    }
}
