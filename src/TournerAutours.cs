/*
 * Moves its owner around the target on a circle, and reverses direction when the owner stops
 * moving or reaches a window edge. After a reversal, five calls run at double speed before another
 * reversal can happen.
 */
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Tourne autours de la target
    /// </summary>
    public class TournerAutours : ComportementMovable
    {
        /// <summary>
        /// The sign sets the orbit direction; the magnitude is roughly the arc distance moved per
        /// call.
        /// </summary>
        float speed;
        private float temporaryBoost;

        public TournerAutours(Movable _target, float speed = 1) : base(_target)
        {
            this.speed = speed;
        }
        public TournerAutours(Movable _target, int _periodeOff, int _periodeOn, bool startOn, bool _Once, float speed = 1) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.speed = speed;
        }
        public override ComportementMovable Clone()
        {
            // The clone keeps the speed, with its current direction.
            return new TournerAutours(target, periodeOff, periodeOn, activated, once, speed);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            if (temporaryBoost != 0)
                temporaryBoost--;
            // Example: on the call where the owner reaches X = 0, speed 1 becomes -1 and
            // temporaryBoost becomes 5; that call and the next four move at -2, and then the edge
            // checks resume.
            if (temporaryBoost == 0 && (self.HasMoved == false || self.Position.X <= 0 || self.Position.X >= Helper.GetWindowWidth() || self.Position.Y <= 0 || self.Position.Y >= Helper.GetWindowHeight()))
            {
                speed = -speed;
                temporaryBoost = 5;
            }
            float tempSpeed = speed;
            if(temporaryBoost != 0)
            {
                tempSpeed *= 2;
            }
            float dist = Vector2.Distance(self.Position, target.Position);
            // Dividing arc length by radius gives radians, so speed 1 at 250 units turns 0.004
            // rad; a distance of 0 gives an infinite or NaN angle.
            float angle = tempSpeed / dist;
            self.Position = Vector2.Transform(self.Position - target.Position, Matrix.CreateRotationZ(angle)) + target.Position;
            
            return self;
        }
    }
}
