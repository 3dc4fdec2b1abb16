/*
 * Checks the state of the game as Game1.Run leaves it at start: a 1280-wide back buffer, nine
 * main-menu buttons with the first one labelled with the Menu_Jouer text, no level loaded and
 * music playing. Values that need the game thread are read through jeu.Sur.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Media;
using PjtJeu.Classe;
using PjtJeu.Classe.Menus;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class DemarrageTests
    {
        private readonly Jeu jeu;

        public DemarrageTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LeJeuOuvreLeMenuPrincipal()
        {
            Assert.Equal(1280, jeu.Sur(() => jeu.Game.GraphicsDevice.PresentationParameters.BackBufferWidth));
            List<Button> boutons = jeu.Sur(() => Jeu.Champ<List<Button>>(jeu.World, "MenuButtons"));
            Assert.Equal(9, boutons.Count);
            Assert.Equal(Helper.getText("Menu_Jouer"), boutons[0].text);
            Assert.Null(jeu.World.level);
            Assert.Equal(MediaState.Playing, jeu.Sur(() => MediaPlayer.State));
        }
    }
}
