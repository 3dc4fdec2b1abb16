/*
 * Base class for hostile characters. The constructor scales health by level difficulty, picks
 * palette colors, and builds a spawn animation sprite and a point light. Incoming damage goes
 * through SubitDegat, which applies type-specific immunity, the defense factor and player
 * modifiers. It may then spread part of the hit to enemies of the same type and tints the color by
 * remaining health. modifySante handles death once: explosion particles, score, and the
 * streak-based score multiplier. Each Update moves the light to the enemy and hands it to the
 * level's lighting renderer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Skills.SkillModificateurs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe
{
    public abstract class Ennemy : Character
    {
        public List<Ennemy> subEnnemies;
        public int spawnDelay;
        public int xOffset;
        public int yOffset;
        public Apparition apparitionSprite;
        private Texture2D apparitionTexture;
        /// <summary>
        /// When false, this enemy's death in modifySante adds nothing to score, kill count or the
        /// multiplier streak.
        /// </summary>
        public bool isScoreCounted = true;
        /// <summary>
        /// Multiplier on incoming damage in SubitDegat, set from the constructor's defenseFactor;
        /// values below 1 reduce hits and values above 1 increase them.
        /// </summary>
        public float defFactor = 1;
        /// <summary>
        /// Base score for a kill, multiplied by the current score multiplier and the difficulty in
        /// modifySante.
        /// </summary>
        public int powerCost;
        public Color shootColor;
        public bool isLightAdded;
        /// <summary>
        /// Point light created in the constructor; Update moves it to Position and adds it to
        /// level.penumbra.Lights, and Dispose releases it.
        /// </summary>
        public Light light;
        /// <summary>
        /// Starting health is _sante times the difficulty, cast to int, so a difficulty of 2.1 gives
        /// 5% more health than 2.
        /// </summary>
        public Ennemy(
            Level level,
            ContentManager content,
            Texture2D _texture,
            int totalAnimationFrames,
            int frameWidth,
            int frameHeight,
            int _sante,
            float _vitesseDeplacement,
            Vector2 _scale,
            Player player,
            float defenseFactor,
            int spawnDelay
            )
            : base(
                  level,
                  content,
                  _texture,
                  totalAnimationFrames,
                  frameWidth,
                  frameHeight,
                  (int)(_sante * level.difficultyModificator),
                  _vitesseDeplacement,
                  _scale)
        {
            subEnnemies = new List<Ennemy>();
            this.defFactor = defenseFactor;
            this.spawnDelay = spawnDelay;
            this.Color = Helper.GetEnnemyColor();
            shootColor = Helper.GetEnnemyShootColor();
            this.apparitionTexture = Helper.textures["Apparition"];
            // Scales the 200-pixel apparition frames to this enemy's frame size, so a 100x50 frame
            // gives a scale of (0.5, 0.25); this.frameWidth and this.frameHeight are already set
            // by the base constructor here.
            this.apparitionSprite = new Apparition(level, content, apparitionTexture, 6, 200, 200, new Vector2((float)this.frameWidth / 200, (float)this.frameHeight / 200));

            light = new PointLight();
            light.Color = Helper.GetEnnemyColor();
            light.ShadowType = ShadowType.Illuminated;
            light.CastsShadows = false;
            light.Rotation = this.Angle;
            // Palettes 2 and 3 use a dimmer light spread over three times the frame size, so a
            // 64x64 enemy gets a 192x192 light; other palettes use intensity 2 at frame size.
            if (Helper.palette == 2 || Helper.palette == 3)
            {
                light.Radius = 1f;
                light.Intensity = 1.5f;
                light.Scale = new Vector2(frameWidth * 3, frameHeight * 3);
            }
            else
            {
                light.Intensity = 2f;
                light.Scale = new Vector2(frameWidth, frameHeight);
            }

        }

        public abstract Ennemy Clone();


        /// <summary>
        /// Plays an explosion sound and emits explosion particles whose first size argument is
        /// frameHeight squared. Under palette 5 the color is chosen by the runtime class name
        /// instead of Color, so a renamed subclass falls to the default case and uses Color.
        /// </summary>
        public override void GenerateDeadParticule()
        {
            Helper.PlaySoundEffect(Helper.GetEnnemyExplosionSound(), true);
            if (Helper.palette != 5)
            {
                level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, Color, true, 7f, 10, 7);
            }
            else
            {
                switch (this.GetType().Name)
                {
                    case "DefaultEnnemy":
                    case "Ennemy001_Canon":
                    case "Ennemy002":
                    case "Ennemy003_Base":
                    case "Ennemy006_kamikaze":
                    case "Ennemy007":
                    case "Ennemy009":
                    case "Ennemy010":
                    case "Ennemy013":
                    case "Ennemy013sub":
                    case "Ennemy014":
                    case "Ennemy106_Spawn":
                        // Each group draws every channel from its own random range, so explosions
                        // of one group vary slightly within one color family.
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, new Color(Helper.Random.Next(200 + 4, 250 + 5), Helper.Random.Next(200 + 4, 250 + 5), Helper.Random.Next(100), 255), true, 7f, 10, 7);
                        break;
                    case "Ennemy001_Base":
                    case "Ennemy004_Canon":
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, new Color(Helper.Random.Next(100), Helper.Random.Next(102, 250 + 5), Helper.Random.Next(50), 255), true, 7f, 10, 7);
                        break;
                    case "Ennemy004_Base":
                    case "Ennemy005":
                    case "Ennemy106":
                    case "Ennemy016_1":
                    case "Ennemy016_2":
                    case "Ennemy016_3":
                    case "Ennemy016_4":
                    case "Ennemy016_5":
                    case "Ennemy016_6":
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, new Color(Helper.Random.Next(132, 178), Helper.Random.Next(57, 85), Helper.Random.Next(17, 44), 255), true, 7f, 10, 7);
                        break;
                    case "Ennemy003_Bouclier":
                    case "Ennemy006":
                    case "Ennemy008":
                    case "Ennemy008_disque":
                    case "Ennemy011":
                    case "Ennemy015":
                    case "Ennemy017":
                        // Ennemy011 shares this group's white burst but first gets an extra burst
                        // at half the size in its own color range.
                        if (GetType().Name == "Ennemy011")
                        {
                            level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight / 2, new Color(Helper.Random.Next(100 + 2, 250 + 5), Helper.Random.Next(200, 250 + 5), Helper.Random.Next(100), 255), true, 7f, 10, 7);
                        }
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, new Color(Helper.Random.Next(230, 255), Helper.Random.Next(230, 255), Helper.Random.Next(230, 255), 255), true, 7f, 10, 7);
                        break;
                    case "Ennemy012":
                    case "Ennemy012_Kamikaze":
                    case "Ennemy012_Shield":
                    case "Ennemy114":
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, new Color(Helper.Random.Next(50), Helper.Random.Next(50), Helper.Random.Next(50), 255), true, 7f, 10, 7);
                        break;
                    default:
                        level.particleEngine.GenerateExplosionsParticle(Position, frameHeight * frameHeight, Color, true, 7f, 10, 7);
                        break;

                }
            }
        }

        /// <summary>
        /// base.Update runs first, then the light is placed at Position and added to the renderer's
        /// lights on every call, so it follows the enemy.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            light.Position = Position;
            level.penumbra.Lights.Add(light);
        }

        /// <summary>
        /// Order of steps: immunity check, scaling, base damage, optional spread to same-type
        /// enemies, then the health tint.
        /// </summary>
        public override void SubitDegat(int? degat)
        {
            // Hits above 500000 are cancelled for the listed types only; a null degat fails the
            // comparison and skips this block.
            if (degat > 500000)
            {
                if (this.GetType().Name == "Ennemy007"
                    || this.GetType().Name == "Ennemy011"
                    || this.GetType().Name == "Ennemy012"
                    || this.GetType().Name == "Ennemy016_1"
                    || this.GetType().Name == "Ennemy016_2"
                    || this.GetType().Name == "Ennemy016_3"
                    || this.GetType().Name == "Ennemy016_4"
                    || this.GetType().Name == "Ennemy016_5"
                    || this.GetType().Name == "Ennemy016_6")
                {
                    degat = 0;
                }
            }
            // Each point of Recherche modifier adds 5% on top of defFactor: defFactor 1 with a
            // Recherche total of 4 gives 1.2, so a hit of 100 becomes 120. The cast truncates, and
            // null stays null.
            var totalRechercheModificator = level.player.modificateurs.Where(x => x.nameCode == "Recherche").Sum(y => y.modificationValue) * 0.05f;
            degat = (int?)(degat * (defFactor + totalRechercheModificator));
            base.SubitDegat(degat);
            // Any equipped DouleurCollective modifier copies part of the scaled hit to up to five
            // randomly ordered enemies of the same runtime type, which can include this enemy if
            // it is in level.lstEnnemies.
            if (level.player.modificateurs.Where(x => x.nameCode == "DouleurCollective" && x.nbFoisEquipe != 0).Count() != 0)
            {
                foreach (var item in level.lstEnnemies.Where(x => x.GetType().Name.Equals(this.GetType().Name)).OrderBy(u => Helper.Random.Next()).Take(5))
                {
                    if (degat != null)
                    {
                        // The share is degat times the first DouleurCollective value as a
                        // percentage, so 120 at value 25 adds 30. It goes straight into
                        // damageTaken, so the targets' own defFactor and immunity are not applied.
                        item.damageTaken += (int)((int)degat * ((float)level.player.modificateurs.First(x => x.nameCode == "DouleurCollective").modificationValue / 100));
                        // Enemies named Mur keep their color; others get the same tint rule as
                        // below, using health minus their accumulated damageTaken.
                        if (Helper.palette != 3 && Helper.palette != 2 && !item.GetType().Name.Equals("Mur"))
                        {
                            item.Color.R = (byte)Math.Max((float)Helper.GetEnnemyColor().R / 2, (item.sante.value - item.damageTaken) / item.sante.santeMax * Helper.GetEnnemyColor().R);
                            item.Color.G = (byte)Math.Max((float)Helper.GetEnnemyColor().G / 2, (item.sante.value - item.damageTaken) / item.sante.santeMax * Helper.GetEnnemyColor().G);
                            item.Color.B = (byte)Math.Max((float)Helper.GetEnnemyColor().B / 2, (item.sante.value - item.damageTaken) / item.sante.santeMax * Helper.GetEnnemyColor().B);
                        }
                    }
                }
            }
            // Outside palettes 2 and 3, each channel follows remaining health but never drops
            // below half the base enemy color: a red channel of 200 is 200 at full health and
            // stays at 100 once health is at half or less.
            if (Helper.palette != 3 && Helper.palette != 2)
            {
                Color.R = (byte)Math.Max((float)Helper.GetEnnemyColor().R / 2, sante.value / sante.santeMax * Helper.GetEnnemyColor().R);
                Color.G = (byte)Math.Max((float)Helper.GetEnnemyColor().G / 2, sante.value / sante.santeMax * Helper.GetEnnemyColor().G);
                Color.B = (byte)Math.Max((float)Helper.GetEnnemyColor().B / 2, sante.value / sante.santeMax * Helper.GetEnnemyColor().B);
            }
        }

        /// <summary>
        /// The toBeDeleted check makes death particles and scoring happen once, even if health
        /// keeps dropping on later hits.
        /// </summary>
        public override void modifySante(int _value)
        {
            sante.value += _value;
            if (sante.value <= 0 && !this.toBeDeleted)
            {
                GenerateDeadParticule();
                this.toBeDeleted = true;
                if (isScoreCounted)
                {
                    // A powerCost of 10 at multiplier 3 and difficulty 1.5 adds 45.
                    level.score += (int)(this.powerCost * level.scoreMultiplier * level.difficultyModificator);
                    level.nbEnnemieVaincu++;
                    level.nbEnnemyVaincuScoreMultiplier++;
                    // The multiplier rises after as many counted kills since its last rise as its
                    // current value: at x3, the third kill moves it to x4 and restarts the count.
                    // scoreMultiplierMax keeps the highest value reached.
                    if (level.nbEnnemyVaincuScoreMultiplier == level.scoreMultiplier)
                    {
                        level.scoreMultiplier++;
                        if (level.scoreMultiplier > level.scoreMultiplierMax) level.scoreMultiplierMax = level.scoreMultiplier;
                        level.nbEnnemyVaincuScoreMultiplier = 0;
                        FloatingText mulplierText = new FloatingText(level, "x" + level.scoreMultiplier);
                        mulplierText.Color = level.player.Color;
                        // The label grows with the multiplier, so x5 is drawn at scale 4.
                        mulplierText.Scale = new Vector2(3 + (float)level.scoreMultiplier / 5, 3 + (float)level.scoreMultiplier / 5);
                        mulplierText.Position = level.player.Position;
                        level.AddFloatingText(mulplierText);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the light and clears the reference; the null-conditional makes a second call do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            light?.Dispose();
            light = null;
        }

        /// <summary>
        /// The hurt color is the palette's text color rather than a per-enemy color.
        /// </summary>
        protected override Color GetHurtColor()
        {
            return Helper.GetTextColor();
        }
    }
}
