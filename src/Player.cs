/*
 * Defines the player ship: its lights, two mouse-bound shooting skills, a fixed list of passive
 * modifiers, and the shield drones that follow it. Call startLevel before the first Update,
 * because it sets the level and builds the modifier list; Update, SubitDegat, modifySante and
 * finDeVague all look modifiers up by nameCode. Each Update rebuilds speed, maximum health, damage
 * reduction and light reach from the modifier sums, on top of the default fields. Move eases the
 * speed in each direction up and down with the keyboard and moves the drones by the same amounts.
 * Damage runs through SubitDegat, which applies defence and difficulty and then rolls for each
 * passive reaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PjtJeu.Classe.Skills;
using PjtJeu.Classe.Skills.SkillModificateurs;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;

using Penumbra;

using Color = Microsoft.Xna.Framework.Color;

namespace PjtJeu.Classe
{
    /// <summary>
    /// The player's ship, built on Character, with its skills, passive modifiers, lights and
    /// orbiting drones.
    /// </summary>
    public class Player : Character
    {
        /// <summary>
        /// Index 0 is the left-click shot and index 1 the right-click shot, both added by
        /// startLevel.
        /// </summary>
        public List<Skill> skills;
        /// <summary>
        /// Base cone light, always enabled; SpotLight2 to SpotLight4 are wider cones that the
        /// Lumiere modifier switches on one at a time.
        /// </summary>
        public Light SpotLight;
        public Light SpotLight2;
        public Light SpotLight3;
        public Light SpotLight4;
        /// <summary>
        /// Small light centred on the ship in the player's colour; it casts no shadows.
        /// </summary>
        public Light PointLight;
        /// <summary>
        /// Passive upgrades in the order InitModificateur adds them; the rest of the class finds
        /// them by nameCode.
        /// </summary>
        public List<SkillModificateur> modificateurs;

        /// <summary>
        /// Base values that Update adds modifier sums to; modifySante can raise santeMaxDefaut for
        /// good through RecyclageSoin.
        /// </summary>
        private float vitesseDeplacementDefaut = 4f;
        private float santeMaxDefaut = 1000f;

        /// <summary>
        /// Shield drones created by finDeVague; Draw casts every entry to SubPlayer, so only
        /// SubPlayer instances may be added.
        /// </summary>
        public List<Character> subPlayer;

        /// <summary>
        /// Current speed in each of the four directions, each ramped on its own by Move so that
        /// opposite keys cancel out.
        /// </summary>
        public float vitesseActuelHaut;
        public float vitesseActuelBas;
        public float vitesseActuelGauche;
        public float vitesseActuelDroite;
        /// <summary>
        /// Damage multiplier rebuilt by Update from Carapace and applied in SubitDegat.
        /// </summary>
        public float defFactor = 1f;
        /// <summary>
        /// Number of Move calls needed to go from standstill to full speed: each call changes speed
        /// by vitesseDeplacement / 20.
        /// </summary>
        float coefficientAcceleration = 20f;

        /// <summary>
        /// Passes null as the level to the base, so level-dependent work waits for startLevel.
        /// </summary>
        public Player(ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, Vector2 _scale)
            : base(null, content, _texture, totalAnimationFrames, frameWidth, frameHeight, 0, 0f, _scale)
        {
            skills = new List<Skill>();
            modificateurs = new List<SkillModificateur>();

            sante.santeMax = santeMaxDefaut;

            Color = Helper.GetPlayerColor();

            SpotLight = new Spotlight();
            PointLight = new Penumbra.PointLight();

            // The four cones share one setup and differ only in size; each is larger than the one
            // before, from 600 by 600 up to 1200 by 1800.
            SpotLight.CastsShadows = true; SpotLight.Scale = new Vector2(600f, 600f);
            SpotLight.ShadowType = Penumbra.ShadowType.Illuminated;
            SpotLight.Color = Color.White;
            SpotLight2 = new Spotlight();
            SpotLight2.CastsShadows = true; SpotLight2.Scale = new Vector2(800f, 1000f);
            SpotLight2.ShadowType = Penumbra.ShadowType.Illuminated;
            SpotLight2.Color = Color.White;
            SpotLight2.Enabled = false;
            SpotLight3 = new Spotlight();
            SpotLight3.CastsShadows = true; SpotLight3.Scale = new Vector2(1000f, 1400f);
            SpotLight3.ShadowType = Penumbra.ShadowType.Illuminated;
            SpotLight3.Color = Color.White;
            SpotLight3.Enabled = false;
            SpotLight4 = new Spotlight();
            SpotLight4.CastsShadows = true; SpotLight4.Scale = new Vector2(1200f, 1800f);
            SpotLight4.ShadowType = Penumbra.ShadowType.Illuminated;
            SpotLight4.Color = Color.White;
            SpotLight4.Enabled = false;

            // Sized four pixels wider and taller than one animation frame, so it forms a thin glow
            // around the sprite.
            PointLight.CastsShadows = false; PointLight.Scale = new Vector2(frameWidth + 4, frameHeight + 4);
            PointLight.ShadowType = Penumbra.ShadowType.Illuminated;
            PointLight.Color = Color;

            subPlayer = new List<Character>();
        }

        /// <summary>
        /// Any nameCode looked up with First elsewhere (DroneBouclier, Invincible, Retribution,
        /// TeleportationUrgente, Vendetta, RecyclageSoin) must be present here, or First throws
        /// InvalidOperationException.
        /// </summary>
        public void InitModificateur()
        {
            //0
            modificateurs.Add(new SkillModificateur(content, level, "Icones/regeneration", 1, "Regeneration", 1, "Passif_RegenTitre", "Passif_Regen", 4));//Regeneration
            modificateurs.Add(new SkillModificateur(content, level, "Icones/vitesse", 1, "Vitesse", 1, "Passif_VitesseTitre", "Passif_Vitesse", 4));//Vitesse
            modificateurs.Add(new SkillModificateur(content, level, "Icones/lumiere", 1, "Lumiere", 1, "Passif_LumiereTitre", "Passif_Lumiere", 3));//Lumiere
            modificateurs.Add(new SkillModificateurSanteMax(content, level, "Icones/santePlus", 1, "Sante", 150, "Passif_SanteTitre", "Passif_Sante", 4));//Sante
            modificateurs.Add(new SkillModificateur(content, level, "Icones/shield", 1, "DroneBouclier", 1, "Passif_BouclierTitre", "Passif_Bouclier", 4));//Drone Bouclier
            //5
            modificateurs.Add(new SkillModificateur(content, level, "Icones/choix", 1, "Choix", 1, "Passif_ChoixTitre", "Passif_Choix", 3));//Choix

            modificateurs.Add(new SkillModificateur(content, level, "Icones/rageDeVaincre", 1, "RageDeVaincre", 1, "Passif_RageTitre", "Passif_Rage", 5));//Rage De Vaincre
            modificateurs.Add(new SkillModificateur(content, level, "Icones/retribution", 1, "Retribution", 15, "Passif_RetributionTitre", "Passif_Retribution", 3));//Retirbution
            modificateurs.Add(new SkillModificateur(content, level, "Icones/vendetta", 1, "Vendetta", 15, "Passif_VandettaTitre", "Passif_Vandetta", 3));//Vendetta
            modificateurs.Add(new SkillModificateur(content, level, "Icones/invincible", 1, "Invincible", 5, "Passif_InvincibleTitre", "Passif_Invincible", 3));//Invincible
            modificateurs.Add(new SkillModificateur(content, level, "Icones/teleportation", 1, "TeleportationUrgente", 5, "Passif_TeleportTitre", "Passif_Teleport", 3));//teleportationurgente
            modificateurs.Add(new SkillModificateur(content, level, "Icones/nickelChrome", 1, "NickelChrome", 5, "Passif_NickelChromeTitre", "Passif_NickelChrome", 3));//Nickel Chrome
            // NickelChrome and RecyclageSoin start already equipped once; every other entry keeps
            // the nbFoisEquipe given by its constructor.
            modificateurs.Last().nbFoisEquipe = 1;
            modificateurs.Add(new SkillModificateur(content, level, "Icones/recyclageSoin", 1, "RecyclageSoin", 10, "Passif_RecyclageSoinTitre", "Passif_RecyclageSoin", 3));//RecyclageSoin
            modificateurs.Last().nbFoisEquipe = 1;
            modificateurs.Add(new SkillModificateur(content, level, "Icones/carapace", 1, "Carapace", 1, "Passif_CarapaceTitre", "Passif_Carapace", 3));//Carapace
            modificateurs.Add(new SkillModificateur(content, level, "Icones/recherche", 1, "Recherche", 1, "Passif_RechercheTitre", "Passif_Recherche", 3));//Recherche
            modificateurs.Add(new SkillModificateur(content, level, "Icones/douleurCollective", 1, "DouleurCollective", 5, "Passif_DouleurCollectifTitre", "Passif_DouleurCollectif", 3));//DouleurCollective
        }

        /// <summary>
        /// The level is stored before InitModificateur because each modifier and skill constructor
        /// receives it.
        /// </summary>
        public void startLevel(Level level)
        {
            this.level = level;

            InitModificateur();

            skills.Add(new BasicShoot(content, level, 1000, "Tir Basique", "Un tir basique hautement modifiable. Ce skill est defini sur le clic gauche de la souris. Mieux vaut mettre des tirs rapides."));
            skills.Add(new BasicShoot(content, level, 1000, "Tir Basique", "Un tir basique hautement modifiable. Ce skill est defini sur le clic droit de la souris. Mieux vaut mettre des tirs rapides."));

            // The icons show which mouse button fires each skill, matching the order of the two
            // BasicShoot entries above.
            skills[0].icon = Helper.loadContent(content, "Icones/leftClick"); skills[1].icon = Helper.loadContent(content, "Icones/rightClick");

            // Spawns the ship centred horizontally and three quarters of the way down; for a
            // 1080-pixel window that is y = 1080 - 270 = 810.
            Position = new Vector2(Helper.GetWindowWidth() / 2, Helper.GetWindowHeight() - (float)(Helper.GetWindowHeight() / 4));
            // The ship starts each level at full health, using the santeMax set in the constructor
            // or by the last Update.
            sante.value = sante.santeMax;
        }

        /// <summary>
        /// OptLanguage 1 reads Z/Q/S/D and 2 reads W/A/S/D; with any other value no key counts and
        /// all four speeds wind down to zero.
        /// </summary>
        public void Move(KeyboardState state, GameTime gameTime)
        {
            //bouger vers le haut
            if ((state.IsKeyDown(Keys.Z) && Helper.OptLanguage == 1) || (state.IsKeyDown(Keys.W) && Helper.OptLanguage == 2))
            {
                // With the default speed of 4, each call adds 0.2, so full speed takes 20 calls;
                // vitesseDeplacement is the value set by the last Update.
                if (vitesseActuelHaut < vitesseDeplacement)
                    vitesseActuelHaut += vitesseDeplacement / coefficientAcceleration;
            }
            else
            {
                // Slows down by the same step; the speed can go below zero by less than one step
                // for a single call, and the next call sets it to 0.
                if (vitesseActuelHaut > 0)
                    vitesseActuelHaut -= vitesseDeplacement / coefficientAcceleration;
                else
                    vitesseActuelHaut = 0;
            }

            //bouger vers la gauche
            if ((state.IsKeyDown(Keys.Q) && Helper.OptLanguage == 1) || (state.IsKeyDown(Keys.A) && Helper.OptLanguage == 2))
            {
                if (vitesseActuelGauche < vitesseDeplacement)
                    vitesseActuelGauche += vitesseDeplacement / coefficientAcceleration;
            }
            else
            {
                if (vitesseActuelGauche > 0)
                    vitesseActuelGauche -= vitesseDeplacement / coefficientAcceleration;
                else
                    vitesseActuelGauche = 0;
            }

            //bouger vers le bas
            if ((state.IsKeyDown(Keys.S) && Helper.OptLanguage == 1) || (state.IsKeyDown(Keys.S) && Helper.OptLanguage == 2))
            {
                if (vitesseActuelBas < vitesseDeplacement)
                    vitesseActuelBas += vitesseDeplacement / coefficientAcceleration;
            }
            else
            {
                if (vitesseActuelBas > 0)
                    vitesseActuelBas -= vitesseDeplacement / coefficientAcceleration;
                else
                    vitesseActuelBas = 0;
            }

            //bouger vers la droite
            if ((state.IsKeyDown(Keys.D) && Helper.OptLanguage == 1) || (state.IsKeyDown(Keys.D) && Helper.OptLanguage == 2))
            {
                if (vitesseActuelDroite < vitesseDeplacement)
                    vitesseActuelDroite += vitesseDeplacement / coefficientAcceleration;
            }
            else
            {
                if (vitesseActuelDroite > 0)
                    vitesseActuelDroite -= vitesseDeplacement / coefficientAcceleration;
                else
                    vitesseActuelDroite = 0;
            }

            // Up and left subtract while down and right add, so holding opposite keys gives net
            // zero movement once both ramps are full.
            Position.Y -= vitesseActuelHaut;
            Position.X -= vitesseActuelGauche;
            Position.Y += vitesseActuelBas;
            Position.X += vitesseActuelDroite;

            // The drones get the same offsets, so they keep their position relative to the ship
            // while it moves.
            foreach (var item in subPlayer)
            {
                item.Position.Y -= vitesseActuelHaut;
                item.Position.X -= vitesseActuelGauche;
                item.Position.Y += vitesseActuelBas;
                item.Position.X += vitesseActuelDroite;
            }
        }

        /// <summary>
        /// skillNumber selects the entry in skills (0 for left click, 1 for right); an index
        /// outside the list makes ElementAt throw. The shot starts from the ship's position and
        /// angle.
        /// </summary>
        public List<GameObjects.GameObject> ShootSkill(Level level, ContentManager content, int skillNumber, GameTime gameTime)
        {
            return skills.ElementAt(skillNumber).Shoot(level, content, Position, Angle, gameTime);
        }

        public bool canShootSkill(GameTime gameTime, int skillNumber)
        {
            return skills.ElementAt(skillNumber).canShoot(gameTime);
        }

        /// <summary>
        /// Runs once per frame: skill cooldowns, modifier-based stats, light placement, then the
        /// drones.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            foreach (var item in skills)
            {
                item.gestionRechargement.getTimeBeforeCanShoot(gameTime);
            }

            // Each Carapace point takes 5 % off incoming damage; a sum of 3 gives 1 - 0.15 = 0.85.
            defFactor = 1f - 0.05f * modificateurs.Where(x => x.nameCode == "Carapace").Sum(y => y.modificationValue);

            // Angle 0 gives the direction (0, -1), straight up the screen, so the ship's angle
            // counts from upward.
            Vector2 direction = new Vector2((float)Math.Cos(Angle - Math.PI / 2), (float)Math.Sin(Angle - Math.PI / 2));
            direction.Normalize();

            // Puts the cone light at the nose of the ship, half a frame height ahead of its
            // centre.
            Vector2 positionLumiere = this.Position + direction * (float)(frameHeight / 2);

            float rotationLumiere = Angle - 90 * MathHelper.Pi / 180;

            SpotLight.Position = positionLumiere;
            SpotLight.Rotation = rotationLumiere;
            SpotLight2.Position = positionLumiere;
            SpotLight2.Rotation = rotationLumiere;
            SpotLight3.Position = positionLumiere;
            SpotLight3.Rotation = rotationLumiere;
            SpotLight4.Position = positionLumiere;
            SpotLight4.Rotation = rotationLumiere;

            // Lumiere sums of 0 to 3 turn on that many extra cones; any other sum falls through
            // and leaves the lights as they were.
            switch (modificateurs.Where(x => x.nameCode == "Lumiere").Sum(y => y.modificationValue))
            {
                case 0:
                    SpotLight2.Enabled = false;
                    SpotLight3.Enabled = false;
                    SpotLight4.Enabled = false;
                    break;
                case 1:
                    SpotLight2.Enabled = true;
                    SpotLight3.Enabled = false;
                    SpotLight4.Enabled = false;
                    break;
                case 2:
                    SpotLight2.Enabled = true;
                    SpotLight3.Enabled = true;
                    SpotLight4.Enabled = false;
                    break;
                case 3:
                    SpotLight2.Enabled = true;
                    SpotLight3.Enabled = true;
                    SpotLight4.Enabled = true;
                    break;
            }

            PointLight.Position = Position;

            // Recomputed from the defaults every frame, so the Sante and Vitesse modifiers take
            // effect as soon as their values change, without summing twice.
            sante.santeMax = santeMaxDefaut + modificateurs.Where(x => x.nameCode == "Sante").Sum(y => y.modificationValue);
            vitesseDeplacement = vitesseDeplacementDefaut + modificateurs.Where(x => x.nameCode == "Vitesse").Sum(y => y.modificationValue);

            // The level is handed to each drone every frame before it updates, so drones always
            // use the player's current level.
            foreach (var item in subPlayer)
            {
                item.level = this.level;
                item.Update(gameTime);
            }

            // Drones marked for deletion during their own update are removed only after the loop,
            // since the list can't change while it is being enumerated.
            subPlayer.RemoveAll(x => x.toBeDeleted == true);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);

            foreach (var item in subPlayer)
            {
                ((SubPlayer)item).Draw(spritebatch);
            }
        }
        /// <summary>
        /// At the end of a wave, replaces all drones with one per DroneBouclier equip.
        /// </summary>
        public void finDeVague()
        {
            subPlayer.Clear();
            // Each drone keeps a distance of 50 from the ship, faces it, and circles it at a speed
            // that grows with its index: 1.5, 2.0, 2.5 and so on.
            for (int i = 0; i < modificateurs.First(x => x.nameCode == "DroneBouclier").nbFoisEquipe; i++)
            {
                // Palette 4 loads its shield texture from content and replaces the one read from
                // the texture dictionary.
                Texture2D tempTexture = Helper.textures["Player/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/shield"];
                if (Helper.palette == 4) tempTexture = Helper.loadContent(content, "Player/Palette4/shield");
                SubPlayer temp = new SubPlayer(this.level, content, tempTexture, 1, 15, 10, new Vector2(1, 1), this);

                temp.lstComportementMovable.Add(new ResterATelleDistanceStrict(this, 50));
                temp.lstComportementMovable.Add(new Regarder(this));
                temp.lstComportementMovable.Add(new TournerAutours(this, 1.5f + i*0.5f));

                // The first four drones enter from the window corners (top-left, bottom-left,
                // bottom-right, top-right); a fifth or later one keeps the position its
                // constructor gives it.
                switch (i)
                {
                    case 0:
                        temp.Position = new Vector2(0, 0);
                        break;
                    case 1:
                        temp.Position = new Vector2(0, Helper.GetWindowHeight());
                        break;
                    case 2:
                        temp.Position = new Vector2(Helper.GetWindowWidth(), Helper.GetWindowHeight());
                        break;
                    case 3:
                        temp.Position = new Vector2(Helper.GetWindowWidth(), 0);
                        break;
                }

                subPlayer.Add(temp);
            }
        }

        /// <summary>
        /// A positive hit is scaled by defFactor and the level difficulty and truncated; 100 × 0.85
        /// × 1.5 = 127.5 becomes 127. Zero, negative or null amounts go to the base unchanged.
        /// </summary>
        public override void SubitDegat(int? degat)
        {
            if (degat > 0)
                degat = (int)((float)(degat * defFactor) * level.difficultyModificator);

            base.SubitDegat(degat);

            // damageTaken is the value the base call left.
            if (damageTaken > 0)
            {
                if (modificateurs.First(x => x.nameCode == "Invincible").nbFoisEquipe > 0)
                {
                    // Random.Next(1, 100) returns 1 to 99, so a modificationValue of 5 cancels the
                    // hit on rolls 1 to 4, a 4 in 99 chance. Retribution, TeleportationUrgente and
                    // Vendetta roll the same way.
                    if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Invincible").modificationValue)
                    {
                        damageTaken = 0;
                    }
                }
                // The screen shake grows with the damage actually taken, so a hit cancelled by
                // Invincible adds nothing.
                Game1.quantityToShake += damageTaken;
            }

            if (damageTaken > 0)
            {
                // A hit halves the score multiplier and resets the kill count that feeds it; if
                // halving reaches 0 the multiplier is set back to 1.
                level.scoreMultiplier /= 2; if (level.scoreMultiplier == 0) level.scoreMultiplier = 1;
                level.nbEnnemyVaincuScoreMultiplier = 0;
                level.Vague.pasDegat = false;
                // Saves the current no-damage streak as the record if it is the best so far, then
                // restarts the streak.
                if (level.PasDegatConsecutifMax < level.PasDegatConsecutif) level.PasDegatConsecutifMax = level.PasDegatConsecutif;
                level.PasDegatConsecutif = 0;

                if (modificateurs.First(x => x.nameCode == "Retribution").nbFoisEquipe > 0)
                {
                    if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Retribution").modificationValue)
                    {
                        foreach (var item in this.level.lstGameObject)
                        {
                            // Every enemy object within 200 pixels turns friendly and takes the
                            // player's object colour.
                            if (item.isEnnemy == true && Vector2.Distance(item.Position, this.Position) < 200)
                            {
                                item.Color = Helper.GetPlayerGameObjectColor();
                                // Converted bullets are turned away from the player, so they fly back
                                // out as the passive's text says ("reflect").
                                item.Angle = (float)(Math.Atan2(this.Position.Y - item.Position.Y, this.Position.X - item.Position.X) - Math.PI / 2);
                                item.isEnnemy = false;
                            }
                        }
                    }
                }

                if (modificateurs.First(x => x.nameCode == "TeleportationUrgente").nbFoisEquipe > 0)
                {
                    if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "TeleportationUrgente").modificationValue)
                    {
                        // Moves the ship to a random point inside the window.
                        this.Position = new Vector2(Helper.Random.Next(0, Helper.GetWindowWidth()), Helper.Random.Next(0, Helper.GetWindowHeight()));
                        // Calls this method again with a negative amount of twice the damage
                        // taken; a negative amount skips the scaling at the top and the reactions
                        // below, since those need damage above zero.
                        this.SubitDegat(-damageTaken*2);
                    }
                }

                if (modificateurs.First(x => x.nameCode == "Vendetta").nbFoisEquipe > 0)
                {
                    if (Helper.Random.Next(1, 100) < modificateurs.First(x => x.nameCode == "Vendetta").modificationValue)
                    {
                        Texture2D tempTexture = Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/BasicShoot/balle"];
                        // A random offset of 0 to 360 is added to every bullet's angle, so the
                        // ring starts at a different rotation each time it fires.
                        int decalageAngle = Helper.Random.Next(0, 361);
                        // Six bullets spaced π/3 apart form a full ring around the ship; each one
                        // moves forward, dies on collision and deals exactly 250.
                        for (int i = 0; i < 6; i++)
                        {
                            GameObjects.GameObject temp = new GameObjects.Balle(level, content, tempTexture, 1, tempTexture.Width, tempTexture.Height, 7f, new Vector2(1, 1), this.Position, 5);

                            temp.lstComportementMovable.Add(new PjtJeu.Classe.ComportementMovables.Avancer());
                            temp.lstComportementMovable.Add(new PjtJeu.Classe.Comportement.MourirQuandCollision());

                            temp.degat.minValue = 250;
                            temp.degat.maxValue = 250;
                            temp.Angle = (float)(i * Math.PI / 3) + decalageAngle;
                            level.lstGameObject.Add(temp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds _value to health, converts any excess over the maximum into permanent maximum
        /// health through RecyclageSoin, and handles death.
        /// </summary>
        public override void modifySante(int _value)
        {
            sante.value += _value;

            if (sante.value > sante.santeMax)
            {
                // Every full 10 points of excess gives 1 maximum health per RecyclageSoin equip;
                // an excess of 35 with one equip adds 3.
                int trop = (int)(sante.value - sante.santeMax);

                // santeMaxDefaut is raised as well because Update rebuilds santeMax from it each
                // frame, which would otherwise erase the gain.
                santeMaxDefaut += ((int)(trop / 10f)) * modificateurs.First(x => x.nameCode == "RecyclageSoin").nbFoisEquipe;
                sante.santeMax += ((int)(trop / 10f)) * modificateurs.First(x => x.nameCode == "RecyclageSoin").nbFoisEquipe;

                sante.value = sante.santeMax;
            }

            if (sante.value <= 0)
            {
                // The toBeDeleted check lets the explosion and sound play only once, even if
                // health drops further after death.
                if (!toBeDeleted)
                {
                    GenerateDeadParticule();
                    toBeDeleted = true;
                }
            }
        }

        public override void GenerateDeadParticule()
        {
            Helper.PlaySoundEffect(Helper.GetPlayerExplosionSound(), true);
            // Plays the player's explosion sound and bursts particles at the ship's position in
            // its colour.
            level.particleEngine.GenerateExplosionsParticle(this.Position, 15000, Color, true, 40f, 30, 14);
        }

        /// <summary>
        /// The ship flashes in the enemy shot colour when hurt.
        /// </summary>
        protected override Color GetHurtColor()
        {
            return Helper.GetEnnemyShootColor();
        }

        /// <summary>
        /// Frees the rect of every modifier, of every skill, and of the modifiers inside each
        /// skill. The references are set to null afterwards, so a second call would fail on the
        /// first null rect.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in this.modificateurs)
            {
                item.rect.Dispose();
                item.rect = null;
            }

            foreach (var item in skills)
            {
                foreach (var item2 in item.modificateurs)
                {
                    item2.rect.Dispose();
                    item2.rect = null;
                }
                item.rect.Dispose();
                item.rect = null;
                item.rect2.Dispose();
                item.rect2 = null;
            }
        }
    }
}
