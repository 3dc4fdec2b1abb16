/*
 * Builds a fixed turret from an immobile base and one cannon sub-enemy. The cannon has its hull
 * and collisions turned off and is pinned to the base through ComposerEnnemy. It takes its health
 * from the base, aims at a predicted player position and fires heavy shots. Each frame the base
 * draws a faint, very long line along the cannon's angle. The base owns the one-pixel texture used
 * for that line and disposes it in Update once it is flagged for deletion. Clone rebuilds each
 * part through its constructor and swaps in copies of the behaviour list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe
{
    #region Ennemy004_Base
    public class Ennemy004_Base : Ennemy
    {
        /// <summary>
        /// A one-pixel texture that Draw stretches into the aim line. It is null once Update has
        /// disposed it.
        /// </summary>
        public Texture2D SimpleTexture;

        public Ennemy004_Base(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy004/base"], 1, 30, 30, 2000, 1, _scale, player, defenseFactor, spawnDelay)
        {
            this.unmovable = true;
            Ennemy canon = new Ennemy004_Canon(level, content, new Vector2(1.0f, 1.0f), player, this, 0, 0, 1, spawnDelay);
            canon.Origin = new Vector2(7, 23);
            this.subEnnemies.Add(canon);
            this.powerCost = 220;

            this.SimpleTexture = new Texture2D(World.graphics.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            // Fills the single pixel. Draw supplies the colour through its tint, so the line takes
            // this enemy's Color with alpha 60.
            this.SimpleTexture.SetData(new[] { 0xFFFFFF }, 0, this.SimpleTexture.Width * this.SimpleTexture.Height);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // Stretches the pixel into a 10000 by 1 rectangle starting at the base's position,
            // rotated by the first sub-enemy's Angle minus a quarter turn. First() needs a
            // non-empty subEnnemies list, and the constructor guarantees this by adding the
            // cannon. The null check skips the line once the texture has been disposed.
            if(this.SimpleTexture != null)
                spriteBatch.Draw(this.SimpleTexture, new Rectangle((int)Position.X, (int)Position.Y, 10000, 1), null, new Color(this.Color.R, this.Color.G, this.Color.B, (byte)60), this.subEnnemies.First().Angle - MathHelper.PiOver2, new Vector2(0, 0), SpriteEffects.None, 1.0f);
        }

        public override Ennemy Clone()
        {
            // The constructor already adds a new cannon whose parent is the clone, so only the
            // behaviour list is replaced with copies.
            Ennemy clone = new Ennemy004_Base(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay);
            clone.lstComportementMovable.Clear();
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // This runs after base.Update, so a deletion flagged during this frame frees the
            // texture at once. Draw then sees null.
            if(this.toBeDeleted)
            {
                this.SimpleTexture.Dispose();
                this.SimpleTexture = null;
            }
        }
    }
    #endregion

    #region Ennemy004_Canon
    public class Ennemy004_Canon : Ennemy
    {
        public Ennemy parentEnnemy;

        public Ennemy004_Canon(Level level, ContentManager content, Vector2 _scale, Player player, Ennemy _parentEnnemy, int _xOffset, int _yOffset, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy004/turret"], 1, 14, 25, 9999999, 0, _scale, player, defenseFactor, spawnDelay)
        {
            // The cannon has health 9999999 and speed 0, with its hull, movement and collisions
            // off. Its health comes from the base through PrendreSanteParent.
            this.hull.Enabled = false;
            this.unmovable = true;
            this.collisionsGameObject = false;
            this.collisionsCharacter = false;
            this.parentEnnemy = _parentEnnemy;
            this.xOffset = _xOffset;
            this.yOffset = _yOffset;
            // The same speed value goes to both the predictive aim behaviour and the bullet
            // template, so they stay equal as long as this one local is changed.
            float tirVitesse = 20f;

            this.lstComportementMovable.Add(new RegarderJoueurPredictif(player, 50, tirVitesse));
            this.lstComportementMovable.Add(new Comportement.ComposerEnnemy(parentEnnemy, xOffset, yOffset));
            this.lstComportementMovable.Add(new Comportement.PrendreSanteParent(parentEnnemy));

            Ammunition tir = new GameObjects.Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy004/shoot"], 1, 8, 32, tirVitesse, new Vector2(1.0f, 1.0f), 15);
            tir.Color = shootColor;
            tir.degat.minValue = 75;
            tir.degat.maxValue = 100;
            tir.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };

            // The 8 by 32 shot deals 75 to 100 and uses a 2000 reload setting.
            this.lstComportementMovable.Add(new Shoot(player, tir, new GestionRechargement(2000, 1, 1)));
        }

        public override Ennemy Clone()
        {
            // Passes this cannon's parentEnnemy, so the clone stays tied to the same base.
            Ennemy clone = new Ennemy004_Canon(this.level, this.content, this.Scale, this.level.player, this.parentEnnemy, this.xOffset, this.yOffset, this.defFactor, this.spawnDelay);

            clone.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
    #endregion
}
