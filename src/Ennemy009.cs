/*
 * Defines an enemy that wanders between random points while facing and shooting at the player, and
 * that fades out while it moves. Each Update reads HasMoved. While HasMoved is set, the colour
 * channels drop towards zero and the light is switched off. Otherwise the channels climb back to
 * the palette's enemy colour and the light comes on. SubitDegat stops the base damage handling
 * from disturbing this fade, and Clone rebuilds the enemy and deep-copies its lists.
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
    public class Ennemy009 : Ennemy
    {
        public Ennemy009(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy009/base"], 1, 28, 28, 700, 5f, _scale, player, defenseFactor, spawnDelay)
        {
            // mouvement d'un point à un autre
            lstComportementMovable.Add(new AvancerVersPointAleatoire(6000, 1000, false, false, false, 5, vitesseDeplacement, 0.4));
            lstComportementMovable.Add(new Regarder(player));

            // Tir
            Ammunition ammo = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy009/shoot"], 1, 10, 10, 6f, Vector2.One, 5);
            ammo.Color = shootColor;
            // Each bullet deals between 70 and 100 damage.
            ammo.degat.minValue = 70;
            ammo.degat.maxValue = 100;
            ammo.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>() { new Avancer(), new MourirQuandCollision() };
            lstComportementMovable.Add(new Shoot(player, ammo, new GestionRechargement(150, 1, 1), 1000, 6000, true, false));

            powerCost = 100;
            // The light starts off; from then on each Update sets it from HasMoved.
            light.Enabled = false;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The fade direction is decided again every frame, so stopping for only a few frames
            // already starts the colour rising again.
            if(HasMoved)
            {
                devientInvisible();
                light.Enabled = false;
            }
            else
            {
                devientVisible();
                light.Enabled = true;
            }
        }

        /// <summary>
        /// Each channel drops by 5 per call and snaps to 0 once it is below 10, which keeps the
        /// byte from wrapping past zero. From 255 it goes 250, …, 10, 5 and then 0, which takes 51
        /// calls. A channel at 7 goes straight to 0.
        /// </summary>
        private void devientInvisible()
        {
            if(Color.A < 10)
            {
                Color.A = 0;
            }
            else
            {
                Color.A -= 5;
            }
            if(Color.R < 10)
            {
                Color.R = 0;
            }
            else
            {
                Color.R -= 5;
            }
            if(Color.G < 10)
            {
                Color.G = 0;
            }
            else
            {
                Color.G -= 5;
            }
            if(Color.B < 10)
            {
                Color.B = 0;
            }
            else
            {
                Color.B -= 5;
            }
        }

        /// <summary>
        /// Each channel climbs by a tenth of its target from GetEnnemyColor, using integer
        /// division, and is left alone once it reaches the target. With a target of 255 the step is
        /// 25, so from 0 it goes 25, 50, …, 250, then 255 on the eleventh call.
        /// </summary>
        private void devientVisible()
        {
            if(Color.A < Helper.GetEnnemyColor().A)
            {
                // Increments stop at the target: the last step is cut short so it neither passes
                // the target nor wraps the byte.
                Color.A = (byte)Math.Min(Color.A + Helper.GetEnnemyColor().A / 10, Helper.GetEnnemyColor().A);
            }
            if(Color.R < Helper.GetEnnemyColor().R)
            {
                Color.R = (byte)Math.Min(Color.R + Helper.GetEnnemyColor().R / 10, Helper.GetEnnemyColor().R);
            }
            if(Color.G < Helper.GetEnnemyColor().G)
            {
                Color.G = (byte)Math.Min(Color.G + Helper.GetEnnemyColor().G / 10, Helper.GetEnnemyColor().G);
            }
            if(Color.B < Helper.GetEnnemyColor().B)
            {
                Color.B = (byte)Math.Min(Color.B + Helper.GetEnnemyColor().B / 10, Helper.GetEnnemyColor().B);
            }
        }

        /// <summary>
        /// Color is saved before the base damage handling and restored after it, so any change that
        /// handling makes to Color does not override the fade level kept by Update.
        /// </summary>
        public override void SubitDegat(int? degat)
        {
            Color savedColor = Color;
            base.SubitDegat(degat);
            Color = savedColor;
        }
        public override Ennemy Clone()
        {
            // Clearing removes the constructor's own three behaviours, so the copies below do not
            // double them.
            Ennemy ennemyClone = new Ennemy009(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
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
