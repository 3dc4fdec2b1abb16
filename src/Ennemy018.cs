/*
 * Defines an enemy whose constructor gives it three movement behaviours aimed at the player: a
 * predictive look, an orbit, and a hold at 250 units. Tirer appends one Shoot behaviour per burst
 * step, and every Shoot shares one bullet template, so shooting starts only after Tirer is called.
 * Clone builds a fresh instance and then copies this instance's current behaviour and sub-enemy
 * lists, so bursts added by Tirer carry over.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System;
using System.Collections.Generic;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Ennemy Tirant beaucoup de salves
    /// </summary>
    public class Ennemy018 : Ennemy
    {

        /// <summary>
        /// The fifth base argument is the player's santeMax truncated to int, so this value follows
        /// whichever player is passed in.
        /// </summary>
        public Ennemy018(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy018/base"], 1, 18, 20, (int)(player.sante.santeMax), 1, _scale, player, defenseFactor, spawnDelay)
        {
            lstComportementMovable.Add(new RegarderJoueurPredictif(player, 2d, 7));
            lstComportementMovable.Add(new TournerAutours(player));
            lstComportementMovable.Add(new ResterATelleDistance(player, 250));

            powerCost = 470;
        }

        #region Methodes

        public void Tirer(int nbRafale, int nbTirs)
        {
            // One Balle template is built here and handed by reference to every Shoot added below;
            // its damage roll is 10 to 20.
            Ammunition ammo = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy018/shoot"], 1, 6, 10, 7f, new Vector2(1, 1), 3)
            {
                Color = shootColor,
                degat = { minValue = 10, maxValue = 20 }
            };
            ammo.lstComportementMovable = new List<ComportementMovable>()
                {
                    new Avancer(),
                    new MourirQuandCollision(),
                };

            // Example: nbRafale 2 and nbTirs 5 leave nbTirs at 3 and add three Shoot entries (i =
            // 0, 1, 2) whose paired numbers are 100, 200 and 300; each angle is drawn once, in
            // degrees, from [-3, 12).
            nbTirs -= nbRafale;
            for (int i = 0; i < nbRafale+1; i++)
            {
                lstComportementMovable.Add(new Shoot(level.player, ammo, new GestionRechargement(10000, 100), (float)Helper.DegreeToRadian(Helper.Random.NextDouble() * 5 * nbTirs - nbTirs), 100*(i+1), 100* (i + 1), false, true));
            }
        }
        #endregion

        public override Ennemy Clone()
        {
            // The constructor's default behaviours are discarded, so the copy holds clones of this
            // instance's lists instead of the three defaults.
            Ennemy temp = new Ennemy018(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            temp.subEnnemies.Clear();
            temp.lstComportementMovable.Clear();
            temp.subEnnemies = null;
            temp.lstComportementMovable = null;
            temp.lstComportementMovable = new List<ComportementMovable>();
            temp.subEnnemies = new List<Ennemy>();
            for (int i = 0; i < subEnnemies.Count; i++)
            {
                temp.subEnnemies.Add(subEnnemies[i].Clone());
            }
            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                temp.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return temp;
        }
    }
}
