using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Marks its carrier for deletion once periode ms have passed since debut. Pauses don't count.
    /// Needs no target.
    /// </summary>
    public class SupprimerMovableApresPeriode : ComportementMovable
    {
        private int debut;
        private int periode;
        /// <summary>
        /// World.totalPausedGame when built, so the raw start time can be compared with game time
        /// minus paused time.
        /// </summary>
        private double pauseAuDebut;

        /// <summary>
        /// Builds the SupprimerMovableApresPeriode behaviour.
        /// </summary>
        /// <param name="_debut">start, in raw game ms (gameTime.TotalGameTime, pauses included)</param>
        /// <param name="_periode">lifetime in ms</param>
        public SupprimerMovableApresPeriode(int _debut, int _periode) : base(null)
        {
            debut = _debut;
            periode = _periode;
            pauseAuDebut = World.totalPausedGame;
        }

        public override ComportementMovable Clone()
        {
            // The pause total at the start is copied too, so the clone ends at the same time.
            SupprimerMovableApresPeriode clone = new SupprimerMovableApresPeriode(debut, periode);
            clone.pauseAuDebut = pauseAuDebut;
            return clone;
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // Both times exclude the pauses: the start with the pause total of its own time.
            double maintenant = gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
            if (maintenant - (debut - pauseAuDebut) >= periode)
            {
                self.toBeDeleted = true;
            }
            return self;
        }
    }
}
