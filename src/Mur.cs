/*
 * A grey wall enemy with 500 health that collides with game objects but not with characters. It
 * always starts with a defense factor of 0, because the base constructor receives 0 whatever
 * argument is given. Damage it takes is first multiplied by defFactor, and its colour is restored
 * after each hit.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.Comportement;

namespace PjtJeu.Classe
{
    public class Mur : Ennemy
    {
        /// <summary>
        /// The defenseFactor parameter is not used; 0 is passed to Ennemy instead.
        /// </summary>
        public Mur(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Mur"], 1, 20, 20, 500, 0, _scale, player, 0, spawnDelay)
        {
            this.collisionsCharacter = false;
            this.collisionsGameObject = true;
            this.Color = Color.Gray;
            this.powerCost = 1;
        }
        public override Ennemy Clone()
        {
            Ennemy m = new Mur(level, content, this.Scale, level.player, defFactor, spawnDelay);

            // Constructor-made lists are replaced so the clone holds copies of this wall's
            // behaviours.
            m.subEnnemies.Clear();
            m.lstComportementMovable.Clear();

            m.subEnnemies = null;
            m.lstComportementMovable = null;

            m.lstComportementMovable = new List<ComportementMovable>();
            m.subEnnemies = new List<Ennemy>();

            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                m.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return m;
        }
        public override void SubitDegat(int? degat)
        {
            Color couleur = this.Color;
            // A lifted multiply, so null damage stays null; otherwise the result is truncated to
            // int. For example, 30 damage with a factor of 0.5 gives 15, and with a factor of 0
            // gives 0.
            degat = (int?)(degat * this.defFactor);
            base.SubitDegat(degat);
            // Any colour change made by the base damage call is undone, so the wall stays the
            // colour it had before the hit.
            this.Color = couleur;
        }
    }
}
