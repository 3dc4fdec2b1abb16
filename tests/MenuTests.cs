/*
 * Drives the running game's main menu with simulated clicks on named button lists, waiting on the
 * world's flags after each step. It covers the options screen, the palette buttons, the challenges
 * screen and a credits link. All tests share one game through the "jeu" collection. Each test ends
 * on the main menu and writes the options, palettes and challenges it touched back to their
 * starting values, so the next test starts from the same state.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class MenuTests
    {
        private readonly Jeu jeu;

        public MenuTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LesOptionsChangeesSontSauveesEtRelues()
        {
            // Button 1 of the main menu opens the options screen.
            jeu.Clic("MenuButtons", 1);
            jeu.Attendre(() => jeu.World.IsOption);
            // The values are taken before any click, so the expected results can be derived from
            // them and restored afterwards.
            int particules = Helper.OptParticules, musique = Helper.OptVolumeMusique, langue = Helper.OptLanguage;
            jeu.Clic("MenuButtonsOptions", 0);
            jeu.Clic("MenuButtonsOptions", 1);
            // The asserts below show what buttons 0 and 1 do. Particles step by one and wrap at 4,
            // so 3 becomes 0. Music volume steps by 10 and wraps from 100 to 0, so 90 becomes 100.
            // Button 4 changes the language.
            jeu.Clic("MenuButtonsOptions", 4);
            // The language has taken effect only once the main menu's first button carries the new
            // translation of "Menu_Jouer".
            jeu.Attendre(() => Helper.OptLanguage != langue && Helper.getText("Menu_Jouer") == Jeu.Champ<System.Collections.Generic.List<Classe.Menus.Button>>(jeu.World, "MenuButtons")[0].text);
            jeu.Clic("MenuButtonsOptions", 5);
            jeu.Attendre(() => !jeu.World.IsOption);
            int[] choisis = { Helper.OptParticules, Helper.OptVolumeMusique, Helper.OptLanguage };
            Assert.Equal((particules + 1) % 4, choisis[0]);
            Assert.Equal(musique == 100 ? 0 : musique + 10, choisis[1]);

            // The old values are put back in memory before loadSave, so the assert can only pass
            // if the chosen values were written to disk. The old values are then saved and the
            // buttons rebuilt, which also brings their text back to the old language.
            jeu.Sur(() =>
            {
                Helper.OptParticules = particules;
                Helper.OptVolumeMusique = musique;
                Helper.OptLanguage = langue;
                Helper.loadSave();
                Assert.Equal(choisis, new[] { Helper.OptParticules, Helper.OptVolumeMusique, Helper.OptLanguage });
                Helper.OptParticules = particules;
                Helper.OptVolumeMusique = musique;
                Helper.OptLanguage = langue;
                Helper.Save();
                jeu.World.loadButtons(jeu.Game.penumbra);
            });
        }

        [Fact]
        public void LesPalettesDebloqueesDefilentEtSontSauvees()
        {
            // Eight challenges won unlock three graphic palettes and two sound palettes.
            jeu.Sur(() => Helper.lstAchevement.Take(8).ToList().ForEach(a => a.IsSucceded = true));
            // Button 3 moves to the next graphic palette and replaces the menu background with
            // that palette's MainMenu texture.
            jeu.Clic("MenuButtons", 3);
            jeu.Attendre(() => Helper.palette == 1);
            Assert.Same(Helper.textures["Backgrounds/Palette" + Helper.GetPaletteSprite(1) + "/MainMenu"], jeu.World.background);
            jeu.Clic("MenuButtons", 4);
            jeu.Attendre(() => Helper.paletteSonore == 1);
            jeu.Sur(() =>
            {
                Helper.palette = 0;
                // Zeroing the palette before reloading proves the palette is kept in the save
                // file.
                Helper.loadSave();
                Assert.Equal(1, Helper.palette);
            });
            // One click brings the sound palette from 1 back to 0, but the graphic palette needs
            // two clicks, 1 to 2 and then 2 to 0, matching two sound and three graphic palettes.
            jeu.Clic("MenuButtons", 4);
            jeu.Attendre(() => Helper.paletteSonore == 0);
            jeu.Clic("MenuButtons", 3);
            jeu.Clic("MenuButtons", 3);
            jeu.Attendre(() => Helper.palette == 0);
            jeu.Sur(() =>
            {
                // Locking every challenge again and saving leaves the palettes locked for the
                // other tests.
                Helper.lstAchevement.ForEach(a => a.IsSucceded = false);
                Helper.Save();
            });
        }

        [Fact]
        public void LEcranDesDefisMontreLesTrenteDefis()
        {
            jeu.Clic("MenuButtons", 5);
            jeu.Attendre(() => jeu.World.IsAchievement);
            Assert.Equal(30, Helper.lstAchevement.Count);
            // The pointer is placed over the first challenge, whose mouseOver flag must then turn
            // on.
            Jeu.Souris(120, 200);
            jeu.Attendre(() => Helper.lstAchevement[0].mouseOver);
            jeu.Clic("MenuButtonAchievement", 0);
            jeu.Attendre(() => !jeu.World.IsAchievement);
        }

        [Fact]
        public void UnLienDesCreditsSOuvreDansLeNavigateur()
        {
            // The test waits for this file, under the fixture's home folder, to receive the text
            // of the opened link.
            string trace = Path.Combine(jeu.Home, "navigateur.txt");
            jeu.Clic("MenuButtons", 7);
            jeu.Attendre(() => jeu.World.IsCredit);
            jeu.Clic("MenuButtonCredits", 3);
            jeu.Attendre(() => File.Exists(trace) && File.ReadAllText(trace).Contains("incompetech"));
            // Opening the link leaves the game on the credits screen. Button 16 of the credits
            // closes it.
            Assert.True(jeu.World.IsCredit);
            jeu.Clic("MenuButtonCredits", 16);
            jeu.Attendre(() => !jeu.World.IsCredit);
        }
    }
}
