/*
 * Builds each kind of wave directly in an Arene and checks what it spawns. A Mur or Pique wave
 * spawned at high power stays capped at 35 walls or spikes. A swarm built from a seeded Random
 * spawns each enemy at its own position. The wave after 14 finished waves is a VagueBoss, which
 * switches the level's state and music.
 */
using System;
using System.Linq;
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
                    // Each wave kind is generated with a power of 200 and must create at least one
                    // enemy.
                    vague.generateEnnemies(arene.Content, arene.Level, 200);
                    Assert.NotEmpty(vague.lstEnnemy);
                }
            });
        }

        [Fact]
        public void ApresLaVague60LesMursEtLesPiquesRestentPlafonnes()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                // 20 at the start and 15 more a wave: wave 62.
                Jeu.Fixer(arene.Level, "actualWavePower", 950);
                var mur = new VagueMur();
                mur.generateEnnemies(arene.Content, arene.Level, 200);
                // At power 950 the count of walls stays at 35.
                Assert.Equal(35, mur.lstEnnemy.OfType<Mur>().Count());
                new VaguePique().generateEnnemies(arene.Content, arene.Level, 200);
                // Spikes end up in the level's game objects rather than in the wave's enemy list,
                // so they are counted there.
                Assert.Equal(35, arene.Level.lstGameObject.OfType<Pique>().Count());
            });
        }

        [Fact]
        public void DansUnEssaimChaqueEnnemiApparaitOuIlEst()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Random hasard = Helper.Random;
                // A Random seeded with 3 makes the swarm's layout the same on every run. The
                // finally block puts the shared Random back for the other tests.
                Helper.Random = new Random(3);
                try
                {
                    var essaim = new VagueEssaim();
                    // With a power of 4000, at least one enemy of the swarm gets sub-enemies, so
                    // nested enemies are checked too.
                    essaim.generateEnnemies(arene.Content, arene.Level, 4000);
                    Assert.Contains(essaim.lstEnnemy, e => e.subEnnemies.Count > 0);
                    foreach (Ennemy ennemi in essaim.lstEnnemy)
                        Assert.Equal(ennemi.Position, ennemi.apparitionSprite.Position);
                }
                finally
                {
                    Helper.Random = hasard;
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
                // The level's BossSong must be the song the MediaPlayer is now playing.
                Assert.Same(Jeu.Champ<Song>(arene.Level, "BossSong"), MediaPlayer.Queue.ActiveSong);
            });
        }
    }
}
