/*
 * Spins a movable in place by adding a fixed amount to its angle on every Agir call.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Comportement
{
    public class TourneSurLuiMeme : ComportementMovable
    {
        float rotationSpeed;
        /// <summary>
        /// No target is needed, so base gets null and Agir never reads it.
        /// </summary>
        public TourneSurLuiMeme(float _rotationSpeed) : base(null)
        {
            rotationSpeed = _rotationSpeed;
        }
        public TourneSurLuiMeme(float _rotationSpeed, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            rotationSpeed = _rotationSpeed;
        }
        public override ComportementMovable Clone()
        {
            return new TourneSurLuiMeme(rotationSpeed, periodeOff, periodeOn, activated, once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // The step is not scaled by gameTime, so the spin rate follows how often Agir is
            // called.
            self.Angle += rotationSpeed;
            return self;
        }
    }
}
