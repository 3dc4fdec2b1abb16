/*
 * Saves a music volume and a best score, overwrites both in memory and reloads, expecting the
 * saved values back. It then checks where the save file lives: a single save.sav in the whole
 * fixture home, under Documents/My Games. The volume is put back and saved again at the end.
 */
using System.IO;
using PjtJeu.Classe;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class SauvegardeTests
    {
        private readonly Jeu jeu;

        public SauvegardeTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LesReglagesSontRelusDepuisLeDossierPersonnel()
        {
            jeu.Sur(() =>
            {
                int volume = Helper.OptVolumeMusique;
                Helper.OptVolumeMusique = 30;
                Helper.ScoreMaximal = 4242;
                Helper.Save();
                Helper.OptVolumeMusique = 90;
                Helper.ScoreMaximal = 0;
                Helper.loadSave();
                Assert.Equal(30, Helper.OptVolumeMusique);
                Assert.Equal(4242, Helper.ScoreMaximal);
                Helper.OptVolumeMusique = volume;
                Helper.Save();
            });
            // Searching every folder under the home proves the save file was written in exactly
            // one place.
            string[] sauvegardes = Directory.GetFiles(jeu.Home, "save.sav", SearchOption.AllDirectories);
            Assert.Single(sauvegardes);
            Assert.StartsWith(Path.Combine(jeu.Home, "Documents", "My Games") + Path.DirectorySeparatorChar, sauvegardes[0]);
        }
    }
}
