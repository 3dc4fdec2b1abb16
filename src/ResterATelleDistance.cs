/*
 * Moves its owner one step per call along its facing direction, offset by degree. It steps forward
 * while farther than distance from the target and backward while closer. A collision reverses the
 * step instead. With affectSubEnnemies set, the owner's sub-enemies receive the same step, so they
 * keep their offsets.
 */
using Microsoft.Xna.Framework;
using System;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Permet de rester à une certaine distance de la target
    /// </summary>
    public class ResterATelleDistance : ComportementMovable
    {
        /// <summary>
        /// Every constructor sets distance; degree and affectSubEnnemies default to 0 and false.
        /// </summary>
        int distance = 1;
        int degree;
        bool affectSubEnnemies;

        #region Constructeurs
        public ResterATelleDistance(Movable _target, int _distance) : base(_target)
        {
            this.distance = _distance;
        }
        public ResterATelleDistance(Movable _target, int _distance, int _degree) : base(_target)
        {
            this.distance = _distance;
            this.degree = _degree;
        }
        public ResterATelleDistance(Movable _target, int _distance, bool _affectSubEnnemies) : base(_target)
        {
            this.distance = _distance;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public ResterATelleDistance(Movable _target, int _distance, int _degree, bool _affectSubEnnemies) : base(_target)
        {
            this.distance = _distance;
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public ResterATelleDistance(Movable _target, int _distance, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
        }
        public ResterATelleDistance(Movable _target, int _distance, int _degree, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.degree = _degree;
        }
        public ResterATelleDistance(Movable _target, int _distance, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public ResterATelleDistance(Movable _target, int _distance, int _degree, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        #endregion

        public override ComportementMovable Clone()
        {
            return new ResterATelleDistance(target, distance, degree, affectSubEnnemies, periodeOff, periodeOn, activated, once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // Angle 0 with degree 0 gives (cos(-pi/2), sin(-pi/2)) = (0, -1); degree 90 turns that
            // to (-1, 0), so degree rotates the step against the owner's angle.
            Vector2 direction = new Vector2((float)Math.Cos(self.Angle + (float)Helper.DegreeToRadian(this.degree * -1) - (Math.PI / 2)), (float)Math.Sin(self.Angle + (float)Helper.DegreeToRadian(this.degree * -1) - (Math.PI / 2)));

            // Reversing for a collision also skips the distance check below, so the two flips
            // never cancel each other out.
            if (self.IsColliding)
            {
                direction = -direction;
            }

            direction.Normalize();
            // Example: with distance 250, a target 200 away and no collision, the owner moves back
            // along its facing line.
            if (Vector2.Distance(self.Position, target.Position) < distance && self.IsColliding == false)
            {
                direction *= -1;
            }

            // The step length is vitesseDeplacement whatever the gap, so the owner moves back and
            // forth around the set distance rather than stopping on it.
            self.Position += direction * self.vitesseDeplacement;

            if (this.affectSubEnnemies == true)
            {
                // With the flag set, self must be an Ennemy, or this cast throws.
                foreach (Ennemy item in ((Ennemy)(self)).subEnnemies)
                {
                    item.Position += direction * self.vitesseDeplacement;
                }
            }
            return self;
        }
    }
}
