using Microsoft.Xna.Framework.Media;
using PjtJeu.Classe;
using PjtJeu.Classe.Vagues;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class VagueTests
    {
        private readonly Jeu jeu;

        public VagueTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void ChaqueSorteDeVagueFaitApparaitreSesEnnemis()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                foreach (Vague vague in new Vague[] { new VagueClassique(), new VagueEssaim(), new VagueLourd(), new VagueBlinde(), new VagueObsure(), new VagueMur(), new VagueChrono(5), new VaguePique() })
                {
                    vague.generateEnnemies(arene.Content, arene.Level, 200);
                    Assert.NotEmpty(vague.lstEnnemy);
                }
            });
        }

        [Fact]
        public void LaQuinziemeVagueEstUnBossAvecSaMusique()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                // 20 at the start and 15 more a wave: 14 waves done.
                Jeu.Fixer(arene.Level, "actualWavePower", 230);
                arene.Level.generateNewWave(230);
                Assert.IsType<VagueBoss>(arene.Level.Vague);
                Assert.NotEmpty(arene.Level.Vague.lstEnnemy);
                Assert.Equal(Level.LevelState.IsFightingBoss, arene.Level.currentState);
                Assert.Same(Jeu.Champ<Song>(arene.Level, "BossSong"), MediaPlayer.Queue.ActiveSong);
            });
        }
    }
}
