/*
 * Changes a movable's speed by a fixed step each time the behaviour acts, and never lets it fall
 * below zero. Clone rebuilds it with the same timing settings, so each movable can hold its own
 * copy.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.ComportementMovables
{
    public class Acceleration : ComportementMovable
    {
        public float acceleration;

        public Acceleration(float _acceleration) : base(null)
        {
            this.acceleration = _acceleration;
        }
        public Acceleration(int _periodeOff, int _periodeOn, bool startOn, float _acceleration, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.acceleration = _acceleration;
        }

        public override Movable Agir(Movable self, Microsoft.Xna.Framework.GameTime gameTime)
        {
            self.vitesseDeplacement += this.acceleration;
            // A negative step slows the movable to a stop instead of reversing it: speed 1 with
            // step -0.5 goes to 0.5, then 0, and then stays at 0.
            if (self.vitesseDeplacement < 0)
            {
                self.vitesseDeplacement = 0;
            }
            return self;
        }

        public override ComportementMovable Clone()
        {
            return new Acceleration(this.periodeOff, this.periodeOn, this.activated, this.acceleration, this.once);
        }
    }
}
