/*
 * Turns the mover to lead a Player target. It estimates the bullet travel in steps of vitesseBalle
 * and aims at where the player will be after that many steps, using the player's four current
 * directional speeds as its motion per step. Turning is limited to maxRot degrees per call, and 0
 * snaps the facing straight at the aim point.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    public class RegarderJoueurPredictif : ComportementMovable
    {
        float vitesseBalle;
        double maxRot;

        public RegarderJoueurPredictif(Movable _target, double maxRot, float vitesseBalle) : base(_target)
        {
            this.vitesseBalle = vitesseBalle;
            this.maxRot = maxRot;
        }

        public RegarderJoueurPredictif(Movable _target, double maxRot, float vitesseBalle, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.vitesseBalle = vitesseBalle;
            this.maxRot = maxRot;
        }

        public override ComportementMovable Clone()
        {
            return new RegarderJoueurPredictif(target, maxRot, vitesseBalle, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            float distanceRestante = Vector2.Distance(self.Position, target.Position);

            int nbBoucle = 0;
            // The target must be a Player for this cast to hold.
            Player playerConcerned = (Player)target;

            // The loop stops once the bullet's reach passes the distance to the guessed position,
            // or after 600 steps; a speed of 0 or less always runs to the cap.
            while (nbBoucle < 600)
            {
                distanceRestante -= vitesseBalle;
                if (distanceRestante < 0)
                {
                    break;
                }

                Vector2 posPredict = playerConcerned.Position;
                for (int i = 0; i < nbBoucle; i++)
                {
                    // Per step the guess moves by (right − left, down − up), so speeds of right 3,
                    // left 0, down 0 and up 2 give (3, −2), which after 4 steps is 12 to the right
                    // and 8 up.
                    posPredict.X += playerConcerned.vitesseActuelDroite;
                    posPredict.X -= playerConcerned.vitesseActuelGauche;
                    posPredict.Y += playerConcerned.vitesseActuelBas;
                    posPredict.Y -= playerConcerned.vitesseActuelHaut;
                }
                nbBoucle++;
                distanceRestante = Vector2.Distance(self.Position, posPredict) - (vitesseBalle * nbBoucle);
            }

            Vector2 posPredict1 = target.Position;
            for (int i = 0; i < nbBoucle; i++)
            {
                posPredict1.X += playerConcerned.vitesseActuelDroite;
                posPredict1.X -= playerConcerned.vitesseActuelGauche;
                posPredict1.Y += playerConcerned.vitesseActuelBas;
                posPredict1.Y -= playerConcerned.vitesseActuelHaut;
            }

            // If the target is within one bullet step at the start, nbBoucle stays 0 and the
            // current position is aimed at.
            var angleAim = Helper.Vector2ToRadian(posPredict1 - self.Position);

            if (maxRot != 0)
            {
                double rotationValue = MathHelper.ToDegrees(angleAim) - MathHelper.ToDegrees(self.Angle);
                while (rotationValue < -180)
                {
                    rotationValue += 360;
                }
                while (rotationValue > 180)
                {
                    rotationValue -= 360;
                }

                // Beyond maxRot either way, the facing moves by exactly maxRot; inside it, the
                // facing snaps onto the aim.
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
