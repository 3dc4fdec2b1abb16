/*
 * Pins a movable to its target at a fixed offset that turns with the target's angle, and copies
 * the target's speed. Each Agir call first places self at target plus offset, then rotates that
 * point around the target's position by the target's angle.
 */
using System;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Comportement
{
    class ComposerEnnemy : ComportementMovable
    {
        public int xOffset, yOffset;
        public ComposerEnnemy(Movable _target, int _xOffset, int _yOffset) : base(_target)
        {
            xOffset = _xOffset;
            yOffset = _yOffset;
        }
        public ComposerEnnemy(Movable _target, int _xOffset, int _yOffset, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            xOffset = _xOffset;
            yOffset = _yOffset;
        }
        public override ComportementMovable Clone()
        {
            // Passing the current activated flag as startOn makes the copy start in this
            // instance's present on/off state.
            return new ComposerEnnemy(target, xOffset, yOffset, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            self.Position.X = target.Position.X + xOffset;
            self.Position.Y = target.Position.Y + yOffset;

            
            // The unrotated coordinates are saved because the next step overwrites Position.X
            // before Position.Y still needs the old X.
            float X2 = self.Position.X;
            float Y2 = self.Position.Y;
            float cx = target.Position.X;
            float cy = target.Position.Y;
            double theta = target.Angle;
            // Standard 2D rotation about (cx, cy): with offset (10, 0) and theta = π/2, self ends
            // at (cx, cy + 10).
            self.Position.X = (float) Math.Cos(theta) * (X2 - cx) - (float) Math.Sin(theta) * (Y2 - cy) + cx;
            self.Position.Y = (float) Math.Sin(theta) * (X2 - cx) + (float) Math.Cos(theta) * (Y2 - cy) + cy;

            self.vitesseDeplacement = target.vitesseDeplacement;
            return self;
        }
    }
}
