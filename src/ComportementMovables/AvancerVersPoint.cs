/*
 * Moves a Movable one step per call toward a fixed point, by a fixed distance (force) or, when
 * force is zero, by the object's own vitesseDeplacement. Agir briefly turns the object toward the
 * point, builds a unit vector from that angle, and steps along it. While the object is colliding
 * it steps backward instead. It then puts the original angle back, so this behaviour moves the
 * object without changing where it faces.
 */
using System;
using Microsoft.Xna.Framework;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.GameObjects;

namespace PjtJeu.Classe.ComportementMovables
{
    /// <summary>
    /// Behaviour that pulls its Movable toward point on every Agir call.
    /// </summary>
    public class AvancerVersPoint : ComportementMovable
    {
        public Vector2 point;
        /// <summary>
        /// Zero means "use the Movable's own speed"; any other value is the step length per call.
        /// </summary>
        public float force;
        public AvancerVersPoint(Vector2 _point) : base(null)
        {
            this.point = _point;
            this.force = 0;
        }
        public AvancerVersPoint(Vector2 _point, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.point = _point;
            this.force = 0;
        }
        public AvancerVersPoint(Vector2 _point, float _force) : base(null)
        {
            this.point = _point;
            this.force = _force;
        }
        public AvancerVersPoint(Vector2 _point, float _force, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.point = _point;
            this.force = _force;
        }
        public override ComportementMovable Clone()
        {
            // The clone gets the same target, force and on/off timing, including the current
            // activated state.
            return new AvancerVersPoint(this.point, this.force, this.periodeOff, this.periodeOn, this.activated, this.once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            float angleSave = self.Angle;
            // The angle is overwritten only so that the direction can be derived from it; it is
            // restored before returning.
            self.Angle = Helper.Vector2ToRadian(this.point - self.Position);
            Vector2 v = new Vector2((float)Math.Cos(self.Angle - Math.PI / 2),
                                        (float)Math.Sin(self.Angle - Math.PI / 2));
            v.Normalize();
            // For example, with force 2 the object moves 2 units per call whatever its speed; with
            // force 0 and vitesseDeplacement 3 it moves 3.
            if (this.force != 0)
            {
                if (!self.IsColliding)
                {
                    self.Position += v * this.force;
                }
                else
                {
                    // While colliding the object steps the same distance away from the point,
                    // which backs it out of whatever it hit.
                    self.Position -= v * this.force;
                }
            }
            else
            {
                if (!self.IsColliding)
                {
                    self.Position += v * self.vitesseDeplacement;
                }
                else
                {
                    self.Position -= v * self.vitesseDeplacement;
                }
            }
            // Restoring the saved angle keeps facing separate, so another behaviour such as
            // RegarderPoint decides where the object looks.
            self.Angle = angleSave;
            return self;
        }
    }
}
