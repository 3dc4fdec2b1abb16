/*
 * Moves an entity one step per call along its facing angle, shifted by a fixed number of degrees,
 * and can move the entity's sub-enemies by the same amount. The constructors only store the offset
 * and the flag, on top of the base target and period settings. Clone copies both through the
 * widest constructor. Agir reads Angle, IsColliding and vitesseDeplacement from self and writes
 * only positions.
 */
using Microsoft.Xna.Framework;
using System;

namespace PjtJeu.Classe
{
    public class Suivre : ComportementMovable
    {
        /// <summary>
        /// Angular offset in degrees, subtracted from the entity's Angle before the heading is
        /// built, so a positive value turns the heading against the direction of a positive Angle.
        /// </summary>
        private int degree;
        /// <summary>
        /// When true, Agir casts self to Ennemy and moves every entry of its subEnnemies too, so it
        /// must only be set on behaviours run by an Ennemy, or the cast throws.
        /// </summary>
        private bool affectSubEnnemies;

        /// <summary>
        /// Constructeur du comportement Suivre
        /// </summary>
        /// <param name="_target">la cible a suivre</param>
        public Suivre(Movable _target) : base(_target)
        {
        }
        public Suivre(Movable _target, int _degree) : base(_target)
        {
            this.degree = _degree;
        }
        public Suivre(Movable _target, bool _affectSubEnnemies) : base(_target)
        {
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public Suivre(Movable _target, int _degree, bool _affectSubEnnemies) : base(_target)
        {
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        /// <summary>
        /// Constructeur du comportement Suivre
        /// </summary>
        /// <param name="_target">la cible a suivre</param>
        /// <param name="_periodeOff">Période d'inactivité du comportement</param>
        /// <param name="_periodeOn">Période d'activité du comportement</param>
        /// <param name="startOn">Comportement est actif au début</param>
        /// <param name="_Once">Ne s'exécute qu'une fois</param>
        public Suivre(Movable _target, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
        }
        public Suivre(Movable _target, int _degree, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
        }
        public Suivre(Movable _target, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public Suivre(Movable _target, int _degree, bool _affectSubEnnemies, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
            this.affectSubEnnemies = _affectSubEnnemies;
        }
        public override ComportementMovable Clone()
        {
            // The target is passed as the same reference, while the offset, flag, periods and
            // current activation state are copied into the new instance.
            return new Suivre(target, degree, affectSubEnnemies, periodeOff, periodeOn, activated, once);
        }

        /// <summary>
        /// methode d'update (appellée a chaque update normal)
        /// </summary>
        /// <param name="self">l'entité qui applique ce comportement</param>
        /// <param name="gameTime">le temps relatif afin de calculer les déplacements</param>
        /// <returns>l'entité qui applique ce comportement après execution</returns>
        public override Movable Agir(Movable self, GameTime gameTime)
        {

            // When not colliding the entity steps forward; when colliding it steps back by the
            // same length, undoing one step.
            if (!self.IsColliding)
            {
                // Subtracting PI/2 makes Angle 0 point towards negative Y. Example: with Angle 0
                // and degree 0 the direction is (cos -PI/2, sin -PI/2) = (0, -1); with degree 90
                // the angle becomes -PI and the direction (-1, 0).
                Vector2 direction = new Vector2((float)Math.Cos(self.Angle + (float)Helper.DegreeToRadian((degree * -1)) - Math.PI / 2), (float)Math.Sin(self.Angle + (float)Helper.DegreeToRadian((degree * -1)) - Math.PI / 2));
                direction.Normalize();

                // The step is vitesseDeplacement per call and ignores gameTime, so the speed
                // depends on how often Agir runs. Example: speed 3 with direction (0, -1) lowers
                // Position.Y by 3.
                self.Position += direction * self.vitesseDeplacement;
                if (affectSubEnnemies)
                    foreach (Ennemy item in ((Ennemy)self).subEnnemies)
                    {
                        item.Position += direction * self.vitesseDeplacement;
                    }
            }
            else
            {
                Vector2 direction = new Vector2((float)Math.Cos(self.Angle + (float)Helper.DegreeToRadian((degree * -1)) - Math.PI / 2), (float)Math.Sin(self.Angle + (float)Helper.DegreeToRadian((degree * -1)) - Math.PI / 2));
                direction.Normalize();
                self.Position -= direction * self.vitesseDeplacement;
                if (affectSubEnnemies)
                    foreach (Ennemy item in ((Ennemy)self).subEnnemies)
                    {
                        item.Position -= direction * self.vitesseDeplacement;
                    }
            }
            return self;
        }

    }
}
