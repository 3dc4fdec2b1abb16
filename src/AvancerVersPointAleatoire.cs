/*
 * Moves a Movable toward a random point inside the window, kept 50 pixels from each edge, and
 * picks a new point once the mover comes within distanceToPoint of it. With setAngle false, the
 * mover steps straight toward the point on each call and then turns toward it by at most maxRot
 * degrees. With setAngle true, its facing is snapped to each new point when that point is picked,
 * and it steps along its current facing. Each step is force long and goes backward while the mover
 * is colliding.
 */
using Microsoft.Xna.Framework;
using System;

namespace PjtJeu.Classe
{
    public class AvancerVersPointAleatoire : ComportementMovable
    {
        /// <summary>
        /// Current destination; nextXtoReach and nextYtoReach hold the same coordinates as ints.
        /// </summary>
        public Vector2 point;
        /// <summary>
        /// Largest turn per call, in degrees; 0 points the facing straight at the destination.
        /// </summary>
        private double maxRot = 0.4;
        public bool setAngle;
        public float force;
        public int distanceToPoint;
        public int nextXtoReach;
        public int nextYtoReach;
        int degree;

        public AvancerVersPointAleatoire(bool _setAngle = false, int _distanceToPoint = 5, float _force = 0, double maxRot = 0.4) : base(null)
        {
            this.force = _force;
            this.distanceToPoint = _distanceToPoint;
            this.setAngle = _setAngle;
            // Random.Next excludes its upper bound, so for a 1280-wide window X falls in 50..1229.
            nextXtoReach = Helper.Random.Next(50, Helper.GetWindowWidth()-50);
            nextYtoReach = Helper.Random.Next(50, Helper.GetWindowHeight() - 50);
            point.X = nextXtoReach;
            point.Y = nextYtoReach;
            this.maxRot = maxRot;
        }

        public AvancerVersPointAleatoire(int _periodeOff, int _periodeOn, bool startOn, bool _Once, bool _setAngle = false, int _distanceToPoint = 5, float _force = 0, double maxRot = 0.4) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.force = _force;
            this.distanceToPoint = _distanceToPoint;
            this.setAngle = _setAngle;
            nextXtoReach = Helper.Random.Next(50, Helper.GetWindowWidth() - 50);
            nextYtoReach = Helper.Random.Next(50, Helper.GetWindowHeight() - 50);
            point.X = nextXtoReach;
            point.Y = nextYtoReach;
            this.maxRot = maxRot;
        }

        public override ComportementMovable Clone()
        {
            // Passing activated as startOn makes the copy start in the current on/off state; the
            // copy draws its own random point.
            return new AvancerVersPointAleatoire(periodeOff, periodeOn, activated, once, setAngle, distanceToPoint, force, maxRot);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            var distanceAuPoint = Vector2.Distance(self.Position, point);

            if (distanceAuPoint < distanceToPoint)
            {
                nextXtoReach = Helper.Random.Next(50, Helper.GetWindowWidth() - 50);
                nextYtoReach = Helper.Random.Next(50, Helper.GetWindowHeight() - 50);
                point.X = nextXtoReach;
                point.Y = nextYtoReach;

                if (setAngle)
                {
                    // This happens only when a new point is picked, so otherwise the facing in
                    // this mode changes only through the gradual turn below.
                    self.Angle = Helper.Vector2ToRadian(point - self.Position);
                }
            }

            if (!setAngle)
            {
                // The facing is pointed at the destination only to build the step direction and is
                // then restored, so the turn below still starts from the old facing.
                var lastAngle = self.Angle;
                self.Angle = Helper.Vector2ToRadian(point - self.Position);

                // An angle of 0 gives (0, −1) here, which is upward on screen; with force 0 the
                // mover stays where it is.
                Vector2 vector = new Vector2((float)Math.Cos(self.Angle - Math.PI / 2), (float)Math.Sin(self.Angle - Math.PI / 2));
                vector.Normalize();
                if (force != 0)
                {
                    if (!self.IsColliding)
                    {
                        self.Position += vector * force;
                    }
                    else
                    {
                        self.Position -= vector * force;
                    }
                }

                self.Angle = lastAngle;
            }
            else
            {
                Vector2 vector = new Vector2((float)Math.Cos(self.Angle - Math.PI / 2), (float)Math.Sin(self.Angle - Math.PI / 2));
                vector.Normalize();
                if (force != 0)
                {
                    if (!self.IsColliding)
                    {
                        self.Position += vector * force;
                    }
                    else
                    {
                        self.Position -= vector * force;
                    }
                }
            }

            var angleAim = Helper.Vector2ToRadian(point - self.Position);

            if (maxRot != 0)
            {
                // The difference is wrapped into −180..180 so the turn takes the short way: an aim
                // of 10° from a facing of 350° gives −340, which wraps to +20, so the facing grows
                // by maxRot.
                double rotationValue = MathHelper.ToDegrees(angleAim) - MathHelper.ToDegrees(self.Angle);
                while (rotationValue < -180)
                {
                    rotationValue += 360;
                }
                while (rotationValue > 180)
                {
                    rotationValue -= 360;
                }

                if (rotationValue > maxRot)
                {
                    self.Angle += (float)Helper.DegreeToRadian(maxRot);
                }
                else if ((rotationValue * -1) > maxRot)
                {
                    self.Angle -= (float)Helper.DegreeToRadian(maxRot);
                }
                else
                {
                    // Within maxRot of the aim the facing snaps onto it, so the turn does not
                    // overshoot.
                    self.Angle = angleAim;
                }
            }
            else
            {
                // With no turn limit, the facing points at the destination plus the degree offset.
                self.Angle = angleAim;
                self.Angle += (float)Helper.DegreeToRadian(degree);
            }

            return self;
        }
    }
}
