/*
 * Defines an enemy that spins in place and fires from four angles a quarter turn apart. The
 * constructor gives the Ennemy base a texture that depends on the palette. It then appends one
 * rotation behaviour and four Shoot behaviours to lstComportementMovable, and each Shoot holds its
 * own bullet template. Clone rebuilds the enemy through the same constructor and then puts in deep
 * copies of the source's behaviour and sub-enemy lists.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
    public class Ennemy005 : Ennemy
    {
        public Ennemy005(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy005/base"], 1, 30, 30, 1200, 1f, _scale, player, defenseFactor, spawnDelay)
        {
            // Rotation
            lstComportementMovable.Add(new TourneSurLuiMeme(.005f));

            // Tir en haut à gauche
            Ammunition ammo = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy005/shoot"], 1, 2, 45, 10, Vector2.One, 1);
            // Each of the four shots gets its own Balle, so the Shoot behaviours never share one
            // template object. The same texture key, colour, damage range of 20 to 50 and
            // behaviour list are set on each.
            ammo.Color = shootColor;
            ammo.degat.minValue = 20;
            ammo.degat.maxValue = 50;
            // Assigning a new list replaces whatever behaviours Balle held, so the bullet carries
            // only Avancer and MourirQuandCollision.
            ammo.lstComportementMovable = new List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };
            // The angle argument is π/4 here, then 3π/4, 5π/4 and 7π/4 (written 2π − π/4) for the
            // next three shots, that is 45°, 135°, 225° and 315°.
            lstComportementMovable.Add(new Shoot(player, ammo, new GestionRechargement(200, 1, 1), MathHelper.PiOver4));

            // Tir en bas à gauche
            Ammunition ammo2 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy005/shoot"], 1, 2, 45, 10, Vector2.One, 1);
            ammo2.Color = shootColor;
            ammo2.degat.minValue = 20;
            ammo2.degat.maxValue = 50;
            ammo2.lstComportementMovable = new List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };
            lstComportementMovable.Add(new Shoot(player, ammo2, new GestionRechargement(200, 1, 1), MathHelper.PiOver2 + MathHelper.PiOver4));

            // Tir en bas à droite
            Ammunition ammo3 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy005/shoot"], 1, 2, 45, 10, Vector2.One, 1);
            ammo3.Color = shootColor;
            ammo3.degat.minValue = 20;
            ammo3.degat.maxValue = 50;
            ammo3.lstComportementMovable = new List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };
            lstComportementMovable.Add(new Shoot(player, ammo3, new GestionRechargement(200, 1, 1), MathHelper.Pi + MathHelper.PiOver4));

            // Tir en haut à droite
            Ammunition ammo4 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy005/shoot"], 1, 2, 45, 10, Vector2.One, 1);
            ammo4.Color = shootColor;
            ammo4.degat.minValue = 20;
            ammo4.degat.maxValue = 50;
            ammo4.lstComportementMovable = new List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };
            lstComportementMovable.Add(new Shoot(player, ammo4, new GestionRechargement(200, 1, 1), 2 * MathHelper.Pi - MathHelper.PiOver4));

            powerCost = 130;
        }

        public override Ennemy Clone()
        {
            // Building through the constructor gives the clone its textures and base settings, but
            // it also re-adds the constructor's five behaviours. Clearing both lists first keeps
            // the copies below from doubling them.
            Ennemy ennemyClone = new Ennemy005(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemyClone.subEnnemies.Clear();
            ennemyClone.lstComportementMovable.Clear();

            //On fait pointer les 2 listes sur null afin de définir le type des listes à la classe
            ennemyClone.subEnnemies = null;
            ennemyClone.lstComportementMovable = null;

            ennemyClone.lstComportementMovable = new List<ComportementMovable>();
            ennemyClone.subEnnemies = new List<Ennemy>();

            // Sub-enemies and behaviours are copied one by one through their own Clone methods.
            // The clone's lists therefore hold the entries those methods return, in the same order
            // as the source lists, including any change made to the source after construction.
            for (int i = 0; i < this.subEnnemies.Count; i++)
            {
                ennemyClone.subEnnemies.Add(this.subEnnemies[i].Clone());
            }
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                ennemyClone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return ennemyClone;
        }
    }
}
