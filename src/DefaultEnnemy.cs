/*
 * Defines the basic enemy that faces the player, follows it, and fires single bullets at it. The
 * constructor attaches three behaviours: Regarder, Suivre, and a Shoot that carries a bullet
 * template. Clone builds a fresh instance and then replaces its constructor-made behaviours and
 * sub-enemies with copies of this instance's own. Any behaviours added after construction are
 * therefore carried over too.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe;

namespace PjtJeu.Classe
{
    public class DefaultEnnemy : Ennemy
    {
        /// <summary>
        /// Sprite choice depends on the current palette; the other constructor arguments go to
        /// Ennemy unchanged.
        /// </summary>
        public DefaultEnnemy(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/DefaultEnnemy/base"], 1, 20, 20, 200, 1, _scale, player, defenseFactor, spawnDelay)
        {
            this.lstComportementMovable.Add(new Regarder(player));
            this.lstComportementMovable.Add(new Suivre(player));
            this.powerCost = 10;

            // Template bullet given to Shoot; its behaviour list is Avancer followed by
            // MourirQuandCollision.
            Ammunition ammo = new Balle(level, content,
                                    Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/DefaultEnnemy/shoot"],
                                    1, 10, 10, 3.5f, new Vector2(1, 1), 3);
            ammo.Color = this.shootColor;
            // Each bullet's damage is drawn between 20 and 50.
            ammo.degat.minValue = 20;
            ammo.degat.maxValue = 50;
            ammo.lstComportementMovable = new List<ComportementMovable>()
                        {
                            new Avancer(),
                            new MourirQuandCollision(),
                        };

            this.lstComportementMovable.Add(new Shoot(player, ammo,
                new GestionRechargement(800, 1, 1)));

        }
        public override Ennemy Clone()
        {
            Ennemy ennemy = new DefaultEnnemy(level, content, this.Scale, level.player, defFactor, spawnDelay);
            // The clone's default lists are cleared and replaced so it ends up with copies of this
            // instance's lists rather than both sets.
            ennemy.subEnnemies.Clear();
            ennemy.lstComportementMovable.Clear();

            ennemy.subEnnemies = null;
            ennemy.lstComportementMovable = null;

            ennemy.lstComportementMovable = new List<ComportementMovable>();
            ennemy.subEnnemies = new List<Ennemy>();

            // Sub-enemies are cloned recursively, so the copy owns its own children.
            for (int i = 0; i < this.subEnnemies.Count; i++)
            {
                ennemy.subEnnemies.Add(this.subEnnemies[i].Clone());
            }
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                ennemy.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return ennemy;
        }
    }
}
