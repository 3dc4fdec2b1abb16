/*
 * Keeps the mover at a set distance from its target by moving it along its own facing, turned by
 * −degree degrees, rather than along the line to the target. Each call closes the whole gap at
 * once, and with affectSubEnnemies the mover's sub-enemies are shifted by the same amount.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace PjtJeu.Classe
{
    public class ResterATelleDistanceStrict : ComportementMovable
    {
        int distance = 1;
        /// <summary>
        /// Angle offset in degrees between the facing and the direction of travel; 0 moves straight
        /// ahead.
        /// </summary>
        int degree = 0;
        bool affectSubEnnemies;

        public ResterATelleDistanceStrict(Movable _target, int _distance) : base(_target)
        {
            this.distance = _distance;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, int _degree) : base(_target)
        {
            this.distance = _distance;
            this.degree = _degree;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, bool _affectSubEnnemies) : base(_target)
        {
            this.distance = _distance;
            this.affectSubEnnemies = _affectSubEnnemies;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, int _degree, bool _affectSubEnnemies) : base(_target)
        {
            this.distance = _distance;
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, int _degree, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.degree = _degree;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.affectSubEnnemies = _affectSubEnnemies;
        }

        public ResterATelleDistanceStrict(Movable _target, int _distance, int _degree, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.distance = _distance;
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }

        public override ComportementMovable Clone()
        {
            // Passing activated as startOn makes the copy start in the current on/off state.
            return new ResterATelleDistanceStrict(target, distance, degree, affectSubEnnemies, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {

            // With degree 0 and Angle 0 this is (0, −1), upward on screen; a degree of 90 gives
            // (−1, 0) instead.
            Vector2 vector = new Vector2((float)Math.Cos((double)self.Angle + (float)Helper.DegreeToRadian(degree * -1) - Math.PI / 2), (float)Math.Sin((double)self.Angle + (float)Helper.DegreeToRadian(degree * -1) - Math.PI / 2));
            vector.Normalize();
            // Start position, kept to work out the move that is passed on to sub-enemies.
            Vector2 depart = self.Position;
            // When too close, the mover backs off by the shortfall, so a distance of 100 with the
            // two 80 apart moves it 20 against the direction; when too far, it moves forward by
            // the excess. It ends exactly at distance when the direction points at the target.
            if (Vector2.Distance(self.Position, target.Position) < distance)
            {
                self.Position -= vector * (distance - Vector2.Distance(self.Position, target.Position));
            }
            else
            {
                self.Position += vector * (Math.Max(0, Vector2.Distance(self.Position, target.Position) - distance));
            }

            // Sub-enemies make the same move as the mover, so the formation holds. The mover must
            // be an Ennemy here.
            if (affectSubEnnemies)
            {
                foreach (Ennemy e in ((Ennemy)self).subEnnemies)
                {
                    e.Position += self.Position - depart;
                }
            }

            return self;
        }
    }
}
