/*
 * Defines a stationary spawner enemy and the small enemy it releases. Ennemy106 keeps one
 * Ennemy106_Spawn as a template inside a Spawn behaviour, which clones it on each reload. At
 * construction, each Ennemy106_Spawn picks one of two movement patterns: either advancing at the
 * player or orbiting at 100 units. It also gets a Shoot behaviour that fires a 30 to 60 damage
 * bullet with an 800 reload. Clone on either class rebuilds through the constructor, then replaces
 * the behaviour list with clones of the current one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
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
    public class Ennemy106 : Ennemy
    {
        public Ennemy106(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy106/Ennemy106"], 1, 35, 35, 12000, 1, _scale, player, defenseFactor, spawnDelay)
        {
            powerCost = 280;
            // unmovable is set here, but the Spawn behaviour below still runs and places each new
            // enemy at this spawner's position.
            unmovable = true;
            // The template is built once per Ennemy106 with scale 1, defence factor 1 and spawn
            // delay 0; Spawn only ever adds clones of it to the wave.
            Ennemy106_Spawn temp = new Ennemy106_Spawn(level, content, new Vector2(1f, 1f), player, 1, 0);
            lstComportementMovable.Add(new Spawn(player, temp, new GestionRechargement(5000, 5)));
        }

        public override Ennemy Clone()
        {
            Ennemy temp = new Ennemy106(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            // Only the behaviour list is replaced; subEnnemies stays as the new instance's
            // constructor left it.
            temp.lstComportementMovable.Clear();
            temp.lstComportementMovable = null;
            temp.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                temp.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return temp;
        }
    }

    public class Ennemy106_Spawn : Ennemy
    {
        public Ennemy106_Spawn(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy106/Ennemy106_Spawn"], 1, 20, 20, 700, 1.5f, _scale, player, defenseFactor, spawnDelay)
        {
            // Next(0, 20) yields 0 to 19, and values 0 to 9 pick this branch, so each pattern is
            // chosen half the time.
            if (Helper.Random.Next(0, 20) < 10)
            {
                // These behaviours start off (startOn false) with periodeOff 1999999999 and
                // periodeOn 2000, while the closing Avancer starts on, with 500 and 500 and once
                // set.
                lstComportementMovable.Add(new Avancer(1999999999, 2000, false, false));
                lstComportementMovable.Add(new Regarder(player, 1999999999, 2000, false, false));
                lstComportementMovable.Add(new Avancer(500, 500, true, true));
            }
            else
            {
                // The orbit pattern adds a 100 unit hold and a look at the player, with the same
                // timing values as the other branch.
                lstComportementMovable.Add(new TournerAutours(player, 1999999999, 2000, false, false));
                lstComportementMovable.Add(new ResterATelleDistance(player, 100, 1999999999, 2000, false, false));
                lstComportementMovable.Add(new Regarder(player, 1999999999, 2000, false, false));
                lstComportementMovable.Add(new Avancer(500, 500, true, true));
            }

            powerCost = 30;

            Ammunition ammo = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy106/shoot"], 1, 11, 11, 3.5f, new Vector2(1, 1), 3)
            {
                Color = shootColor,
                degat = { minValue = 30, maxValue = 60 }
            };
            ammo.lstComportementMovable = new List<ComportementMovable>()
            {
                new Avancer(),
                new MourirQuandCollision(),
            };
            lstComportementMovable.Add(new Shoot(player, ammo.Clone(), new GestionRechargement(800), 1999999999, 2000, false, false));
        }

        public override Ennemy Clone()
        {
            Ennemy temp = new Ennemy106_Spawn(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            // Unlike Ennemy106.Clone, this one also rebuilds subEnnemies with deep clones.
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
