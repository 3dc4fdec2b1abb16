/*
 * Turns the mover to lead an Ennemy target. It estimates how many steps a bullet of speed
 * vitesseBalle needs to reach the target, assuming the target keeps moving by its ray's end minus
 * start each step, and aims at the position that many steps ahead. Turning is limited to maxRot
 * degrees per call, and 0 snaps at once.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    public class RegarderEnnemyPredictif : ComportementMovable
    {
        float vitesseBalle;
        double maxRot;

        public RegarderEnnemyPredictif(Movable _target, double maxRot, float vitesseBalle) : base(_target)
        {
            this.vitesseBalle = vitesseBalle;
            this.maxRot = maxRot;
        }

        public RegarderEnnemyPredictif(Movable _target, double maxRot, float vitesseBalle, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.vitesseBalle = vitesseBalle;
            this.maxRot = maxRot;
        }

        public override ComportementMovable Clone()
        {
            return new RegarderEnnemyPredictif(target, maxRot, vitesseBalle, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            float distanceRestante = Vector2.Distance(self.Position, target.Position);

            int nbBoucle = 0;
            Ennemy ennemyConcerned = (Ennemy)target;

            // Each pass compares the bullet's reach with the distance to the target's guessed
            // position one step earlier, and the loop stops at 600 steps. A still target 25 away
            // with speed 10 ends at nbBoucle = 2, and a speed of 0 or less never stops early.
            while (nbBoucle < 600)
            {
                distanceRestante -= vitesseBalle;
                if (distanceRestante < 0)
                {
                    break;
                }

                Vector2 posPredict = ennemyConcerned.Position;
                // The prediction is rebuilt from scratch on each pass by adding the per-step
                // motion nbBoucle times.
                for (int i = 0; i < nbBoucle; i++)
                {
                    posPredict += ennemyConcerned.ray.endPos - ennemyConcerned.ray.startPos;
                }
                nbBoucle++;
                distanceRestante = Vector2.Distance(self.Position, posPredict) - (vitesseBalle * nbBoucle);
            }

            // The aim point is the target moved by nbBoucle steps; a target already within one
            // bullet step on the first pass gives nbBoucle = 0 and is aimed at directly.
            Vector2 posPredict1 = target.Position;
            for (int i = 0; i < nbBoucle; i++)
            {
                posPredict1 += ennemyConcerned.ray.endPos - ennemyConcerned.ray.startPos;
            }

            var angleAim = Helper.Vector2ToRadian(posPredict1 - self.Position);

            if (maxRot != 0)
            {
                // Wrapped into −180..180 so the turn goes the short way.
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
                    self.Angle = angleAim;
                }
            }
            else
            {
                self.Angle = angleAim;
            }

            return self;
        }
    }
}
