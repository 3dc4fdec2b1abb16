/*
 * Defines an enemy that splits when it dies, with a level that sets its sprite, sizes, health and
 * speed. The constructor draws one of three movement patterns and one of three firing patterns at
 * random and stores them as behaviours in lstComportementMovable. Update checks whether the enemy
 * is marked for deletion above level 1. If so, it adds two copies one level lower at its position
 * to the current wave, and the first copy also gets a ten-shot ring. Clone builds a new enemy
 * through the constructor, then replaces its random behaviours with copies of this instance's own,
 * so the clone keeps the same patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe.Comportement;

namespace PjtJeu.Classe
{
    public class Ennemy011 : Ennemy
    {
        /// <summary>
        /// The constructor replaces the default 8 with its _niveauActuel argument, and each split
        /// produces children one level lower.
        /// </summary>
        public int niveauActuel = 8;
        /// <summary>
        /// Level n loads the texture named n and passes 50-(10-n)*3 for both size arguments and
        /// 7n³+1000 in the slot Ennemy012_Shield fills with its health. For n = 8 that gives 44 and
        /// 7*512+1000 = 4584; for n = 1 it gives 23 and 1007.
        /// </summary>
        public Ennemy011(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay, int _niveauActuel)
            : base(level, content, content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy011/"+_niveauActuel), 1, 50 - ((10 - _niveauActuel))*3, 50 - ((10 - _niveauActuel)) * 3, 7 * _niveauActuel * _niveauActuel * _niveauActuel + 1000, 1.0f, _scale, player, defenseFactor, spawnDelay)
        {
            vitesseDeplacement = 0.15f;
            this.niveauActuel = _niveauActuel;
            powerCost = 23;

            // Adds 0.15 once per level below 9, so speed falls as the level rises: n = 8 gives
            // 0.30, n = 1 gives 0.15 + 8*0.15 = 1.35, and a level of 9 or more keeps 0.15.
            for (int i = niveauActuel; i < 9; i++) {
                vitesseDeplacement += 0.15f;
            }

            lstComportementMovable.Add(new Regarder(player));
            // Random.Next(0, 3) excludes its upper bound, so the switch gets 0, 1 or 2, one value
            // per case.
            int typeDeplacement = Helper.Random.Next(0, 3);

            switch (typeDeplacement)
            {
                case 0: lstComportementMovable.Add(new AvancerVersPointAleatoire(false, 5, vitesseDeplacement, 0.4)); break;
                case 1: lstComportementMovable.Add(new Suivre(player)); break;
                // Case 2 adds both TournerAutours and ResterATelleDistance at 150 on the player;
                // both stay in the list together.
                case 2:  lstComportementMovable.Add(new TournerAutours(player)); 
                         lstComportementMovable.Add(new ResterATelleDistance(player, 150)); 
                    break;
            }
            
            // A second, independent draw, so any movement pattern can combine with any firing
            // pattern.
            int typeTir = Helper.Random.Next(0, 3);
                
            switch (typeTir)
            {
                case 0: Ammunition balle0 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy011/Tir011"], 1, 10, 10, 4.0f, new Vector2(1,1),3);
                    balle0.Color = shootColor;
                    balle0.degat.minValue = 20;
                    balle0.degat.maxValue = 50;
                    // Besides the plain Avancer and MourirQuandCollision, this bullet carries six
                    // more Avancer entries whose first arguments run from 500 to 3000 in steps of
                    // 500.
                    balle0.lstComportementMovable = new List<ComportementMovable>()
                    {
                        new ComportementMovables.Avancer(),
                        new MourirQuandCollision(),
                        new ComportementMovables.Avancer(500,9999,false,false),
                        new ComportementMovables.Avancer(1000,9999,false,false),
                        new ComportementMovables.Avancer(1500,9999,false,false),
                        new ComportementMovables.Avancer(2000,9999,false,false),
                        new ComportementMovables.Avancer(2500,9999,false,false),
                        new ComportementMovables.Avancer(3000,9999,false,false)
                    } ;
                    lstComportementMovable.Add(new Shoot(player, balle0, new GestionRechargement(Helper.Random.Next(3500, 4500), 100, 3)));
                break;
                // Same texture, damage range 20 to 50 and last argument as case 0, but with 9.0f
                // instead of 4.0f and only the plain Avancer and MourirQuandCollision.
                case 1: Ammunition balle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy011/Tir011"], 1, 10, 10, 9.0f, new Vector2(1, 1),3);
                    balle1.Color = shootColor;
                    balle1.degat.minValue = 20;
                    balle1.degat.maxValue = 50;
                    balle1.lstComportementMovable = new List<ComportementMovable>()
                    {
                        new ComportementMovables.Avancer(),
                        new MourirQuandCollision(),                        
                    };
                    lstComportementMovable.Add(new Shoot(player, balle1, new GestionRechargement(Helper.Random.Next(3500, 4500), 1, 1)));
                break;
                case 2: Ammunition balle2 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy011/Tir011"], 1, 10, 10, 4.0f, new Vector2(1, 1),3);
                    balle2.Color = shootColor;
                    balle2.degat.minValue = 20;
                    balle2.degat.maxValue = 50;
                    balle2.lstComportementMovable = new List<ComportementMovable>()
                    {
                        new ComportementMovables.Avancer(),
                        new MourirQuandCollision(),                         
                    };
                    // Four Shoot behaviours share the same balle2 object and reload settings,
                    // offset by +5, -5, +10 and -10 degrees converted to radians, so the shots fan
                    // out symmetrically up to 10 degrees each side of the aim.
                    lstComportementMovable.Add(new Shoot(player, balle2, new GestionRechargement(3500, 1, 1), (float)Helper.DegreeToRadian(5)));
                    lstComportementMovable.Add(new Shoot(player, balle2, new GestionRechargement(3500, 1, 1), (float)Helper.DegreeToRadian(-5)));
                    lstComportementMovable.Add(new Shoot(player, balle2, new GestionRechargement(3500, 1, 1), (float)Helper.DegreeToRadian(10)));
                    lstComportementMovable.Add(new Shoot(player, balle2, new GestionRechargement(3500, 1, 1), (float)Helper.DegreeToRadian(-10)));
                    break;
            }
        }


        /// <summary>
        /// Génère les explosions si il n'y a plus que un ennemi, sinon l'explosion de base
        /// </summary>
        public override void GenerateDeadParticule()
        {
            // LINQ Count() counts the level's remaining enemies. At one or fewer this enemy is
            // treated as the last one, so it gets the player explosion sound and the large
            // explosion instead of the base effect.
            if (level.lstEnnemies.Count() <= 1){
                Helper.PlaySoundEffect(Helper.GetPlayerExplosionSound(), true);

                level.particleEngine.GenerateExplosionsParticle(this.Position, 10000, Color, true, 30.0f, 25, 10);
            }
            else
                base.GenerateDeadParticule();
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            // base.Update runs first so that toBeDeleted reflects this frame before the split
            // check.
            base.Update(gameTime);

            //Lorsqu'il meurt, si son niveau est supérieur à 1, il split
            if (toBeDeleted && niveauActuel > 1)
            {
                // Each child of level n-1 runs the constructor's own random draws, so the two
                // children can move and fire differently from each other and from the parent.
                for (int i = 0; i < 2; i++)
                {
                    
                    level.Vague.lstEnnemy.Add(new Ennemy011(level, content, Scale, level.player, defFactor,spawnDelay, niveauActuel - 1));
                    // Last() reaches the enemy just added, since Add puts it at the end; that
                    // child starts at the parent's position.
                    level.Vague.lstEnnemy.Last().Position = this.Position;

                    // Only the first child of each pair gets the extra ring; the second keeps just
                    // its constructor patterns.
                    if (i == 0)
                    {
                        Ammunition ammunition = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy011/Tir011"], 1, 10, 10, 4.0f, new Vector2(1, 1),10);
                        ammunition.degat.minValue = 20;
                        ammunition.degat.maxValue = 50;
                        ammunition.lstComportementMovable = new List<ComportementMovable>()
                        {
                            new Comportement.MourirQuandCollision(),
                            new ComportementMovables.Avancer()
                        };
                        // Ten Shoot behaviours at angles j*2π/10, one every 36 degrees from 0 to
                        // 324, each with its own Clone of the ammunition, so the shots form a full
                        // circle.
                        int nbrBalle = 10;
                        for (int j = 0; j < nbrBalle; j++)
                        {
                            level.Vague.lstEnnemy.Last().lstComportementMovable.Add(new Shoot(level.player, ammunition.Clone(), new GestionRechargement(2000, 2000, 1), (float)(j * ((2.0 * Math.PI) / nbrBalle)), 500, 100,true,true));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clone l'ennemi
        /// </summary>
        /// <returns> ennemi cloné </returns>
        public override Ennemy Clone()
        {
            // The constructor draws new random patterns, so its behaviour list is emptied and
            // refilled with clones of this instance's behaviours to keep the same movement and
            // fire.
            Ennemy cloned = new Ennemy011(level, content, Scale, level.player, defFactor, spawnDelay, niveauActuel);

            cloned.lstComportementMovable.Clear();
            cloned.lstComportementMovable = null;
            cloned.lstComportementMovable = new List<ComportementMovable>();

            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return cloned;
        }
    }
}
