/*
 * Defines a large stationary enemy that cycles through three attack patterns. Its constructor adds
 * no behaviours itself. Whenever Update finds lstComportementMovable empty, it loads a new
 * pattern. Each initPattern method appends rotation, facing or following behaviours plus a ring of
 * Shoot behaviours spaced evenly around a full circle. previousPattern is shared between the
 * pattern choices and keeps the same pattern from running twice in a row.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
    public class Ennemy007 : Ennemy
    {
        /// <summary>
        /// Number of the last pattern loaded (1, 2 or 3). It stays 0 until the first choice, so the
        /// first roll never takes a fallback branch.
        /// </summary>
        private int previousPattern;

        public Ennemy007(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy007/base"], 1, 120, 120, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
        {
            powerCost = 1500;
            unmovable = true;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Nothing is reloaded while any behaviour of the current pattern remains in the list,
            // so two patterns never overlap.
            if (lstComportementMovable.Count < 1)
            {
                lstComportementMovable.Clear();
                // Next(0, 3) yields 0, 1 or 2, and each case falls back to another pattern when
                // its own was the last one. Tracing from previousPattern 1: roll 0 gives pattern
                // 3, roll 1 gives 2, and roll 2 gives 3. So pattern 3 follows pattern 1 two times
                // in three. In the same way, 2 is mostly followed by 1, and 3 by 2.
                switch (Helper.Random.Next(0, 3))
                {
                    case 0:
                        if (previousPattern != 1)
                        {
                            initPattern1();
                            previousPattern = 1;
                        }
                        else
                        {
                            initPattern3();
                            previousPattern = 3;
                        }
                        break;
                    case 1:
                        if(previousPattern != 2)
                        {
                            initPattern2();
                            previousPattern = 2;
                        }
                        else
                        {
                            initPattern1();
                            previousPattern = 1;
                        }
                        break;
                    case 2:
                        if (previousPattern != 3)
                        {
                            initPattern3();
                            previousPattern = 3;
                        }
                        else
                        {
                            initPattern2();
                            previousPattern = 2;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds 14 pairs of a TourneSurLuiMeme and a Shoot, so the list ends with 28 entries. The
        /// shots sit 2π/14 ≈ 0.449 rad (about 25.7°) apart. The first GestionRechargement argument
        /// grows by 5 per index, from 250 at i = 0 to 315 at i = 13.
        /// </summary>
        public void initPattern1()
        {
            int shootQuantity = 14;
            for (int i = 0; i < shootQuantity; i++)
            {
                lstComportementMovable.Add(new TourneSurLuiMeme(.1f, 11000, 11000, true, true));

                Ammunition ammo1 = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy007/shoot3"], 1, 6, 15, 6f, Vector2.One, 1);
                ammo1.Color = shootColor;
                ammo1.degat.minValue = 20;
                ammo1.degat.maxValue = 50;
                // Each shot builds a fresh Balle, so the 14 Shoot behaviours never share a
                // template. Unlike the other patterns, these bullets also carry a Regarder aimed
                // at the player.
                ammo1.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>() { new Avancer(), new MourirQuandCollision(), new Regarder(level.player, 0, 0.15f) };

                lstComportementMovable.Add(new Shoot(level.player, ammo1, new GestionRechargement(250 + i * 5, 1, 1), (float)(i * 2 * Math.PI / shootQuantity), 9000, 9000, true, true));
            }
        }

        /// <summary>
        /// Builds two rings under one slow TourneSurLuiMeme. The first has 60 shots 6° apart, each
        /// with 1500 as the first GestionRechargement argument. The second has 15 shots 24° apart
        /// with 150. The list ends with 76 entries.
        /// </summary>
        public void initPattern2()
        {
            lstComportementMovable.Add(new TourneSurLuiMeme(.0005f, 11000, 11000, true, true));

            int shootQuantity = 60;
            for (int i = 0; i < shootQuantity; i++)
            {
                Ammunition ammo1 = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy007/shoot"], 1, 10, 10, 3f, Vector2.One, 1);
                ammo1.Color = shootColor;
                ammo1.degat.minValue = 10;
                ammo1.degat.maxValue = 30;
                ammo1.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };

                lstComportementMovable.Add(new Shoot(level.player, ammo1, new GestionRechargement(1500, 1, 1), (float)(i * 2 * System.Math.PI / shootQuantity), 8000, 8000, true, true));
            }
            // shootQuantity is reused for the second ring, so each loop's angle step
            // 2π/shootQuantity uses its own count.
            shootQuantity = 15;
            for (int i = 0; i < shootQuantity; i++)
            {
                Ammunition ammo1 = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy007/shoot2"], 1, 10, 10, 5f, Vector2.One, 1);
                ammo1.Color = shootColor;
                ammo1.degat.minValue = 30;
                ammo1.degat.maxValue = 60;
                // The three Rotation entries have the same magnitude with alternating sign (−0.02,
                // +0.02, −0.02) and differing timing arguments.
                ammo1.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>() { new Avancer(), new MourirQuandCollision(),
                    new Rotation(-0.02f, 750, 1500, true, true), new Rotation(0.02f, 1500, 1500, true, false), new Rotation(-0.02f, 1500, 1500, false, false)
                };

                lstComportementMovable.Add(new Shoot(level.player, ammo1, new GestionRechargement(150, 1, 1), (float)(i * 2 * System.Math.PI / shootQuantity), 8000, 8000, true, true));
            }
        }

        /// <summary>
        /// Follows and faces the player while firing a ring of 64 shots spaced 2π/64 ≈ 0.098 rad
        /// (5.625°) apart, so the list ends with 66 entries.
        /// </summary>
        public void initPattern3()
        {
            lstComportementMovable.Add(new Suivre(level.player, 11000, 11000, true, true));
            lstComportementMovable.Add(new Regarder(level.player, 0, 0.5f, 11000, 11000, true, true));
            int shootQuantity = 64;
            for (int i = 0; i < shootQuantity; i++)
            {
                Ammunition ammo1 = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy007/shoot4"], 1, 15, 10, 5f, Vector2.One, 1);
                ammo1.Color = shootColor;
                ammo1.degat.minValue = 25;
                ammo1.degat.maxValue = 75;
                // NextDouble() * 3 draws a value in [0, 3) once per shot while the pattern is
                // built, so each of the 64 templates gets its own Rotation value.
                ammo1.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>() { new Avancer(500, 500, true, false), new MourirQuandCollision(), new Rotation((float)Helper.Random.NextDouble() * 3, 3000, 500, false, true) };

                lstComportementMovable.Add(new Shoot(level.player, ammo1, new GestionRechargement(1000, 1, 1), (float)(i * 2 * System.Math.PI / shootQuantity), 8000, 8000, true, true));
            }
        }

        /// <summary>
        /// Replaces the base death effect with the player's explosion sound and a particle burst at
        /// this enemy's position.
        /// </summary>
        public override void GenerateDeadParticule()
        {
            Helper.PlaySoundEffect(Helper.GetPlayerExplosionSound(), true);
            level.particleEngine.GenerateExplosionsParticle(Position, 10000, Color, true, 30f, 25, 10);
        }
        public override Ennemy Clone()
        {
            // The clone copies whatever pattern behaviours the source holds at that moment.
            // previousPattern is private and not copied, so the clone starts at 0 and may pick the
            // source's last pattern next.
            Ennemy ennemyClone = new Ennemy007(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemyClone.subEnnemies.Clear();
            ennemyClone.lstComportementMovable.Clear();

            //On fait pointer les 2 listes sur null afin de définir le type des listes à la classe
            ennemyClone.subEnnemies = null;
            ennemyClone.lstComportementMovable = null;

            ennemyClone.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            ennemyClone.subEnnemies = new System.Collections.Generic.List<Ennemy>();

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
