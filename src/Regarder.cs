using Microsoft.Xna.Framework;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe.GameObjects;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Turns its owner toward the target each update, either instantly or limited to maxRot degrees
    /// per call.
    /// </summary>
    public class Regarder : ComportementMovable
    {
        private int degree;
        private double maxRot;

        /// <summary>
        /// Constructeur du comportement Regarder
        /// </summary>
        /// <param name="_target">la cible a viser</param>
        public Regarder(Movable _target) : base(_target)
        {
        }
        public Regarder(Movable _target, int _degree) : base(_target)
        {
            this.degree = _degree;
        }
        /// <summary>
        /// Constructeur du comportement Regarder
        /// </summary>
        /// <param name="_target">la cible a viser</param>
        /// <param name="_degree">les degré de décalage de l'orientation</param>
        /// <param name="_maxRot">rotation maximale par update (degrés)</param>
        public Regarder(Movable _target, int _degree, double _maxRot) : base(_target)
        {
            this.degree = _degree;
            this.maxRot = _maxRot;
        }
        /// <summary>
        /// Constructeur du comportement Regarder
        /// </summary>
        /// <param name="_target">la cible a viser</param>
        /// <param name="_periodeOff">Période d'inactivité du comportement</param>
        /// <param name="_periodeOn">Période d'activité du comportement</param>
        /// <param name="startOn">Commence t-il actif</param>
        /// <param name="_Once">Ne s'exécute qu'une fois</param>
        public Regarder(Movable _target, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        { }
        public Regarder(Movable _target, int _degree, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
        }
        public Regarder(Movable _target, int _degree, double _maxRot, int _periodeOff, int _periodeOn, bool startOn, bool _Once) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
            this.maxRot = _maxRot;
        }

        public override ComportementMovable Clone()
        {
            // Target is shared between clones, not copied.
            return new Regarder(target, degree, maxRot, periodeOff, periodeOn, activated, once);
        }

        /// <summary>
        /// Execution du comportement
        /// </summary>
        /// <param name="self">l'entité qui applique ce comportement</param>
        /// <param name="gameTime">le temps relatif</param>
        /// <returns>l'entité qui applique ce comportement après execution</returns>
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            float radian;
            radian = Helper.Vector2ToRadian(target.Position - self.Position);
            // A maxRot of zero, the default when not supplied, means no turn limit; degree is only
            // applied on that branch.
            if (maxRot != 0)
            {
                // Difference between wanted and current heading, in degrees, before wrapping.
                double rotationValue = MathHelper.ToDegrees(radian) - MathHelper.ToDegrees(self.Angle);
                // Wraps into [-180, 180] so the turn takes the short way, e.g. 350 becomes -10 and
                // turns left 10 degrees rather than right 350.
                while (rotationValue < -180)
                {
                    rotationValue += 360;
                }
                while (rotationValue > 180)
                {
                    rotationValue -= 360;
                }
                // Clamps the step: with maxRot 5 and a gap of 40 the heading moves 5 degrees this
                // update, and snaps only once the gap is within 5.
                if (rotationValue > maxRot)
                    self.Angle += (float)Helper.DegreeToRadian(maxRot);
                else if (rotationValue * -1 > maxRot)
                    self.Angle -= (float)Helper.DegreeToRadian(maxRot);
                else
                    self.Angle = radian;
            }
            else
            {
                // Heading is set first, then the fixed degree offset is added on top of it.
                self.Angle = radian;
                self.Angle += (float)Helper.DegreeToRadian(degree);
            }
            return self;
        }

    }
}
