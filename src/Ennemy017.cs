/*
 * Defines an enemy that circles the player at a distance while facing it, and turns aggressive
 * once hurt. Each call to SubitDegat throws away the current behaviour list and rebuilds it with a
 * closer distance plus a volley of shooters. Because of that rebuild, repeated hits reroll the
 * shooters' random values instead of stacking more shooters. Clone copies the present behaviour
 * list, so a copy of an enemy that has been hit keeps shooting.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using System.Collections.Generic;

namespace PjtJeu.Classe {

    public class Ennemy017 : Ennemy {

        /// <summary>
        /// The argument .1f * 10 evaluates to 1.
        /// </summary>
        public Ennemy017(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy017/base"], 1, 24, 24, 1500, .1f * 10, _scale, player, defenseFactor, spawnDelay) {
            // Until its first hit, the enemy only orbits at a distance of 250 and looks at the
            // player; it has no shooting behaviour yet.
            lstComportementMovable.Add(new TournerAutours(player, 1f));

            lstComportementMovable.Add(new ResterATelleDistance(player, 250));

            lstComportementMovable.Add(new Regarder(player));

            powerCost = 150;
        }

        /// <summary>
        /// Runs on every hit, after the base damage handling. The list is cleared first, so
        /// behaviours from an earlier hit are replaced rather than added to.
        /// </summary>
        public override void SubitDegat(int? degat) {
            base.SubitDegat(degat);
            lstComportementMovable.Clear();

            // These behaviours use level.player as their target, and the keep-away distance
            // shrinks from 250 to 200.
            lstComportementMovable.Add(new TournerAutours(level.player, 1f));

            lstComportementMovable.Add(new ResterATelleDistance(level.player, 200));

            lstComportementMovable.Add(new Regarder(level.player));

            // Speed is 6 plus NextDouble, so it lies in [6, 7). It is drawn once per hit and is
            // shared by all shooters below, since they all receive this same projectile object.
            Ammunition projectile = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy017/shoot"], 1, 10, 10, (float)Helper.Random.NextDouble() + 6f, new Vector2(1f, 1f), 10);
            projectile.Color = shootColor;
            projectile.degat.minValue = 25;
            projectile.degat.maxValue = 100;
            projectile.lstComportementMovable = new List<ComportementMovable> {
                new Avancer(),
                new MourirQuandCollision()
            };
            // Fourteen shooters are added, each with its own reload of 800 and its own random
            // draws. The angle offset comes from Next(-28, 28), which gives whole degrees from -28
            // to 27, converted to radians. The two further values come from Next(0, 300), which
            // gives 0 to 299. Every hit rerolls all of them.
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
            lstComportementMovable.Add(new Shoot(level.player, projectile, new Statistiques.GestionRechargement(800, 1, 1), (float)Helper.DegreeToRadian(Helper.Random.Next(-28, 28)), Helper.Random.Next(0, 300), Helper.Random.Next(0, 300), false, true));
        }

        /// <summary>
        /// The constructor's lists are replaced by clones of this instance's lists, so the copy
        /// carries whichever behaviour set is current, before or after a hit.
        /// </summary>
        public override Ennemy Clone() {
            Ennemy ennemy = new Ennemy017(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemy.subEnnemies.Clear();
            ennemy.lstComportementMovable.Clear();
            ennemy.subEnnemies = null;
            ennemy.lstComportementMovable = null;
            ennemy.lstComportementMovable = new List<ComportementMovable>();
            ennemy.subEnnemies = new List<Ennemy>();
            for(int i = 0; i < subEnnemies.Count; i++) {
                ennemy.subEnnemies.Add(subEnnemies[i].Clone());
            }
            for(int i = 0; i < lstComportementMovable.Count; i++) {
                ennemy.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return ennemy;
        }
    }
}
