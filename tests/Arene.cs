using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe;
using PjtJeu.Classe.Vagues;

namespace PjtJeu.Tests
{
    /// <summary>
    /// A level built as World builds it when "Play" is clicked, already in a classic wave, whose
    /// updates the test runs itself (on the game thread) with a game clock of 60 updates a second.
    /// </summary>
    public class Arene
    {
        public Level Level;
        public Player Joueur;
        public ContentManager Content;
        public GameTime Temps = new GameTime(TimeSpan.FromSeconds(1000), TimeSpan.Zero);

        public Arene(Jeu jeu)
        {
            Content = jeu.Game.Content;
            Joueur = new Player(Content, Helper.textures["Player/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/player"], 1, 13, 14, new Vector2(1f, 1));
            Level = new Level(Content, Joueur);
            Joueur.level = Level;
            Joueur.startLevel(Level);
            Level.Vague = new VagueClassique();
            Level.currentState = Level.LevelState.IsPlaying;
            // A wave without enemies is over, and its end clears every object in the level.
            Ennemi(new Vector2(1200, 40));
            Avancer(1);
        }

        /// <summary>An enemy that stands still at the given place.</summary>
        public Ennemy Ennemi(Vector2 position)
        {
            Ennemy ennemi = new DefaultEnnemy(Level, Content, Vector2.One, Joueur, 1, 0);
            ennemi.lstComportementMovable.Clear();
            ennemi.Position = position;
            Level.Vague.lstEnnemy.Add(ennemi);
            return ennemi;
        }

        public void Avancer(int updates)
        {
            for (int i = 0; i < updates; i++)
            {
                Temps = new GameTime(Temps.TotalGameTime + TimeSpan.FromMilliseconds(1000 / 60.0), TimeSpan.FromMilliseconds(1000 / 60.0));
                Level.UpdateAll(Temps);
            }
        }
    }
}
