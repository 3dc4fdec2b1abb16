/*
 * Defines a fixed, spinning boss with three phases that follow its health. The constructor sets up
 * phase 1: a rapid single laser, a kamikaze spawner and sixty shield sub-enemies on four arms.
 * After base.Update, Update compares health with 80 percent and then 20 percent of the maximum. At
 * each threshold it clears the behaviour list, marks every shield for deletion and installs the
 * next phase's behaviours. The phase field makes each switch happen once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
    public class Ennemy012 : Ennemy
    {
        /// <summary>
        /// Runs from 1 to 3 and only moves forward, since each threshold check also requires the
        /// previous phase.
        /// </summary>
        private int phase = 1;
        public Ennemy012(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy012/Ennemy012"], 1, 20, 20, 20000, 1f, _scale, player, defenseFactor, spawnDelay)
        {
            unmovable = true;
            lstComportementMovable.Add(new TourneSurLuiMeme(5));
            Ammunition laser = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy012/Tir012"], 1, 10, 10, 7.5f, new Vector2(1, 1), 10);
            laser.Color = shootColor;
            laser.degat.minValue = 15;
            laser.degat.maxValue = 30;
            laser.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>()
            {
                new Comportement.MourirQuandCollision(),                         
                new ComportementMovables.Avancer(1, 1, true, false),
            };
            // The Shoot gets a Clone of the laser rather than the laser object itself.
            lstComportementMovable.Add(new Shoot(player, laser.Clone(), new GestionRechargement(30, 30, 1), 5));

            // The kamikaze passed here is a template held by the Spawn behaviour, not an enemy
            // placed on the level.
            lstComportementMovable.Add(new Spawn(player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), player, 1, 0), new GestionRechargement(1500, 1500, 1)));

            // Fifteen steps of four shields give 60 shields. Step i puts them at 20i+30 on the +x,
            // -x, +y and -y arms, from 30 at i = 0 to 310 at i = 14, and adds i*5 to the speed
            // argument, so outer shields get larger values.
            for (int i = 0; i < 15; i++)
            {
                subEnnemies.Add(new Ennemy012_Shield(level, content, 500, vitesseDeplacement + i * 5, new Vector2(1, 1), player, this, 20*i + 30, 0, 1f, spawnDelay,i*20+30));
                subEnnemies.Add(new Ennemy012_Shield(level, content, 500, vitesseDeplacement + i * 5, new Vector2(1, 1), player, this, -(20 * i + 30), 0, 1f, spawnDelay, i * 20 + 30));
                subEnnemies.Add(new Ennemy012_Shield(level, content, 500, vitesseDeplacement + i * 5, new Vector2(1, 1), player, this, 0, 20*i+30, 1f, spawnDelay, i * 20 + 30));
                subEnnemies.Add(new Ennemy012_Shield(level, content, 500, vitesseDeplacement + i * 5, new Vector2(1, 1), player, this, 0, -(20 * i + 30), 1f, spawnDelay, i * 20 + 30));
            }

            powerCost = 3000;
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            
            // santeMax/100*80 is 80 percent of maximum health; with a maximum of 20000 the switch
            // happens once value drops under 16000.
            if (sante.value < (sante.santeMax / 100f) * 80f && phase == 1)
            {
                phase = 2;

                // Clearing drops the phase-1 laser and spawner before the new set goes in; the
                // shields are flagged toBeDeleted but stay in subEnnemies.
                lstComportementMovable.Clear();

                foreach (Ennemy subEn in subEnnemies)
                {
                    subEn.toBeDeleted = true;
                }

                lstComportementMovable.Add(new TourneSurLuiMeme(5));

                vitesseDeplacement = 14;

                Ammunition laserbis = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy012/Tir012"], 1, 10, 10, 5, new Vector2(1, 1), 10);
                laserbis.Color = shootColor;
                laserbis.degat.minValue = 15;
                laserbis.degat.maxValue = 30;
                laserbis.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>()
                {
                    new Comportement.MourirQuandCollision(),                         
                    new ComportementMovables.Avancer(1, 1, true, false),
                };

                // 35 Shoot behaviours at angles i*2π/35, about 10.3 degrees apart, each with its
                // own laser clone. Their reload arguments vary with i, and i/7 is integer
                // division: 0 for i from 0 to 6, up to 4 for i from 28 to 34.
                int nbr = 35;

                for (int i = 0; i < nbr; i++)
			    {
                    lstComportementMovable.Add(new Shoot(level.player, laserbis.Clone(), new GestionRechargement(i * 100, i + 100, i / 7), (float)(i * ((2.0 * System.Math.PI) / nbr))));
			    }

                
                // Two spawners, at 2000 and 1700, replace the single one of phase 1.
                lstComportementMovable.Add(new Spawn(level.player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), level.player, 1, 0), new GestionRechargement(2000, 2000, 1)));


                lstComportementMovable.Add(new Spawn(level.player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), level.player, 1, 0), new GestionRechargement(1700, 1700, 1)));
                
            }

            // This check follows the first in the same Update. A single drop from above 80 percent
            // to under 20 percent therefore passes through phase 2 and reaches phase 3 in one
            // frame.
            if (sante.value < (sante.santeMax / 100f) * 20f && phase == 2)
            {
                phase = 3;

                lstComportementMovable.Clear();

                foreach (Ennemy subEn in subEnnemies)
                {
                    subEn.toBeDeleted = true;
                }

                // Phase 3 swaps the spinning for Regarder on the player and
                // AvancerVersPointAleatoire at speed 5, with three spawners at 1200, 800 and 600.
                lstComportementMovable.Add(new Regarder(level.player));

                vitesseDeplacement = 5;

                lstComportementMovable.Add(new AvancerVersPointAleatoire(false, 5, vitesseDeplacement, 0.4));

                lstComportementMovable.Add(new Spawn(level.player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), level.player, 1, 0), new GestionRechargement(1200, 1200, 1)));

                lstComportementMovable.Add(new Spawn(level.player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), level.player, 1, 0), new GestionRechargement(800, 800, 1)));

                lstComportementMovable.Add(new Spawn(level.player, new Ennemy012_kamikaze(level, content, new Vector2(1, 1), level.player, 1, 0), new GestionRechargement(600, 600, 1)));
                
            }
        }

        /// <summary>
        /// Genere l'explosion lorsque l'ennemi est tué
        /// </summary>
        public override void GenerateDeadParticule()
        {
            // Unlike Ennemy011, this always plays the large explosion and never calls the base
            // effect.
            Helper.PlaySoundEffect(Helper.GetPlayerExplosionSound(), true);

            level.particleEngine.GenerateExplosionsParticle(this.Position, 10000, Color, true, 30.0f, 25, 10);
        }

        /// <summary>
        /// Clone l'ennemi
        /// </summary>
        /// <returns> le clone </returns>
        public override Ennemy Clone()
        {
            // The new instance keeps the shields and phase 1 set by its constructor; only its
            // behaviour list is replaced with clones of this instance's current behaviours.
            Ennemy cloned = new Ennemy012(level, content, Scale, level.player, defFactor, spawnDelay);

            cloned.lstComportementMovable.Clear();
            cloned.lstComportementMovable = null;
            cloned.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();

            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return cloned;
        }
    }
}
