/*
 * Turns its owner toward whichever entry of level.lstEnnemies is closest, searching afresh on
 * every call. With maxRot set, turning is capped at maxRot degrees per call and goes the shorter
 * way round. With maxRot 0, the angle snaps to the target and the degree offset is added.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    public class RegarderEnnemyProche : ComportementMovable
    {
        int degree;
        double maxRot;
        private Level level;

        /// <summary>
        /// The base gets a null target; Agir picks one itself from level.lstEnnemies.
        /// </summary>
        public RegarderEnnemyProche(Level level) : base(null)
        {
            this.level = level;
        }
        public RegarderEnnemyProche(Level level, int _degree) : base(null)
        {
            this.degree = _degree;
            this.level = level;
        }
        public RegarderEnnemyProche(Level level, int _degree, double _maxRot) : base(null)
        {
            this.level = level;
            this.degree = _degree;
            this.maxRot = _maxRot;
        }
        public RegarderEnnemyProche(Level level, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.level = level;
        }
        public RegarderEnnemyProche(Level level, int _degree, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
            this.level = level;
        }
        public RegarderEnnemyProche(Level level, int _degree, double _maxRot, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.degree = _degree;
            this.maxRot = _maxRot;
            this.level = level;
        }
        public override ComportementMovable Clone()
        {
            return new RegarderEnnemyProche(level, degree, maxRot, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            var lstEnnemy = level.lstEnnemies;

            // Any enemy closer than this starting value replaces it, and when two distances are
            // equal the first one met stays.
            float minDistance = 10000000000;

            foreach (var item in lstEnnemy)
            {
                if(Vector2.Distance(self.Position, item.Position) < minDistance)
                {
                    minDistance = Vector2.Distance(self.Position, item.Position);
                    target = item;
                }
            }
            // With no enemies the target is cleared, so the angle is left unchanged.
            if (lstEnnemy.Count == 0)
                target = null;

            if (target != null)
            {
                float angle = Helper.Vector2ToRadian(target.Position - self.Position);
                if (this.maxRot != 0)
                {
                    // Example: facing 10 degrees with the target at 350 gives a difference of 340,
                    // which wraps to -20; with maxRot 5 the angle drops by 5 degrees this call.
                    double diffAngleTarget = MathHelper.ToDegrees(angle) - MathHelper.ToDegrees(self.Angle);

                    while (diffAngleTarget < -180)
                        diffAngleTarget += 360;

                    while (diffAngleTarget > 180)
                        diffAngleTarget -= 360;

                    if (diffAngleTarget > maxRot)
                        self.Angle += (float)Helper.DegreeToRadian(maxRot);
                    else if (diffAngleTarget * -1 > maxRot)
                        self.Angle -= (float)Helper.DegreeToRadian(maxRot);
                    else
                        self.Angle = angle;

                }
                else
                {
                    // degree is applied only in this branch; the capped branch ignores it.
                    self.Angle = angle;
                    self.Angle += (float)Helper.DegreeToRadian(this.degree);
                }
            }

            return self;
        }
    }
}
