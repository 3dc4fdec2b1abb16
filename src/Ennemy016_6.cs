/*
 * Controls the sixth and last piece of the multi-part boss and owns pieces 1 to 5 as sub-enemies.
 * The constructor links each piece to the one before it (6→5→4→3→2→1), so a piece's defFactor
 * becomes 1 only after its parent is flagged for deletion. It also places the six pieces on a 3x2
 * grid around the window centre. On a fixed cycle of updates, Update shuffles the grid positions
 * and adds radial bursts of Shoot behaviours, and it spawns a "ghost" projectile for each piece
 * already flagged. The size of the bursts and ghost volleys grows with numberDead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using PjtJeu.Classe;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe
{
    public class Ennemy016_6 : Ennemy
    {
        private Ennemy016_1 e1;
        private Ennemy016_2 e2;
        private Ennemy016_3 e3;
        private Ennemy016_4 e4;
        private Ennemy016_5 e5;
        public Ennemy parent;

        /// <summary>
        /// Counts updates; a new cycle starts once it goes above 360, which means one cycle every
        /// 361 updates.
        /// </summary>
        int compteur;
        /// <summary>
        /// On the first Update the counter is set to 360, so the same call reaches 361 and runs the
        /// first cycle at once.
        /// </summary>
        private bool init = true;

        public Ennemy016_6(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base6"], 1, 31, 31, 20000, 1.0f, _scale, player, defenseFactor, spawnDelay)
        {
            this.powerCost = 750;
            this.defFactor = 0;
            // Grid centre, recomputed from the window size both here and in Swap.
            Vector2 centre = new Vector2(Helper.GetWindowWidth() / 2, Helper.GetWindowHeight() / 2);

            // Only piece 1 gets factor 1 at creation; pieces 2 to 5 reset theirs to 0 in their own
            // constructors anyway.
            e1 = new Ennemy016_1(level, content, this.Scale, level.player, 1, spawnDelay);
            e2 = new Ennemy016_2(level, content, this.Scale, level.player, 0, spawnDelay);
            e3 = new Ennemy016_3(level, content, this.Scale, level.player, 0, spawnDelay);
            e4 = new Ennemy016_4(level, content, this.Scale, level.player, 0, spawnDelay);
            e5 = new Ennemy016_5(level, content, this.Scale, level.player, 0, spawnDelay);

            e1.unmovable = true;
            e2.unmovable = true;
            e3.unmovable = true;
            e4.unmovable = true;
            e5.unmovable = true;

            unmovable = true;

            // The chain runs back from this piece: it waits on e5, e5 on e4, and so on down to e1.
            parent = e5;
            e5.parent = e4;
            e4.parent = e3;
            e3.parent = e2;
            e2.parent = e1;

            // Grid slots sit at x = centre ±310 or centre, and y = centre ±186; each of the six
            // pieces takes one slot.
            e1.Position = new Vector2(centre.X + 310, centre.Y + 186);
            e2.Position = new Vector2(centre.X + 310, centre.Y - 186);
            e3.Position = new Vector2(centre.X - 310, centre.Y + 186);
            e4.Position = new Vector2(centre.X - 310, centre.Y - 186);
            e5.Position = new Vector2(centre.X + 0, centre.Y + 186);
            this.Position = new Vector2(centre.X + 0, centre.Y - 186);

            subEnnemies.Add(e1);
            subEnnemies.Add(e2);
            subEnnemies.Add(e3);
            subEnnemies.Add(e4);
            subEnnemies.Add(e5);

            // Spawn effects are moved to match the final positions.
            apparitionSprite.Position = this.Position;
            e1.apparitionSprite.Position = e1.Position;
            e2.apparitionSprite.Position = e2.Position;
            e3.apparitionSprite.Position = e3.Position;
            e4.apparitionSprite.Position = e4.Position;
            e5.apparitionSprite.Position = e5.Position;
        }
        public void Swap()
        {
            // A new Random is created on every call and used only to order the slots.
            Random rnd = new Random();

            List<Vector2> lstPosition = new List<Vector2>();

            Vector2 centre = new Vector2(Helper.GetWindowWidth() / 2, Helper.GetWindowHeight() / 2);
            lstPosition.Add(new Vector2(centre.X + 310, centre.Y + 186));
            lstPosition.Add(new Vector2(centre.X + 310, centre.Y - 186));
            lstPosition.Add(new Vector2(centre.X - 310, centre.Y + 186));
            lstPosition.Add(new Vector2(centre.X - 310, centre.Y - 186));
            lstPosition.Add(new Vector2(centre.X + 0, centre.Y + 186));
            lstPosition.Add(new Vector2(centre.X + 0, centre.Y - 186));

            // Sorting by random keys shuffles the six slots, so every piece still gets a distinct
            // slot after each swap.
            lstPosition = lstPosition.OrderBy(item => rnd.Next()).ToList();

            this.Position = lstPosition[0];
            e5.Position = lstPosition[1];
            e4.Position = lstPosition[2];
            e3.Position = lstPosition[3];
            e2.Position = lstPosition[4];
            e1.Position = lstPosition[5];

            level.particleEngine.GenerateExplosionsParticle(Position, 50, this.Color, false, 15, 20, 7);
            level.particleEngine.GenerateExplosionsParticle(e5.Position, 50, e5.Color, false, 15, 20, 7);
            level.particleEngine.GenerateExplosionsParticle(e4.Position, 50, e4.Color, false, 15, 20, 7);
            level.particleEngine.GenerateExplosionsParticle(e3.Position, 50, e3.Color, false, 15, 20, 7);
            level.particleEngine.GenerateExplosionsParticle(e2.Position, 50, e2.Color, false, 15, 20, 7);
            level.particleEngine.GenerateExplosionsParticle(e1.Position, 50, e1.Color, false, 15, 20, 7);

            // Burst sizes scale with losses. For example, with two pieces flagged this piece gets
            // 6 × 3 = 18 evenly spaced shots, and e1 gets 3. These bullets are 7 tall and die on
            // collision.
            shoot(this, 6 * (numberDead + 1), 1, 7, true);
            shoot(e5, 5 * (numberDead + 1), 1, 7, true);
            shoot(e4, 4 * (numberDead + 1), 1, 7, true);
            shoot(e3, 3 * (numberDead + 1), 1, 7, true);
            shoot(e2, 2 * (numberDead + 1), 1, 7, true);
            shoot(e1, 1 * (numberDead + 1), 1, 7, true);
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Angle is reset once, on the first update.
            if (init)
            {
                this.Angle = 0;
                init = false;
                compteur = 360;
            }
            compteur++;
            if (compteur > 360)
            {
                compteur = 0;
                Swap();
                // A second, fixed-size set of bursts with 70-tall bullets that do not die on
                // collision, using timing values of 4000.
                shoot(this, 6, 4000, 70, false);
                shoot(e5, 5, 4000, 70, false);
                shoot(e4, 4, 4000, 70, false);
                shoot(e3, 3, 4000, 70, false);
                shoot(e2, 2, 4000, 70, false);
                shoot(e1, 1, 4000, 70, false);


                // Each piece already flagged leaves a ghost at its new position; the number passed
                // is the piece's index in the chain.
                if (e1.toBeDeleted)
                {
                    ghost(e1, gameTime, 1);
                }
                if (e2.toBeDeleted)
                {
                    ghost(e2, gameTime, 2);
                }
                if (e3.toBeDeleted)
                {
                    ghost(e3, gameTime, 3);
                }
                if (e4.toBeDeleted)
                {
                    ghost(e4, gameTime, 4);
                }
                if (e5.toBeDeleted)
                {
                    ghost(e5, gameTime, 5);
                }
            }

            // parent is e5, so this piece takes factor 1 only after e5 is flagged.
            if (parent.toBeDeleted)
            {
                defFactor = 1f;
            }
        }
        /// <summary>
        /// Adds nbShoot Shoot behaviours to e, at angles i·2π/nbShoot. For example, 4 shots give 0,
        /// π/2, π and 3π/2. When nbShoot is 0 or negative the loop does not run, so nothing is
        /// added and there is no division.
        /// </summary>
        public void shoot(Movable e, int nbShoot, int periode, int hauteurBalle, bool mourirQuandCollision)
        {
            for (int i = 0; i < nbShoot; i++)
            {
                // A new bullet template is made for each Shoot rather than shared between them.
                Ammunition ammo = new Balle(level, content,
                Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/shoot"],
                1, 6, hauteurBalle, 1, new Vector2(1, 1), 1);
                ammo.Color = this.shootColor;
                ammo.lstComportementMovable = new List<ComportementMovable>()
                        {
                            new Avancer(),
                        };
                if (mourirQuandCollision)
                {
                    ammo.lstComportementMovable.Add(new MourirQuandCollision());
                }

                e.lstComportementMovable.Add(new Shoot(level.player, ammo,
                    new GestionRechargement(1200, 1, 1), (float)((i * 2 * Math.PI) / nbShoot), periode, periode, true, true));
            }
        }
        /// <summary>
        /// Number of pieces 1 to 5 currently flagged for deletion, from 0 to 5; this piece is not
        /// counted.
        /// </summary>
        public int numberDead
        {
            get
            {
                int numberDead = 0;
                if (e1.toBeDeleted)
                {
                    numberDead+=1;
                }
                if (e2.toBeDeleted)
                {
                    numberDead+=1;
                }
                if (e3.toBeDeleted)
                {
                    numberDead+=1;
                }
                if (e4.toBeDeleted)
                {
                    numberDead+=1;
                }
                if (e5.toBeDeleted)
                {
                    numberDead+=1;
                }
                return numberDead;
            }
        }
        /// <summary>
        /// Weighted count in which each flagged piece adds its own index. For example, e1 and e4
        /// flagged gives 1 + 4 = 5, and the maximum is 15.
        /// </summary>
        public int numberDeadScore
        {
            get
            {
                int score = 0;
                if (e1.toBeDeleted)
                {
                    score += 1;
                }
                if (e2.toBeDeleted)
                {
                    score += 2;
                }
                if (e3.toBeDeleted)
                {
                    score += 3;
                }
                if (e4.toBeDeleted)
                {
                    score += 4;
                }
                if (e5.toBeDeleted)
                {
                    score += 5;
                }
                return score;
            }
        }
        /// <summary>
        /// Plays the player explosion sound and a 10000-particle explosion in this piece's colour.
        /// </summary>
        public override void GenerateDeadParticule()
        {
            Helper.PlaySoundEffect(Helper.GetPlayerExplosionSound(), true);
            level.particleEngine.GenerateExplosionsParticle(this.Position, 10000, this.Color, true, 30, 25, 10);
        }
        /// <summary>
        /// Spawns a projectile with the clone sprite at e's position and gives it its own radial
        /// bursts.
        /// </summary>
        public void ghost(Movable e,GameTime gameTime, int number)
        {
            // Set up the ammo
            Ammunition ammo = new Balle(level, content,
                                            Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/clone"],
                                            1, 31, 31, 6f, new Vector2(1, 1), 1);
            ammo.Color = this.shootColor;
            ammo.lstComportementMovable = new List<ComportementMovable>()
                        {
                            new SupprimerMovableApresPeriode((int)gameTime.TotalGameTime.TotalMilliseconds, 6000),
                        };
            ammo.Position = e.Position;
            // Marks the ghost as an enemy object even though it is built as a bullet.
            ammo.isEnnemy = true;

            // Volley size is (numberDead − 1) × number. For example, with 3 pieces flagged and
            // number 2 it fires 4 shots; with only one flagged it fires none.
            shoot(ammo, (numberDead - 1)*number, 4000, 70, false);
            // The ghost goes to the level's pending-add list rather than straight into the live
            // list.
            level.lstGameObjectToBeAdded.Add(ammo);
        }
        public override Ennemy Clone()
        {
            // The clone builds its own fresh pieces and chain through the constructor.
            return new Ennemy016_6(level, content, this.Scale, level.player, defFactor, spawnDelay);
        }
    }
}
