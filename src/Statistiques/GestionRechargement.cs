/*
 * Limits the rate of fire with a magazine: each shot needs a minimum gap since the previous one,
 * and emptying the magazine starts a reload, after which the magazine is refilled. Times are in
 * milliseconds, mostly measured as total game time minus World.totalPausedGame, so paused time
 * does not count.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Statistiques
{
    public class GestionRechargement
    {
        int quantiteBalleChargeur;
        int currentNumberAmmunition;
        public int tempsEntreTir;
        public int tpsRechargement;
        /// <summary>
        /// Starting far in the past lets the first call to canShoot succeed at once.
        /// </summary>
        private double lastShoot = -1000000;
        private double startReload = -1000000;
        public int timeBeforeCanShoot;

        public int getTimeBeforeCanShoot(GameTime gameTime)
        {
            this.timeBeforeCanShoot = (int)(gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame - this.lastShoot) - this.tpsRechargement;
            return this.timeBeforeCanShoot;
        }

        public GestionRechargement(int _reloadTime, int _delayBetweenBullet = 1, int numberOfAmmunitionInLoader = 1)
        {
            this.quantiteBalleChargeur = numberOfAmmunitionInLoader;
            this.currentNumberAmmunition = numberOfAmmunitionInLoader;
            this.tempsEntreTir = _delayBetweenBullet;
            this.tpsRechargement = _reloadTime;       
        }

        /// <summary>
        /// This is not a pure check: a true result uses up a round and records the shot time, so
        /// call it once for each shot actually fired.
        /// </summary>
        public bool canShoot(GameTime gameTime)
        {
            bool autoriseTir = this.lastShoot + this.tempsEntreTir < gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame && this.tpsRechargement + this.startReload < gameTime.TotalGameTime.TotalMilliseconds;
            // The refill happens lazily, on the first call after the reload time has run out.
            if (this.tpsRechargement + this.startReload < gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame && this.currentNumberAmmunition == 0)
            {
                this.currentNumberAmmunition = this.quantiteBalleChargeur;
            }
            if (autoriseTir)
            {
                if (this.currentNumberAmmunition > 0)
                {
                    this.currentNumberAmmunition--;
                    this.lastShoot = gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
                    // Example: a magazine of 3, a gap of 100 and a reload of 2000 allow three
                    // shots at least 100 ms apart; the third shot starts the reload, and the
                    // fourth waits about 2000 ms.
                    if (this.currentNumberAmmunition == 0)
                    {
                        this.startReload = gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
                    }
                }
                else
                {
                    return false;
                }
            }
            return autoriseTir;
        }

        public GestionRechargement Clone()
        {
            // The copy has the same capacity, with a full magazine.
            return new GestionRechargement(this.tpsRechargement, this.tempsEntreTir, this.quantiteBalleChargeur);
        }
    }
}
