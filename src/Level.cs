/*
 * Runs one arena session: it owns the player, the current wave, the game objects, floating texts,
 * particles, lighting and a collision quadtree, and moves them through a LevelState machine.
 * UpdateAll runs each frame in a fixed order: lights are rebuilt, the player moves and shoots, the
 * wave updates, the quadtree is refilled and used for collisions, and objects queued during the
 * frame are merged at the end. The draw side also changes state: DrawInterface runs the start
 * screen, generates each new wave when the state is IsDisplayingWave, and runs the frame-counted
 * results screen that switches to IsChoosingModificator. A click on an offered modifier, handled
 * in updateModificateur, equips it, frees memory and returns to IsDisplayingWave, so play cycles
 * wave, choice, wave until health reaches zero and the state ends at Dead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PjtJeu.Classe.Menus;
using PjtJeu.Classe.Particles;
using PjtJeu.Classe.Skills;
using PjtJeu.Classe.Skills.SkillModificateurs;
using PjtJeu.Classe.Vagues;
using System;
using System.Collections.Generic;
using System.Linq;
using Penumbra;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Dispositifs;

namespace PjtJeu.Classe
{
    public class Level
    {
        /// <summary>
        /// Wave progress is stored as accumulated power: it starts at startWavePower, and each
        /// generateNewWave adds wavePowerGainPerWave after building its wave.
        /// </summary>
        private int actualWavePower = 20;
        private int startWavePower = 20;
        private int wavePowerGainPerWave = 15;
        /// <summary>
        /// Derived from the power: 20 gives 0, 35 gives 1, 245 gives 15. The power is raised after
        /// the wave is built, so during a wave this reads the count of waves generated so far, and
        /// the first wave reads 1.
        /// </summary>
        public int actualWaveNumber => ((actualWavePower - startWavePower) / wavePowerGainPerWave);
        public int scoreMultiplier = 1;
        public int scoreMultiplierMax = 1;
        public PenumbraComponent penumbra;
        public List<GameObject> lstGameObject;
        public List<GameObject> lstGameObjectToBeAdded;
        public List<Ennemy> lstEnnemies;
        public Vague Vague;
        public List<PjtJeu.Classe.FloatingText> lstFloatingText;
        /// <summary>
        /// Short-lived point lights left where enemies die; updatePenumbra re-adds them to the
        /// lighting each update, and decrementLightFast fades them and removes them.
        /// </summary>
        public List<Light> lightTemp;
        public Texture2D background;
        public Texture2D brouillard;
        public Color[] backgroundColorData;
        public Player player;
        /// <summary>
        /// Static, and written only while the choice screen is active, so the release-edge click
        /// test compares against the last frame of a choice screen.
        /// </summary>
        static MouseState oldMouseState;
        public SpriteFont font;
        public ParticleEngine particleEngine;
        /// <summary>
        /// The current background tint and the target it steps toward; generateRandomColor moves
        /// the tint one unit per channel per call.
        /// </summary>
        private static Color MainRandomColor = Color.White;
        private static Color MainRandomColorObjectif = Color.White;
        /// <summary>
        /// Update counter for updatePenumbra; every sixth call triggers a full lighting reset.
        /// </summary>
        private int compteur = 0;
        /// <summary>
        /// Horizontal source offset into the fog texture, advanced on every draw so the fog drifts.
        /// </summary>
        private float xBrouillard = 0;
        private ContentManager content;
        /// <summary>
        /// Game time in ms of the first update; end_time is the time of the first update with
        /// health at zero. Both stay 0 until set.
        /// </summary>
        public double start_time;
        public double end_time;
        private int framesSincesLastMenuChanged;
        /// <summary>
        /// Game time in ms minus accumulated pause time, refreshed each update and compared with
        /// spawn delays when spawn markers are drawn.
        /// </summary>
        private double milliseconds;

        public Song BattleSong;
        public Song BossSong;

        public int nbEnnemieVaincu;
        public int score;
        public int nbEnnemyVaincuScoreMultiplier;

        /// <summary>
        /// PasDegat and PasDegatConsecutif rise by one on the first frame of the results screen
        /// after a wave whose Vague reports pasDegat. BossParfait and one of the boss flags are
        /// also set when that wave was a VagueBoss.
        /// </summary>
        public int PasDegat = 0;
        public int PasDegatConsecutif = 0;
        public int PasDegatConsecutifMax = 0;
        public int BossParfait = 0;

        // --- pour choisir le modificateur dans la bonne liste de competences ---
        private int skillNumber = 0;
        // --- ----------------------------------------------------------------
        public bool boss1Parfait = false;
        public bool boss2Parfait = false;
        public bool boss3Parfait = false;
        public bool boss4Parfait = false;


        /// <summary>
        /// Starts at 1, becomes 2 when the wave shown as 61 is generated, and grows by 0.1 per wave
        /// after that; it is shown on screen only from wave 61.
        /// </summary>
        public float difficultyModificator;
        /// <summary>
        /// IsStarting shows the controls, IsDisplayingWave makes the next draw build a wave,
        /// IsPlaying and IsFightingBoss last until the wave ends, the two modificator states are
        /// the timed results screen and the clickable choice, IsDying fades the player light, and
        /// Dead follows 261 updates at zero health.
        /// </summary>
        public enum LevelState
        {   
            IsStarting,
            IsDisplayingWave,
            IsPlaying,
            IsFightingBoss,
            IsDisplayingModificator,
            IsChoosingModificator,
            IsDying,
            Dead
        };

        /// <summary>
        /// Modifiers offered on the next choice screen; updateModificateur rebuilds it whenever it
        /// is empty, which is right after each choice.
        /// </summary>
        private List<SkillModificateur> lstModificateur;

        public ProgressBar healthBar;

        /// <summary>
        /// Broad-phase collision tree covering the window, cleared and refilled on every update.
        /// </summary>
        public Quadtree tree;
        public LevelState currentState;

        /// <summary>
        /// Needs a PenumbraComponent registered as a service on the content manager's service
        /// provider. Resets the shared pause total and starts the battle song looping.
        /// </summary>
        public Level(ContentManager _content, Player player)
        {
            start_time = 0;
            end_time = 0;
            World.totalPausedGame = 0;
            currentState = LevelState.IsStarting;

            difficultyModificator = 1;

            penumbra = (PenumbraComponent)_content.ServiceProvider.GetService(typeof(PenumbraComponent));
            milliseconds = 0;
            content = _content;

            this.player = player;
            this.particleEngine = new ParticleEngine(this, this.content, Helper.textures["Particle1"], new Vector2(400, 240));

            background = Helper.textures["Backgrounds/Palette"+Helper.GetPaletteSprite(Helper.palette)+ "/arenaBackground"];
            brouillard = Helper.textures["Backgrounds/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/brouillard"];
            // The palette background is read into backgroundColorData and copied into a new
            // window-sized texture, so the palette image must hold exactly the window's pixel
            // count for SetData to accept the array.
            backgroundColorData = new Color[background.Height * background.Width];
            background.GetData<Color>(backgroundColorData);
            background = null;
            background = new Texture2D(World.graphics.GraphicsDevice, Helper.GetWindowWidth(), Helper.GetWindowHeight());
            background.SetData<Color>(backgroundColorData);
            lstGameObject = new List<GameObject>();
            lstEnnemies = new List<Ennemy>();
            lstGameObjectToBeAdded = new List<GameObject>();
            lstFloatingText = new List<FloatingText>();

            font = Helper.spritefonts["Font/5x5_square_small"];
    
            // The maximum comes from santeMax here and is reread on every draw.
            healthBar = new ProgressBar(new Rectangle(10, 10, 200, 25))
            {
                minimum = 0,
                maximum = player.sante.santeMax,
                backgroundColor = Color.Transparent,
                fillColor = this.player.Color,
                borderThicknessInner = 0,
                borderThicknessOuter = 1,
                borderColorOuter = Color.White,
            };


            BattleSong = Helper.GetGameBattleSong();
            BossSong = Helper.GetGameBossSong();
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(BattleSong);

            // The root spans the whole window and is split once up front.
            tree = new Quadtree(0, new RotatedRectangle(new Rectangle(0, 0, Helper.GetWindowWidth(), Helper.GetWindowHeight()), 0));
            tree.split();

            lstModificateur = new List<SkillModificateur>();
            lightTemp = new List<Light>();
        }

       
        /// <summary>
        /// Builds the next wave from actualWaveNumber before it is raised: the boss switch tests
        /// the number the new wave will carry (current + 1), while the ticket thresholds use the
        /// current one. Music returns to the battle song after a boss wave and switches to the boss
        /// song before one. The wave then spawns its enemies with the given power, and the power
        /// grows by wavePowerGainPerWave.
        /// </summary>
        public void generateNewWave(int wavePower)
        {
            // With the current number at 60 the new wave is 61 and gets 2; each later wave adds
            // 0.1, so wave 62 runs at 2.1 and wave 63 at 2.2.
            if (actualWaveNumber == 60)
                difficultyModificator = 2f;

            if (actualWaveNumber > 60)
                difficultyModificator += 0.1f;

            // The previous wave's type is checked by class name; leaving a boss wave restores the
            // battle music.
            if (Vague != null && Vague.GetType().Name.ToString().Equals("VagueBoss"))
            {
                MediaPlayer.Stop();
                MediaPlayer.Play(BattleSong);
            }
                
            
            List<int> lstTicketsVague = new List<int>();

            // Waves 15, 30, 45 and 60 are boss waves with boss numbers 1 to 4. The boss song's
            // volume is set back to the configured level, which drawModificateurs lowered during
            // the results screen just before.
            switch (actualWaveNumber+1) {
                case 15:
                    Vague = new VagueBoss(1);
                    try
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(BossSong);
                        MediaPlayer.Volume = Helper.OptVolumeMusique / 100.0f;
                        this.currentState = LevelState.IsFightingBoss;
                    } catch { }
                    break;
                case 30:
                    Vague = new VagueBoss(2);
                    try
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(BossSong);
                        MediaPlayer.Volume = Helper.OptVolumeMusique / 100.0f;
                        this.currentState = LevelState.IsFightingBoss;
                    }
                    catch { }
                    break;
                case 45:
                    Vague = new VagueBoss(3);
                    try
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(BossSong);
                        MediaPlayer.Volume = Helper.OptVolumeMusique / 100.0f;
                        this.currentState = LevelState.IsFightingBoss;
                    }
                    catch { }
                    break;
                case 60:
                    Vague = new VagueBoss(4);
                    try
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(BossSong);
                        MediaPlayer.Volume = Helper.OptVolumeMusique / 100.0f;
                        this.currentState = LevelState.IsFightingBoss;
                    }
                    catch { }
                    break;
                default:

                    // Weighted lottery: each number added is one ticket for a wave type, and one
                    // ticket is drawn uniformly. Up to current number 5 only classic tickets
                    // exist, so waves 1 to 6 are always VagueClassique.
                    if (actualWaveNumber < 61)
                    {
                        for (int i = 0; i < 40; i++)
                            lstTicketsVague.Add(0);
                    }

                    // From current number 6, VagueEssaim and VagueObsure tickets join. At current
                    // number 20 the pool holds 40 classic, 20 VagueEssaim, 5 VagueObsure, 20
                    // VagueBlinde and 20 VagueMur tickets, 105 in all, so VagueClassique has a 40
                    // in 105 chance.
                    if (actualWaveNumber >= 6)
                    {
                        for (int i = 0; i < 20; i++)
                            lstTicketsVague.Add(1);
                        for (int i = 0; i < 5; i++)
                            lstTicketsVague.Add(4);
                    }

                    if (actualWaveNumber >= 16)
                    {
                        for (int i = 0; i < 20; i++)
                            lstTicketsVague.Add(3);
                        for (int i = 0; i < 20; i++)
                            lstTicketsVague.Add(5);
                    }

                    // From 31, VagueChrono gets 5 tickets and VaguePique 10; VagueChrono is also
                    // given the current wave number.
                    if (actualWaveNumber >= 31)
                    {
                        for (int i = 0; i < 5; i++)
                            lstTicketsVague.Add(6);
                        for (int i = 0; i < 10; i++)
                            lstTicketsVague.Add(7);
                    }

                    // From 46, VagueLourd gets 25 tickets. Past 60 the classic tickets stop and
                    // 105 tickets of the other seven types remain; the pool is never empty because
                    // one of the two blocks always adds tickets.
                    if (actualWaveNumber >= 46)
                    {
                        for (int i = 0; i < 25; i++)
                            lstTicketsVague.Add(2);
                    }


                    // Next's upper bound is exclusive, so every index of the pool can be drawn.
                    int random = Helper.Random.Next(0, lstTicketsVague.Count);
                    switch (lstTicketsVague[random])
                    {
                        case 0:
                            Vague = new VagueClassique();
                            break;
                        case 1:
                            Vague = new VagueEssaim();
                            break;
                        case 2:
                            Vague = new VagueLourd();
                            break;
                        case 3:
                            Vague = new VagueBlinde();
                            break;
                        case 4:
                            Vague = new VagueObsure();
                            break;
                        case 5:
                            Vague = new VagueMur();
                            break;
                        case 6:
                            Vague = new VagueChrono(this.actualWaveNumber);
                            break;
                        case 7:
                            Vague = new VaguePique();
                            break;
                        default: break;
                    }
                    break;
            }
            
            // Vague is set by this point because every ticket value from 0 to 7 has its own case.
            Vague.generateEnnemies(content, this, wavePower);
            actualWavePower += wavePowerGainPerWave;
        }

        /// <summary>
        /// Each call steps the tint one unit per channel toward a target whose channels lie in
        /// 125..254, and draws a new target once the tint reaches it or is still white. Example:
        /// tint (200,130,140) with target (198,135,140) becomes (199,131,140). The fields are
        /// static, so all Level instances share the drift, and the channel writes change the static
        /// Color field itself.
        /// </summary>
        private static Color generateRandomColor()
        {
            if (MainRandomColor == Color.White || MainRandomColor == MainRandomColorObjectif)
                MainRandomColorObjectif = new Color(Helper.Random.Next(125, 255), Helper.Random.Next(125, 255), Helper.Random.Next(125, 255));

            if (MainRandomColor.R > MainRandomColorObjectif.R)
                MainRandomColor.R--;
            if (MainRandomColor.R < MainRandomColorObjectif.R)
                MainRandomColor.R++;

            if (MainRandomColor.G > MainRandomColorObjectif.G)
                MainRandomColor.G--;
            if (MainRandomColor.G < MainRandomColorObjectif.G)
                MainRandomColor.G++;


            if (MainRandomColor.B > MainRandomColorObjectif.B)
                MainRandomColor.B--;
            if (MainRandomColor.B < MainRandomColorObjectif.B)
                MainRandomColor.B++;

            return MainRandomColor;
        }

        /// <summary>
        /// Draws back to front: background, particles, fog, game objects, spawn markers, enemies,
        /// then the player. Palettes 2 and 3 tint the background with the drifting colour. The fog
        /// offset also advances here, so fog speed follows the draw rate.
        /// </summary>
        public void DrawAllVisual(SpriteBatch spritebatch)
        {


            // background
            if (Helper.palette == 2 || Helper.palette == 3)
                spritebatch.Draw(background, new Vector2(0, 0), generateRandomColor());
            else
                spritebatch.Draw(background, new Vector2(0, 0), Color.White);

            // particules
            this.particleEngine.Draw(spritebatch);

            // brouillard
            spritebatch.Draw(brouillard, new Vector2(0, 0), new Rectangle((int)xBrouillard, 0, Helper.GetWindowWidth(), Helper.GetWindowHeight()), Color.White);
            // Both fog passes use a window-sized source rectangle starting at xBrouillard; the
            // second pass is placed five window widths to the right.
            spritebatch.Draw(brouillard, new Vector2(0 + (Helper.GetWindowWidth() * 5), 0), new Rectangle((int)xBrouillard, 0, Helper.GetWindowWidth(), Helper.GetWindowHeight()), Color.White);

            // 0.17 pixel per draw; the offset returns to 0 after passing five window widths, e.g.
            // 6400 for a 1280-wide window, about 37650 draws.
            xBrouillard += 0.17f;
            if (xBrouillard > Helper.GetWindowWidth() * 5)
            {
                xBrouillard = 0;
            }

            // object
            this.lstGameObject.ForEach(x => x.Draw(spritebatch));

            if (this.Vague != null)
            {
                // Spawn markers are drawn only once the wave has a start time other than -1 and
                // their spawnDelay has passed since that time, in pause-adjusted ms.
                this.Vague.lstApparition.Where(x => x.spawnDelay < milliseconds - this.Vague.waveStartingTime && this.Vague.waveStartingTime != -1)
                                     .ToList()
                                     .ForEach(x => x.Draw(spritebatch));



                // ennemies
                this.Vague.lstDrawableEnnemy.ForEach(x => x.Draw(spritebatch));
            }


            // While dying, the player sprite is hidden and only its fading point light remains.
            if (currentState != LevelState.IsDying)
            {
                // player
                player.Draw(spritebatch);
            }
            
        }

        /// <summary>
        /// Draws the HUD and then dispatches on state. The start screen, the wave announcement and
        /// the results screen also advance the state from here, so those states move on only as
        /// frames are drawn.
        /// </summary>
        public void DrawInterface(SpriteBatch spritebatch)
        {
            // texte flottant
            lstFloatingText.ForEach(x => x.Draw(spritebatch));

            // competences
            int count = 1;

            // Skill icons stack down the left edge at y 50, 100, 150 and so on, in player.skills
            // order.
            foreach (Skill skill in player.skills)
            {
                skill.DrawSkill(content, new Rectangle(10, (50 * count), 42, 42), spritebatch, World.graphics);
                count++;
            }


            // Barre de vie
            healthBar.maximum = player.sante.santeMax;
            // The maximum is reread every frame so the bar follows any change to santeMax.
            healthBar.Draw(spritebatch);
            spritebatch.DrawString(font, player.sante.value.ToString(), new Vector2(70, 25), Helper.GetTextColor());

            // score
            string texteScore = Helper.getText("Level_Score") + this.score;
            // Right-aligned: the measured width is subtracted so the text ends 40 px from the
            // right edge. The multiplier below takes the score's height plus 30 as its y.
            spritebatch.DrawString(font, texteScore, new Vector2(Helper.GetWindowWidth() - font.MeasureString(texteScore).X - 40, 20), Helper.GetTextColor());

            // multiplicateur
            string texteMultiplicateur ="x"+ this.scoreMultiplier ;
            spritebatch.DrawString(font, texteMultiplicateur, new Vector2(Helper.GetWindowWidth() - font.MeasureString(texteMultiplicateur).X - 40, font.MeasureString(texteScore).Y + 30), Helper.GetTextColor());

            switch (this.currentState)
            {
                case LevelState.IsDisplayingModificator:
                case LevelState.IsChoosingModificator:
                    drawModificateurs(spritebatch);
                    break;
                // drawStartWaveText generates the wave and switches to IsPlaying in the same call,
                // so this branch runs for one frame per wave.
                case LevelState.IsDisplayingWave:
                    drawStartWaveText();
                    break;
                case LevelState.IsStarting:
                    drawStartingText(spritebatch);
                    break;
                default:
                    // Covers IsPlaying, IsFightingBoss, IsDying and Dead; Vague must be set for
                    // these.
                    this.Vague.Draw(spritebatch);
                    break;

            }
        }

    

    /// <summary>
    /// Frame-counted results screen. compteurDisplayingModificateur rises by one per draw: on frame
    /// 1 the heals apply, below 60 the perfect-wave banner shows, above 90 the choice heading,
    /// above 150 the slot line, above 210 the icons. At that point the counter resets and the state
    /// becomes IsChoosingModificator; every block's state test is then true, so all blocks draw on
    /// each frame and the counter goes from 0 to 1 and back.
    /// </summary>
    private void drawModificateurs(SpriteBatch spritebatch)
        {
            
            // Current numbers 14, 29, 44 and 59 come right before a boss wave. The music loses
            // 1/120 of the configured volume on each frame of this screen, reaching silence after
            // 120 frames from full volume.
            if (actualWaveNumber == 14 || actualWaveNumber == 29 || actualWaveNumber == 44 || actualWaveNumber == 59)
                {
                    MediaPlayer.Volume -= (Helper.OptVolumeMusique / 100.0f) / 120;
                }

                compteurDisplayingModificateur++;

                // The counter is back at 1 on every frame of the choice state, so the state test
                // inside limits the heal to the first frame of the results screen.
                if (compteurDisplayingModificateur == 1)
                {
                
                    // Regeneration heals santeMax times the summed modificationValue of all
                    // Regeneration entries over 100, passed to SubitDegat as a negative amount.
                    // Example: santeMax 150 and values 10 and 5 give -(int)(150 * 0.15) = -22.
                    if (player.modificateurs.Where(x => x.nameCode == "Regeneration" && x.nbFoisEquipe != 0).Count() != 0 && this.currentState == LevelState.IsDisplayingModificator)
                        player.SubitDegat(-(int)(player.sante.santeMax * ((float)player.modificateurs.Where(x => x.nameCode == "Regeneration").Sum(y => y.modificationValue) / 100)));
                }


                if (compteurDisplayingModificateur == 1)
                {
                    if (this.Vague != null && this.Vague.pasDegat == true && this.currentState == LevelState.IsDisplayingModificator)
                    {
                        // santeMax / 100 is integer division done before the multiply, so santeMax
                        // 250 and a NickelChrome value of 10 give -(10 * 2) = -20. First requires
                        // a NickelChrome entry in player.modificateurs.
                        player.SubitDegat(-(int)((float)player.modificateurs.First(x => x.nameCode == "NickelChrome").modificationValue * (player.sante.santeMax / 100)));
                        PasDegat++;

                        PasDegatConsecutif++;

                        // Boss waves are recognised by class name; the boss number selects which
                        // perfect flag is set.
                        String vagueName = this.Vague.GetType().Name.ToString();
                    if (vagueName.Equals("VagueBoss"))
                    {
                        BossParfait++;

                        switch (((VagueBoss)this.Vague).bossNumber)
                        {
                            case 1:
                                this.boss1Parfait = true;
                                break;
                            case 2:
                                this.boss2Parfait = true;
                                break;
                            case 3:
                                this.boss3Parfait = true;
                                break;
                            case 4:
                                this.boss4Parfait = true;
                                break;
                        }
                    }
                    }

                }



                // Shown for the first 59 frames and only in the results state, so it never appears
                // on the choice screen.
                if (compteurDisplayingModificateur < 60 && this.Vague != null && this.Vague.pasDegat == true && this.currentState == LevelState.IsDisplayingModificator)
                {
                    string text = Helper.getText("Level_vagueParfaite");
                    SpriteFont font = Helper.spritefonts["Font/5x5_square_medium"];

                    // Centred horizontally and 40 px above the vertical centre, the same spot as
                    // the heading below; the frame thresholds keep the two from showing together.
                    Vector2 pos = new Vector2(Helper.GetWindowWidth() / 2 - font.MeasureString(text).X / 2, Helper.GetWindowHeight() / 2 - font.MeasureString(text).Y / 2 - 40);
                    spritebatch.DrawString(font, text, pos, Helper.GetTextColor());
                }

                if (compteurDisplayingModificateur > 90 || currentState == LevelState.IsChoosingModificator)
                {
                    string text = Helper.getText("Level_choixModif");
                    SpriteFont font = Helper.spritefonts["Font/5x5_square_medium"];

                    Vector2 pos = new Vector2(Helper.GetWindowWidth() / 2 - font.MeasureString(text).X / 2, Helper.GetWindowHeight() / 2 - font.MeasureString(text).Y / 2 - 40);
                    spritebatch.DrawString(font, text, pos, Helper.GetTextColor());
                }

                if (compteurDisplayingModificateur > 150 || currentState == LevelState.IsChoosingModificator)
                {
                    string text = "";



                    // updateModificateur advanced skillNumber when it built the offered list, so
                    // here it is one ahead of the list's source: 0 means the passive list, 1 means
                    // skill 0 (left button), 2 means skill 1 (right button).
                    if (skillNumber == 0)
                        text = Helper.getText("Level_choixPassif");
                    if (skillNumber == 1)
                        text = Helper.getText("Level_choixCompetenceGauche");
                    if (skillNumber == 2)
                        text = Helper.getText("Level_choixCompetenceDroit");


                    // No local font is declared in this block, so the small field font is used,
                    // placed 20 px above centre, just under the heading.
                    Vector2 pos = new Vector2(Helper.GetWindowWidth() / 2 - font.MeasureString(text).X / 2, Helper.GetWindowHeight() / 2 - font.MeasureString(text).Y / 2 - 20);
                    spritebatch.DrawString(font, text, pos, Helper.GetTextColor());
                }

                if (compteurDisplayingModificateur > 210 || currentState == LevelState.IsChoosingModificator)
                {
                    // Offered icons start at half the window width minus count*62/2 and step 60
                    // px, moving 60 px down to x 20 when x reaches the window width.
                    // updateModificateur repeats this layout for hit testing. Example with a 1280
                    // window and 4 icons: x = 640 - 124 = 516, then 576, 636, 696.
                    int x = Helper.GetWindowWidth() / 2 - ((lstModificateur.Count * 62) / 2);
                    int y = Helper.GetWindowHeight() / 2;


                    foreach (SkillModificateur modificateur in lstModificateur)
                    {
                        modificateur.DrawModificateur(content, new Rectangle(x, y, 42, 42), spritebatch, World.graphics, player);
                        x += 60;
                        if (x >= Helper.GetWindowWidth())
                        {
                            y += 60;
                            x = 20;
                        }
                    }
                    // Descriptions are drawn in a second pass so they appear above every icon.
                    foreach (SkillModificateur modificateur in lstModificateur)
                    {
                        if (modificateur.mouseOver)
                        {
                            modificateur.DrawModificateurDescription(Mouse.GetState().Position, spritebatch, World.graphics, player);
                        }
                    }

                    List<SkillModificateur> lstModificateursEquipes;
                    // skillNumber 0 maps to the passive list, otherwise to skill skillNumber - 1,
                    // the same source the offered list came from.
                    if (skillNumber - 1 == -1)
                        lstModificateursEquipes = player.modificateurs.Where(jj => jj.nbFoisEquipe != 0).ToList();
                    else
                        lstModificateursEquipes = player.skills[skillNumber - 1].modificateurs.Where(jj => jj.nbFoisEquipe != 0).ToList();

                    if (lstModificateursEquipes.Count != 0)
                    {
                        spritebatch.DrawString(this.font, Helper.getText("Level_ModificateursActuel"), new Vector2(80, 550), Helper.GetTextColor());
                    }
            

                    // Equipped icons go in rows from (100, 570), 50 px apart, moving 70 px down
                    // when x reaches the window width minus 50; updateModificateur uses the same
                    // layout for hover.
                    x = 100;
                    y = 570;

                    foreach (SkillModificateur modificateur in lstModificateursEquipes)
                    {
                        modificateur.DrawModificateur(content, new Rectangle(x, y, 42, 42), spritebatch, World.graphics, player);
                        x += 50;
                        if (x >= Helper.GetWindowWidth() - 50)
                        {
                            y += 70;
                            x = 100;
                        }
                    }

                    foreach (SkillModificateur modificateur in lstModificateursEquipes)
                    {
                        if (modificateur.mouseOver)
                        {
                            modificateur.DrawModificateurDescription(Mouse.GetState().Position, spritebatch, World.graphics, player);
                        }
                    }


                    compteurDisplayingModificateur = 0;
                    currentState = LevelState.IsChoosingModificator;
                }
            }

            /// <summary>
            /// compteurDisplayingModificateur and compteurStarting count draws of their screens;
            /// compteurDying counts updates with health at zero.
            /// </summary>
            private int compteurDisplayingModificateur = 0;
            private int compteurStarting = 0;
            private int compteurDying = 0;
            /// <summary>
            /// After 300 draws the state moves on to IsDisplayingWave. The prompts are drawn at
            /// half scale, and each mouse icon is drawn twice: a base in the text colour and an
            /// overlay tinted with the player colour.
            /// </summary>
            private void drawStartingText(SpriteBatch spritebatch)
            {
                compteurStarting++;
                if (compteurStarting > 300)
                    currentState = LevelState.IsDisplayingWave;

                string text = Helper.getText("Level_Vainquez");
                SpriteFont font = Helper.spritefonts["Font/5x5_square_medium"];

                Vector2 pos = new Vector2(Helper.GetWindowWidth() / 2 - font.MeasureString(text).X / 2, 150);
                spritebatch.DrawString(font, text, pos, Helper.GetTextColor());

                Vector2 leftpos = new Vector2(125, 460);
                Vector2 lefttexturepos = new Vector2(175, 300);

                spritebatch.DrawString(font, Helper.getText("Level_Competence1"), leftpos, Helper.GetTextColor(), 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                spritebatch.Draw(Helper.textures["leftClick"], lefttexturepos, null, Helper.GetTextColor(), 0f, Vector2.Zero, new Vector2(0.5f), SpriteEffects.None, 0f);
                spritebatch.Draw(Helper.textures["leftClickColor"], lefttexturepos, null, this.player.Color, 0f, Vector2.Zero, new Vector2(0.5f), SpriteEffects.None, 0f);

                Vector2 mvtpos = new Vector2(540, 460);
                spritebatch.DrawString(font, Helper.getText("Level_Mouvements"), mvtpos, Helper.GetTextColor(), 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                spritebatch.DrawString(font, Helper.getText("Level_Z"), new Vector2(625, 350), this.player.Color);
                spritebatch.DrawString(font, Helper.getText("Level_QSD"), new Vector2(585, 400), this.player.Color);

                Vector2 rightpos = new Vector2(875, 460);
                Vector2 righttexturepos = new Vector2(925, 300);

                spritebatch.DrawString(font, Helper.getText("Level_Competence2"), rightpos, Helper.GetTextColor(), 0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0f);
                spritebatch.Draw(Helper.textures["rightClick"], righttexturepos, null, Helper.GetTextColor(), 0f, Vector2.Zero, new Vector2(0.5f), SpriteEffects.None, 0f);
                spritebatch.Draw(Helper.textures["rightClickColor"], righttexturepos, null, this.player.Color, 0f, Vector2.Zero, new Vector2(0.5f), SpriteEffects.None, 0f);
            }
            /// <summary>
            /// Generates the next wave with the current power, then queues its number, its name in
            /// the wave colour and, past wave 60, the difficulty as three-second floating texts
            /// before switching to IsPlaying. The texts are built after generation, so they show
            /// the new wave's number.
            /// </summary>
            private void drawStartWaveText()
            {
                generateNewWave(actualWavePower);

                string waveText = Helper.getText("Level_Vague") + actualWaveNumber;
                FloatingText texteNumeroVague = new FloatingText(this, waveText, false, 3);
                SpriteFont waveFont = Helper.spritefonts["Font/5x5_square_big"];
                texteNumeroVague.Position = new Vector2(Helper.GetWindowWidth() / 2 - waveFont.MeasureString(waveText).X / 4, Helper.GetWindowHeight() / 2 - waveFont.MeasureString(waveText).Y / 2);
                texteNumeroVague.font = waveFont;
                lstFloatingText.Add(texteNumeroVague);

                string vague = this.Vague.GetName();
                FloatingText texteNomVague = new FloatingText(this, vague, false, 3);
                texteNomVague.Color = this.Vague.GetColor();
                SpriteFont vagueFont = Helper.spritefonts["Font/5x5_square_big"];
                texteNomVague.Position = new Vector2(Helper.GetWindowWidth() / 2 - vagueFont.MeasureString(vague).X / 4, Helper.GetWindowHeight() / 2 - vagueFont.MeasureString(vague).Y / 2 + 120);
                texteNomVague.font = vagueFont;
                lstFloatingText.Add(texteNomVague);

                //Difficulty

                if (actualWaveNumber > 60) {
                    // The format 0.# keeps one decimal and drops a zero one, so 2.0 shows as 2 and
                    // 2.1 as 2.1. The line is placed from the name's measurements with a 150
                    // offset, 30 px below the name's 120, and drawn in the medium font.
                    string difficulty = Helper.getText("Level_Difficulte") + difficultyModificator.ToString("0.#");
                    FloatingText texteDifficulte = new FloatingText(this, difficulty, false, 3);
                    texteDifficulte.Color = this.Vague.GetColor();
                    SpriteFont difficultyFont = Helper.spritefonts["Font/5x5_square_medium"];
                    texteDifficulte.Position = new Vector2(Helper.GetWindowWidth() / 2 - vagueFont.MeasureString(vague).X / 4, Helper.GetWindowHeight() / 2 - vagueFont.MeasureString(vague).Y / 2 + 150);
                    texteDifficulte.font = difficultyFont;
                    lstFloatingText.Add(texteDifficulte);
                }

                currentState = LevelState.IsPlaying;
            }

        /// <summary>
        /// The order matters: the quadtree is cleared and refilled within this call, with game
        /// objects inserted before the player collision check and enemies inserted later inside
        /// updateEnnemies. The player check therefore meets only game objects, while enemy bodies
        /// touching the player are handled in updateEnnemies.
        /// </summary>
        public void UpdateAll(GameTime gameTime)
        {
            // Recorded on the first update only; zero means not yet set.
            if (start_time == 0)
                start_time = gameTime.TotalGameTime.TotalMilliseconds;


            milliseconds = gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
            framesSincesLastMenuChanged++;

            #region Updating Penumbra
            updatePenumbra();
            #endregion

            // Player 
            if (player.sante.value <= 0)
            {
                // end_time marks the first update at zero health; health is then clamped to 0.
                if (end_time == 0)
                {
                    end_time = gameTime.TotalGameTime.TotalMilliseconds;
                }
                player.sante.value = 0;
                compteurDying++;
                
                // On the first dying update the point light's scale is widened to 1200; after that
                // it loses 0.01 intensity per update until decrementLightFast removes it.
                if (currentState != LevelState.IsDying)
                    player.PointLight.Scale = new Vector2(1200);
                decrementLightFast(player.PointLight, 0.01f);
                currentState = LevelState.IsDying;
                
                // The assignment above sets IsDying on every update, and this check sets Dead
                // again once compteurDying passes 260, so Dead holds from the 261st update at zero
                // health.
                if (compteurDying > 260)
                {
                    currentState = LevelState.Dead;
                }
                
            }
            else
            {
                // Input, movement and shooting happen only while health is positive.
                updatePlayer(gameTime);
            }

            // Rebuilt from the wave below on every update; it stays empty while Vague is null.
            lstEnnemies.Clear();

            switch (currentState)
            {
                // The results screen discards any spawn markers left over.
                case LevelState.IsDisplayingModificator:
                    Vague.lstApparition.Clear();
                    break;
                case LevelState.IsPlaying:
                case LevelState.IsFightingBoss:
                    // Wave 0 never counts as finished, so no choice screen opens before the first
                    // real wave. A wave cleared while dying leaves the level dying.
                    if (this.Vague.toBeDeleted && actualWaveNumber > 0)
                        currentState = LevelState.IsDisplayingModificator;
                    break;
            }


            if (Vague != null)
            {
                Vague.Update(this, gameTime);

                // Receives the pause-adjusted time on every update.
                Vague.setStartingTime(gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame);

                lstEnnemies = Vague.getEnnemies(gameTime);
            }

            healthBar.value = player.sante.value;
            healthBar.fillColor = player.Color;
            healthBar.UpdateRectangles();

            // The player goes in first; a dying player is left out, so nothing is tested against
            // it.
            tree.clear();
            if (currentState != LevelState.IsDying)
                tree.insert(player, false);

            updateApparitions(gameTime);
            updateGameObject(gameTime);
            if (currentState != LevelState.IsDying)
                updateCollisionsJoueur(gameTime);
            updateEnnemies(gameTime);
            updateTexteFlottant(gameTime);
            // Besides the choice screen, this merges the update's queued objects into
            // lstGameObject after updateGameObject has run, so new objects get their first frame
            // update on the next update.
            updateModificateur();

            this.particleEngine.Update();
                
            // Removal waits until all updates above have run, so no list is changed while it is
            // being iterated; flagged game objects were already disposed in updateGameObject.
            lstGameObject.RemoveAll(x => x.toBeDeleted == true);
            lstFloatingText.RemoveAll(x => x.toBeDeleted == true);
            if (Vague != null )
            {   

                Vague.lstEnnemy.RemoveAll(x => x.toBeDeleted == true);
                Vague.lstApparition.RemoveAll(x => x.toBeDeleted == true);
            }
                
        }

        /// <summary>
        /// Advances spawn-marker animation; UpdateAll removes markers once they are flagged.
        /// </summary>
        private void updateApparitions(GameTime gameTime)
        {
            if (Vague != null)
            {
                foreach (Apparition apparition in Vague.lstApparition)
                {
                    apparition.UpdateFrame(gameTime);
                }
            }
        }

        /// <summary>
        /// Rebuilds the light and hull lists from scratch each update: the caches and lists are
        /// cleared, the player's four spot lights are added unless dying, the point light always,
        /// then every entry of lightTemp. Enemy hulls are added afterwards in updateEnnemies.
        /// </summary>
        private void updatePenumbra()
        {
            // Correction du bug d'affiche rouge
            if (compteur == 6)
            {
                // Every sixth update the component is flagged for reset and lightTemp is replaced,
                // so each enemy death light lasts until its fade ends or this reset comes,
                // whichever is first.
                penumbra.ToBeReseted = true;
                lightTemp.Clear();
                lightTemp = null;
                lightTemp = new List<Light>();

                compteur = 0;
            }
            compteur++;
   
            penumbra._engine.ShadowRenderer.ClearDico();
            penumbra._engine.ResetMemory();
            penumbra.Lights.Clear();
            penumbra.Hulls.Clear();

            penumbra.Hulls.Add(
            new Hull(new[] { new Vector2(0, 0) }));

            if (currentState != LevelState.IsDying)
            {
                penumbra.Lights.Add(player.SpotLight);
                penumbra.Lights.Add(player.SpotLight2);
                penumbra.Lights.Add(player.SpotLight3);
                penumbra.Lights.Add(player.SpotLight4);
            }
            

            // Kept while dying because the death sequence fades this light.
            penumbra.Lights.Add(player.PointLight);

            foreach (var element in lightTemp)
            {
                penumbra.Lights.Add(element);
            }
        }

        /// <summary>
        /// Reads mouse and keyboard directly: the player faces the cursor, and each button fires
        /// its skill slot (left 0, right 1) when canShootSkill allows, except during both modifier
        /// states. New objects are queued in lstGameObjectToBeAdded rather than added to
        /// lstGameObject.
        /// </summary>
        private void updatePlayer(GameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            Vector2 mousePos = new Vector2(mouseState.X, mouseState.Y);

            player.Move(Keyboard.GetState(), gameTime);
            player.Angle = Helper.Vector2ToRadian(mousePos - player.Position);


            player.UpdateFrame(gameTime);

            if (currentState != LevelState.IsChoosingModificator && currentState != LevelState.IsDisplayingModificator)
            {
                if (mouseState.LeftButton == ButtonState.Pressed && player.canShootSkill(gameTime, 0))
                {
                    this.lstGameObjectToBeAdded.AddRange(player.ShootSkill(this, content, 0, gameTime));
                }
            }

            if (currentState != LevelState.IsChoosingModificator && currentState != LevelState.IsDisplayingModificator)
            {
                if (mouseState.RightButton == ButtonState.Pressed && player.canShootSkill(gameTime, 1))
                {
                    this.lstGameObjectToBeAdded.AddRange(player.ShootSkill(this, content, 1, gameTime));
                }
            }
        }

        /// <summary>
        /// Three jobs: refill the offered list when it is empty, handle hover and click on the
        /// choice screen, and flush queued game objects along with their shot sounds.
        /// </summary>
        private void updateModificateur()
        {
            MouseState mouseState = Mouse.GetState();
            if (lstModificateur.Count == 0)
            {
                // Three choices plus the summed modificationValue of every Choix entry in the
                // passive list; a sum of 1 gives 4.
                int nbModif = 3 + player.modificateurs.Where(xx => xx.nameCode == "Choix").Sum(yy => yy.modificationValue);

                // skillNumber cycles 0, 1, 2: 0 and 1 draw from skills[0] and skills[1], and 2
                // from the passive list. Indices are shuffled by ordering on random keys and the
                // first ones are taken, so no modifier is offered twice in one list.
                if (skillNumber == 2)
                {
                    // --- Ajoute les modificateurs liés aux Passifs ---
                    List<int> modificateurRandom = Enumerable.Range(0, player.modificateurs.Where(z => z.canEquip).ToList().Count).OrderBy(u => Helper.Random.Next()).Take(Math.Min(player.modificateurs.Where(z => z.canEquip).ToList().Count, nbModif)).ToList();

                    // Passives offer min(equippable count, nbModif) entries, e.g. 2 when only two
                    // can still be equipped.
                    for (int i = 0; i < modificateurRandom.Count; i++)
                    {
                        lstModificateur.Add(player.modificateurs.Where(z => z.canEquip).ToList()[modificateurRandom[i]]);
                    }
                }
                else if (player.skills[skillNumber].modificateurs.Where(z => z.canEquip).ToList().Count >= nbModif)
                {
                    // --- Ajoute les modificateurs liés aux skills ---
                    List<int> modificateurRandom = Enumerable.Range(0, player.skills[skillNumber].modificateurs.Where(z => z.canEquip).ToList().Count).OrderBy(u => Helper.Random.Next()).Take(Math.Max(player.skills[skillNumber].modificateurs.Where(z => z.canEquip).ToList().Count, nbModif)).ToList();

                    // Skill modifiers are offered only when at least nbModif can still be
                    // equipped; the Take bound is then the full count, and this loop reads the
                    // first nbModif shuffled indices. With fewer equippable, the list holds only
                    // the healing choice added next.
                    for (int i = 0; i < nbModif; i++)
                    {
                        lstModificateur.Add(player.skills[skillNumber].modificateurs.Where(z => z.canEquip).ToList()[modificateurRandom[i]]);
                    }
                }

                // --- Ajoute les modificateurs de regen de vie ---
                lstModificateur.Add(new SkillModificateurSante(content, this, "Icones/Soin", 1, "Soin", 50, "SkillPassif_SoinTitre", "SkillPassif_Soin"));
                
                // The Soin healing choice is appended to every list. skillNumber then advances and
                // wraps at 3, so it points one slot ahead while this list is on screen, which
                // drawModificateurs expects.
                skillNumber++;
                if (skillNumber == 3)
                    skillNumber = 0;
            }
            // This hit test must mirror the icon layout in drawModificateurs; a change to one
            // needs the same change in the other.
            if (currentState == LevelState.IsChoosingModificator)
            {


                int x = Helper.GetWindowWidth() / 2 - ((lstModificateur.Count * 62) / 2);
                int y = Helper.GetWindowHeight() / 2;


                foreach (SkillModificateur modificateur in lstModificateur)
                {
                    if (mouseState.Position.X > x && mouseState.Position.X < x + 42 && mouseState.Position.Y > y && mouseState.Position.Y < y + 42)
                    {
                        modificateur.mouseOver = true;
                        // A click is a release after a press: Released now and Pressed in
                        // oldMouseState. Choosing an item that can't be equipped still ends the
                        // screen.
                        if (mouseState.LeftButton == ButtonState.Released && oldMouseState.LeftButton == ButtonState.Pressed)
                        {
                            if (modificateur.canEquip)
                                modificateur.Equip();
                            // Ends the choice: the next draw builds the next wave, FreeMemory
                            // drops per-wave lists, player.finDeVague runs, and clearing
                            // lstModificateur makes the next update build the list for the next
                            // slot. break is needed because the list was just cleared inside its
                            // own foreach.
                            currentState = LevelState.IsDisplayingWave;
                            FreeMemory();
                            player.finDeVague();
                            lstModificateur.Clear();
                            break;
                        }

                    }
                    else
                        modificateur.mouseOver = false;

                    x += 60;
                    if (x >= Helper.GetWindowWidth())
                    {
                        y += 60;
                        x = 20;
                    }
                }

                List<SkillModificateur> lstModificateursEquipes;
                if (skillNumber - 1 == -1)
                    lstModificateursEquipes = player.modificateurs.Where(jj => jj.nbFoisEquipe != 0).ToList();
                else
                    lstModificateursEquipes = player.skills[skillNumber - 1].modificateurs.Where(jj => jj.nbFoisEquipe != 0).ToList();

                x = 100;
                y = 570;

                foreach (SkillModificateur modificateur in lstModificateursEquipes)
                {
                    // Hover is cleared only for items not also in the offered list, so an item
                    // shown in both keeps the hover set by the first loop.
                    if (mouseState.Position.X > x && mouseState.Position.X < x + 42 && mouseState.Position.Y > y && mouseState.Position.Y < y + 42)
                    {
                        modificateur.mouseOver = true;
                    }
                    else if (!lstModificateur.Contains(modificateur))
                        modificateur.mouseOver = false;

                    x += 50;
                    if (x >= Helper.GetWindowWidth() - 50)
                    {
                        y += 70;
                        x = 100;
                    }

                }

                oldMouseState = mouseState;
            }

            //FONCTIONNE POUR NE JOUER QU'UN SEUL SON QUAND PLUSIEURS CLICS
            List<SoundEffect> effectPlayed = new List<SoundEffect>();
            // Each distinct shot sound plays once per update, however many queued objects share
            // it.
            foreach (GameObject gameObject in this.lstGameObjectToBeAdded)
            {
                if (!effectPlayed.Contains(gameObject.soundShoot))
                {
                    Helper.PlaySoundEffect(gameObject.soundShoot, true);
                    effectPlayed.Add(gameObject.soundShoot);
                }
            }


            // Queued objects join the main list here, and the queue is emptied and trimmed.
            this.lstGameObject.AddRange(this.lstGameObjectToBeAdded);
            this.lstGameObjectToBeAdded.Clear();
            this.lstGameObjectToBeAdded.TrimExcess();

        }

        /// <summary>
        /// Updates each game object and inserts it into the quadtree; flagged objects are disposed
        /// here but removed from the list later in UpdateAll.
        /// </summary>
        private void updateGameObject(GameTime gameTime)
        {
            // Mise à jour des frames de l'objet
            for (int i = 0; i < this.lstGameObject.Count(); i++)
            {
                GameObject gameObject = this.lstGameObject[i];

                gameObject.UpdateFrame(gameTime);

                tree.insert(gameObject, true);

                if (gameObject.toBeDeleted)
                {
                    gameObject.Dispose();
                }
            }
        }

        /// <summary>
        /// Each enemy in turn is updated, inserted into the quadtree, then tested against what the
        /// tree returns. At that point the tree holds the player, this update's game objects and
        /// the enemies handled so far.
        /// </summary>
        private void updateEnnemies(GameTime gameTime)
        {
            List<Movable> returnedList = new List<Movable>();
            for (int i = 0; i < this.lstEnnemies.Count(); i++)
            {
                Ennemy ennemy = this.lstEnnemies[i];
                ennemy.UpdateFrame(gameTime);

                tree.insert(ennemy, false);

                ennemy.IsColliding = false;



                // Collision GameObject/Character
                returnedList.Clear();
                returnedList = tree.retrieve(ennemy);
                for (int j = 0; j < returnedList.Count(); j++)
                {

                    if (returnedList[j] is Ennemy)
                    {
                        Movable returnedEnnemy = returnedList[j];
                        // The uniqueID test keeps one direction per enemy pair; the first
                        // overlapping enemy ends this enemy's scan by pushing j to the end.
                        if (ennemy != returnedEnnemy)
                            if (ennemy.uniqueID > returnedEnnemy.uniqueID)
                                if (Helper.Intersect(ennemy, (Character)returnedEnnemy) == true)
                                    j = returnedList.Count();
                    }
                    else if (returnedList[j] is Player)
                    {
                        // Player contact is passed to Helper.Intersect in both argument orders.
                        Helper.Intersect(ennemy, player);
                        Helper.Intersect(player, ennemy);
                    }
                    else
                    {
                        GameObject gameobject = (GameObject)returnedList[j];
                        // Objects not flagged isEnnemy are tested against any enemy; objects
                        // flagged isEnnemy are tested only against Mur enemies.
                        if (gameobject.isEnnemy == false)
                        {
                            Helper.Intersect(gameobject, ennemy);
                        }
                        else if (ennemy.GetType() == typeof(Mur))
                        {
                            Helper.Intersect(gameobject, ennemy);
                        }

                    }
                }


                // Each enemy's hull is added after updatePenumbra cleared the hulls for this
                // update.
                penumbra.Hulls.Add(ennemy.hull);

                // A destroyed enemy loses its light and hull and leaves a white, shadowless point
                // light with scale 400 and intensity 0.8, tracked in lightTemp. At 0.07 per update
                // it stays positive for 11 decrements, drops to about -0.04 on the 12th and is
                // removed on the next call.
                if (ennemy.toBeDeleted == true)
                {
                    penumbra.Lights.Remove(ennemy.light);
                    penumbra.Hulls.Remove(ennemy.hull);

                    Light light = new PointLight();
                    light.CastsShadows = false;
                    light.Scale = new Vector2(400);
                    light.ShadowType = ShadowType.Illuminated;
                    light.Color = Color.White;
                    light.Position = ennemy.Position;
                    light.Intensity = 0.8f;
                    penumbra.Lights.Add(light);
                    lightTemp.Add(light);


                    ennemy.Dispose();
                }
            }

            // Fades every tracked death light once per update.
            for (int i = 0; i < lightTemp.Count; i++)
            {
                Light light = lightTemp[i];
                decrementLightFast(light);
            }

        }

        /// <summary>
        /// Only game objects flagged isEnnemy are tested against the player and each sub-player;
        /// Distinct drops repeated entries from the tree's result.
        /// </summary>
        private void updateCollisionsJoueur(GameTime gameTime)

        {
            // Collision Ennemy/Player
            List<Movable> returnedList = new List<Movable>();


            // Collision ennemy/mainplayer
            returnedList = tree.retrieve(player);
            returnedList = returnedList.Distinct().ToList();
            for (int j = 0; j < returnedList.Count(); j++)
            {
                if (returnedList[j] is GameObject)
                {
                    GameObject obj = (GameObject)returnedList[j];
                    if (obj.isEnnemy == true)
                        Helper.Intersect(obj,player);
                }
            }


            // Collision ennemy/minplayers
            foreach (SubPlayer subPlayer in player.subPlayer)
            {

                returnedList = tree.retrieve(subPlayer);
                returnedList = returnedList.Distinct().ToList();
                for (int j = 0; j < returnedList.Count(); j++)
                {
                    if (returnedList[j] is GameObject)
                    {
                        GameObject obj = (GameObject)returnedList[j];
                        if (obj.isEnnemy == true)
                            Helper.Intersect(obj, subPlayer);
                    }
                }
            }
        }

        private void updateTexteFlottant(GameTime gameTime)
        {
            foreach (FloatingText floatingText in lstFloatingText)
            {
                floatingText.UpdateFrame(gameTime);
            }
        }

        /// <summary>
        /// Lowers the intensity by the step while it is positive; at zero or below, the light is
        /// removed from both penumbra and lightTemp. Death lights use the default 0.07 and the
        /// dying player's light uses 0.01.
        /// </summary>
        public void decrementLightFast(Light l, float intensityToDecrement = 0.07f)
        {
            if (l.Intensity > 0)
                l.Intensity -= intensityToDecrement;
            else
            {
                penumbra.Lights.Remove(l);
                lightTemp.Remove(l);
            }
        }

        public void AddFloatingText(FloatingText text)
        {
            lstFloatingText.Add(text);
        }

        /// <summary>
        /// Writes width*height colours from index 0 into the background texture; the array needs at
        /// least that many entries.
        /// </summary>
        public void SetColorOnBackground(Color[] colors)
        {
            background.SetData<Color>(colors, 0, Helper.GetWindowWidth() * Helper.GetWindowHeight());
        }

        /// <summary>
        /// Called once a modifier is chosen: flags the lighting for reset and swaps the floating
        /// texts, queued objects, enemies, death lights and both particle lists for new empty ones.
        /// lstGameObject itself is only trimmed.
        /// </summary>
        public void FreeMemory()
        {
            penumbra.ToBeReseted = true;
            
            this.lstGameObject.TrimExcess();

            this.lstFloatingText.Clear();
            this.lstFloatingText = null;
            this.lstFloatingText = new List<FloatingText>();

            this.lstGameObjectToBeAdded.Clear();
            this.lstGameObjectToBeAdded = null;
            this.lstGameObjectToBeAdded = new List<GameObject>();

            this.lstEnnemies.Clear();
            this.lstEnnemies = null;
            this.lstEnnemies = new List<Ennemy>();

            lightTemp.Clear();
            lightTemp = null;
            lightTemp = new List<Light>();

            this.particleEngine.particles.Clear();
            this.particleEngine.particles = null;
            this.particleEngine.particles = new List<Particle>();

            this.particleEngine.stoppedParticles.Clear();
            this.particleEngine.stoppedParticles = null;
            this.particleEngine.stoppedParticles = new List<Particle>();

            
        }

        /// <summary>
        /// Disposes the player and the health bar, sets both to null, then forces a garbage
        /// collection.
        /// </summary>
        public void Dispose()
        {
            this.player.Dispose();
            this.player = null;

            this.healthBar.Dispose();
            this.healthBar = null;

            GC.Collect();
        }
    }
}
