/*
 * Defines an enemy that circles the player, keeps a distance of 80 from them, faces them and fires
 * at them. It also defines a Clone that copies its lists item by item. The constructor fills
 * lstComportementMovable in that order and builds one bullet template for a Shoot behaviour with
 * an 800 reload setting. Clone builds a fresh instance and then replaces both of its lists with
 * the results of calling Clone() on each item of this instance's lists.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System.Collections.Generic;

namespace PjtJeu.Classe
{
    public class Ennemy002 : Ennemy
    {
        /// <summary>
        /// The 500 and 1 go in the slots that Ennemy003_Bouclier fills with its health and movement
        /// speed.
        /// </summary>
        public Ennemy002(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base (level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy002/base"], 1, 20, 20, 500, 1, _scale, player, defenseFactor, spawnDelay)
        {
            this.lstComportementMovable.Add(new TournerAutours(player, 1));
            this.lstComportementMovable.Add(new ResterATelleDistance(player, 80));
            this.lstComportementMovable.Add(new Regarder(player));

            // This is the bullet template. It travels at speed 3.5, only moves forward and dies on
            // collision, and each hit deals 30 to 70.
            Ammunition fBalle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy002/shoot"], 1, 10, 10, 3.5f, new Vector2(1.0f, 1.0f), 5);
            fBalle1.Color = shootColor;
            fBalle1.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };
            fBalle1.degat.minValue = 30;
            fBalle1.degat.maxValue = 70;

            this.lstComportementMovable.Add(new Shoot(player, fBalle1, new GestionRechargement(800, 1, 1)));

            this.powerCost = 12;
        }

        public override Ennemy Clone()
        {
            // The constructor has already filled both lists with defaults. They are discarded, so
            // the clone carries copies of this instance's current sub-enemies and behaviours.
            Ennemy clone = new Ennemy002(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay);
            clone.subEnnemies.Clear();
            clone.lstComportementMovable.Clear();
            clone.subEnnemies = null;
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            clone.subEnnemies = new List<Ennemy>();
            for (int i = 0; i < this.subEnnemies.Count; i++)
                clone.subEnnemies.Add(this.subEnnemies[i].Clone());
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
}
