/*
 * Drives the GameJolt sign-in box with real keyboard and mouse input. Menu button 6 opens Form1.
 * Return with a name but an empty token leaves the box open and the login refused, and the menu
 * ignores clicks meanwhile. Tab moves to the token field; once both fields are filled, Return
 * closes the box, Settings.Validated becomes true, Helper.tc is set and button 6's text ends with
 * the name.
 */
using PjtJeu.Classe;
using PjtJeu.Classe.Menus;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class GameJoltTests
    {
        private readonly Jeu jeu;

        public GameJoltTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LaConnexionRefuseUnJetonVideEtAccepteUnUtilisateur()
        {
            jeu.Clic("MenuButtons", 6);
            jeu.Attendre(() => jeu.World.form1 != null);
            Form1 form = jeu.World.form1;
            // xdotool types outside the game thread, so each field is polled with Attendre until
            // the form shows the typed text.
            Jeu.Xdotool("type joueur");
            jeu.Attendre(() => form.nom == "joueur");
            jeu.Touche("Return");
            jeu.Attendre(() => form.message == Helper.getText("GamejoltLabel4"));
            Assert.True(form.IsOpen);
            Assert.False(GameJoltAPI.Settings.Validated);
            // The menu does not react while the box is open.
            jeu.Clic("MenuButtons", 1);
            Assert.False(jeu.World.IsOption);

            jeu.Touche("Tab");
            Jeu.Xdotool("type 4b7c");
            jeu.Attendre(() => form.jeton == "4b7c");
            jeu.Touche("Return");
            jeu.Attendre(() => jeu.World.form1 == null);
            Assert.True(GameJoltAPI.Settings.Validated);
            Assert.NotNull(Helper.tc);
            jeu.Attendre(() => Jeu.Champ<System.Collections.Generic.List<Button>>(jeu.World, "MenuButtons")[6].text.EndsWith("joueur"));
        }
    }
}
