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
            Assert.True(File.Exists(Path.Combine(jeu.Home, "Documents", "My Games", "Red Aleph", "save.sav")));
        }
    }
}
