/*
 * Plays real games and drives them with keys and the mouse. The tests check movement, shooting and
 * scoring, the choice of a modifier between waves, the death screen and the pause timer. The test
 * on offered passives instead builds an Arene inside jeu.Sur and steps it by hand. Each test that
 * launches a game returns to the menu at the end, so the shared game is left on its menu for the
 * next test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using PjtJeu.Classe.Skills.SkillModificateurs;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class PartieTests
    {
        private readonly Jeu jeu;

        public PartieTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LeJoueurBougeTireEtMarqueDesPoints()
        {
            Level level = jeu.LancerUnePartie();
            Player joueur = level.player;
            // The player's position is read through jeu.Sur, once before holding "d" for 500 ms
            // and once after.
            float x = jeu.Sur(() => joueur.Position.X);
            jeu.Touche("d", 500);
            Assert.True(jeu.Sur(() => joueur.Position.X) > x);

            // The button stays held, with the pointer up the screen, until a game object that is
            // not an enemy, the shot, exists in the level.
            Jeu.Souris(640, 100);
            Jeu.Xdotool("mousedown 1");
            jeu.Attendre(() => level.lstGameObject.Any(o => !o.isEnnemy));
            Jeu.Xdotool("mouseup 1");

            // The first enemy to appear after its spawn marker is killed.
            jeu.Attendre(() => level.lstEnnemies.Count > 0, 30000);
            // The damage is large enough that a single call kills the enemy and scores.
            jeu.Sur(() => level.lstEnnemies.First().SubitDegat(100000));
            jeu.Attendre(() => level.score > 0);
            jeu.RetourAuMenu();
        }

        [Fact]
        public void UnModificateurChoisiEstEquipeEtLaVagueSuivanteCommence()
        {
            Level level = jeu.LancerUnePartie();
            // Emptying the wave's enemy list ends the wave, which starts the modifier display.
            jeu.Sur(() => level.Vague.lstEnnemy.Clear());
            jeu.Attendre(() => level.currentState == Level.LevelState.IsDisplayingModificator);
            // The choice screen builds up over 210 drawn frames.
            jeu.Sur(() => Jeu.Fixer(level, "compteurDisplayingModificateur", 210));
            jeu.Attendre(() => level.currentState == Level.LevelState.IsChoosingModificator);
            // ToList copies the offered modifiers, so later changes to the level's list do not
            // alter this snapshot.
            var choix = jeu.Sur(() => Jeu.Champ<System.Collections.Generic.List<SkillModificateur>>(level, "lstModificateur").ToList());
            int equipe = choix[0].nbFoisEquipe;
            // The choices are laid out 62 px apart and centred on x = 640, and the click lands 10
            // px into the first one. With 3 choices it goes to 640 - 93 + 10 = 557.
            jeu.Clic(new Vector2(640 - choix.Count * 62 / 2 + 10, 380));
            jeu.Attendre(() => level.currentState == Level.LevelState.IsPlaying && level.actualWaveNumber == 2);
            Assert.Equal(equipe + 1, choix[0].nbFoisEquipe);
            jeu.RetourAuMenu();
        }

        [Fact]
        public void QuandPeuDePassifsRestentIlsSontTousProposes()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                var choix = Jeu.Champ<List<SkillModificateur>>(arene.Level, "lstModificateur");
                // With cumulable set to 0 on every modifier but the first, only two choices fill
                // the list when skillNumber is 2, and the first of them is the player's first
                // modifier.
                foreach (SkillModificateur passif in arene.Joueur.modificateurs.Skip(1))
                    passif.cumulable = 0;
                choix.Clear();
                Jeu.Fixer(arene.Level, "skillNumber", 2);
                arene.Avancer(1);
                Assert.Equal(2, choix.Count);
                Assert.Same(arene.Joueur.modificateurs[0], choix[0]);
            });
        }

        [Fact]
        public void LaMortMeneALEcranDeFinPuisAuMenu()
        {
            Level level = jeu.LancerUnePartie();
            jeu.Sur(() => level.player.sante.value = 0);
            // Reaching the end screen after death can take up to 90 seconds here.
            jeu.Attendre(() => Jeu.Champ<object>(jeu.World, "endLevelScreen") != null, 90000);
            Thread.Sleep(500);
            jeu.Touche("Return");
            jeu.Attendre(() => jeu.World.level == null);
        }

        [Fact]
        public void LaPauseArreteLeTemps()
        {
            Level level = jeu.LancerUnePartie();
            jeu.Touche("Escape");
            jeu.Attendre(() => jeu.World.IsPaused);
            // totalPausedGame keeps growing while the game is paused, so one second of sleep must
            // add more than 500 ms.
            double pause = World.totalPausedGame;
            Thread.Sleep(1000);
            Assert.True(World.totalPausedGame - pause > 500);
            jeu.Clic("MenuButtonsPause", 0);
            jeu.Attendre(() => !jeu.World.IsPaused);
            jeu.RetourAuMenu();
        }
    }
}
