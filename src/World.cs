/*
 * Runs the game's top-level screen flow: a main menu with options, achievements and credits
 * sub-screens, an optional login form, a play session held in a Level, an in-game pause menu and
 * an end-of-level screen. UpdateAll, DrawAllVisual and DrawInterface branch on the same state in
 * the same order: end screen first, then a running level, then the menu, whose sub-screen is
 * picked from the IsOption, IsAchievement and IsCredit flags and the open form. loadButtons builds
 * every button list, and each update method acts on a click by the button's position in its list,
 * so the order of the Add calls is part of the contract. Setting changes go through Helper's
 * static fields and Helper.Save, and a button rebuild is requested with boutonsARecharger and
 * carried out at the start of the next UpdateAll.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PjtJeu.Classe.Menus;
using Penumbra;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace PjtJeu.Classe
{
    public class World
    {
        public Game game;
        public Level level;
        /// <summary>
        /// Set only when the running level reaches the Dead state. While it is non-null it takes
        /// over updating and interface drawing until Enter is pressed.
        /// </summary>
        EndLevelScreen endLevelScreen;
        /// <summary>
        /// updateMenuButton switches on the index of the clicked item in this list (0 to 8), so
        /// inserting or reordering buttons here shifts which action each button triggers.
        /// </summary>
        List<Button> MenuButtons = new List<Button>();
        List<Button> MenuButtonsOptions = new List<Button>();
        List<Button> MenuButtonsPause = new List<Button>();
        List<Button> MenuButtonAchievement = new List<Button>();
        /// <summary>
        /// Seventeen entries. updateMenuButtonCredits opens a link for some indices and treats
        /// index 16 as the return button.
        /// </summary>
        List<Button> MenuButtonCredits = new List<Button>();
        ContentManager content;
        SpriteFont font;
        /// <summary>
        /// Static, so every World shares one device manager and each constructor call overwrites
        /// it. The options screen toggles full screen through it.
        /// </summary>
        public static GraphicsDeviceManager graphics;
        public Texture2D background;
        public Player player;
        /// <summary>
        /// IsPaused applies only while a level runs. IsOption is checked before IsAchievement and
        /// IsCredit in both update and draw, so it wins if several flags are set.
        /// </summary>
        public bool IsOption, IsPaused, IsAchievement, IsCredit;
        PenumbraComponent penumbra;
        /// <summary>
        /// Static running total, in milliseconds, of elapsed game time across every frame spent in
        /// the pause menu.
        /// </summary>
        public static double totalPausedGame;
        /// <summary>
        /// Deferred rebuild request. Rebuilding from inside a button loop would Clear the list
        /// being enumerated, which makes the foreach throw InvalidOperationException, so the flag
        /// is consumed at the top of the next UpdateAll instead.
        /// </summary>
        bool boutonsARecharger;
        /// <summary>
        /// Menu lights are created lazily in DrawAllVisual and set back to null when a game starts,
        /// which makes them be rebuilt on the next menu frame.
        /// </summary>
        TexturedLight logoLight;
        PointLight mouseLight;
        /// <summary>
        /// Direction flag for the logo and mouse light pulsing in DrawAllVisual.
        /// </summary>
        bool increasing;
        /// <summary>
        /// Keyboard state from the previous level frame. Escape reacts only on the frame it goes
        /// down (down now, up before), so holding the key does not toggle pause every frame.
        /// </summary>
        KeyboardState kbOld;
        /// <summary>
        /// Login form shown over the main menu. While it is non-null, the main menu buttons are not
        /// updated.
        /// </summary>
        public Form1 form1;


        public World(Game game, ContentManager _content, GraphicsDeviceManager _graphics, PenumbraComponent penumbra)
        {
            this.penumbra = penumbra;
            this.game = game;
            graphics = _graphics;
            content = _content;
            // Achievements and saved data are loaded before any palette-dependent asset is chosen,
            // because the background key below is built from Helper.palette.
            Helper.initAchevement(content);
            Helper.loadSave();
            font = Helper.spritefonts["Font/5x5_square_big"];
            // The key is built from the palette's sprite index, e.g. sprite index 1 gives
            // "Backgrounds/Palette1/MainMenu".
            background = Helper.textures["Backgrounds/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/MainMenu"];
            IsOption = false;
            IsAchievement = false;
            IsCredit = false;
            MediaPlayer.Play(Helper.GetGameMenuSong());
            // Passes the constructor argument; it has already been stored in this.penumbra above,
            // so both refer to the same component.
            loadButtons(penumbra);
        }

        /// <summary>
        /// Rebuilds every button list from scratch so labels pick up the current language and
        /// settings. Called from the constructor and whenever boutonsARecharger is set.
        /// </summary>
        public void loadButtons(PenumbraComponent penumbra)
        {
            // Clearing first keeps repeated calls from stacking duplicate buttons, which would
            // also shift the indices the update switches depend on.
            MenuButtons.Clear();
            MenuButtonsOptions.Clear();
            MenuButtonsPause.Clear();
            MenuButtonAchievement.Clear();
            MenuButtonCredits.Clear();

            // Main menu buttons go down the left column in 80-pixel steps starting at y = 200. The
            // palette row at y = 360 places three buttons side by side at x = 100, 500 and 900.
            MenuButtons.Add(new Button((Helper.getText("Menu_Jouer")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 200);

            MenuButtons.Add(new Button((Helper.getText("Menu_Option")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 280);

            MenuButtons.Add(new Button((Helper.getText("Menu_Palette")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 360);
            // Index 2 is disabled and has no case in updateMenuButton; it sits beside the two
            // cycling buttons at indices 3 and 4.
            MenuButtons.Last().Enabled = false;

            MenuButtons.Add(new Button((Helper.getText("Menu_PaletteGraphique")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(500, 360);

            MenuButtons.Add(new Button((Helper.getText("Menu_Audio")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(900, 360);

            MenuButtons.Add(new Button((Helper.getText("Menu_Defi")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 440);

            // Index 6 always exists, so the later indices keep their positions. Its label and
            // enabled state depend on whether the login settings are validated, and when they are,
            // the username is appended to the label.
            if (!GameJoltAPI.Settings.Validated)
            {
                MenuButtons.Add(new Button((Helper.getText("Menu_connexionGamejolt")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            }
            else
            {
                MenuButtons.Add(new Button((Helper.getText("Menu_connexionGamejoltOff")) + GameJoltAPI.Settings.Username, null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
                MenuButtons.Last().Enabled = false;
            }
            // Positions the index-6 button whichever branch created it.
            MenuButtons.Last().Position = new Vector2(100, 520);

            MenuButtons.Add(new Button((Helper.getText("Menu_Credit")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 600);

            MenuButtons.Add(new Button((Helper.getText("Menu_Quitter")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtons.Last().Position = new Vector2(100, 680);

            // Label for the particle setting, chosen from Helper.OptParticules 0 to 3. The same
            // mapping is repeated in updateMenuButtonOptions when the button cycles.
            string particule = "Error";
            switch (Helper.OptParticules)
            {
                case 0: particule = Helper.getText("Menu_ParticuleHaut");
                    break;
                case 1: particule = Helper.getText("Menu_ParticuleMoyen");
                    break;
                case 2: particule = Helper.getText("Menu_ParticuleBas");
                    break;
                case 3: particule = Helper.getText("Menu_ParticuleAucun");
                    break;
            }

            MenuButtonsOptions.Add(new Button(particule, null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 200);

            // The volume labels append the stored percentage, for example 70 gives the music label
            // followed by "70 % ". After a click, updateMenuButtonOptions rewrites the label with
            // "%" only.
            MenuButtonsOptions.Add(new Button(Helper.getText("Menu_Musique") + Helper.OptVolumeMusique + " % ", null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 280);

            MenuButtonsOptions.Add(new Button(Helper.getText("Menu_Bruitage") + Helper.OptVolumeBruitage + " % ", null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 360);

            string fullscreen = "Error";
            // The label reflects the device manager's current full-screen state, so a rebuild
            // after toggling shows the right text.
            if (graphics.IsFullScreen)
            {
                fullscreen = Helper.getText("Menu_pleinEcranOui");
            }
            else
            {
                fullscreen = Helper.getText("Menu_PleinEcranNon");
            }
            MenuButtonsOptions.Add(new Button(fullscreen, null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 440);

            MenuButtonsOptions.Add(new Button(Helper.getText("Menu_Langue"), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 520);

            MenuButtonsOptions.Add(new Button(Helper.getText("Menu_Confirmer"), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsOptions.Last().Position = new Vector2(100, 600);

            // Pause buttons: index 0 resumes, 1 opens options and 2 returns to the menu. The
            // return button sits lower, at y = 600.
            MenuButtonsPause.Add(new Button((Helper.getText("Menu_Continuer")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsPause.Last().Position = new Vector2(100, 200);

            MenuButtonsPause.Add(new Button((Helper.getText("Menu_Option")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsPause.Last().Position = new Vector2(100, 280);

            MenuButtonsPause.Add(new Button((Helper.getText("Menu_RetourMenu")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonsPause.Last().Position = new Vector2(100, 600);

            // The achievement screen has only a return button; the achievement grid itself is
            // drawn by DrawAchievementInterface.
            MenuButtonAchievement.Add(new Button((Helper.getText("Menu_Retour")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonAchievement.Last().Position = new Vector2(100, 650);

            //Credit

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit1")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            // Credit headings use the small font at x = 120. The entries under them use the tiny
            // font, are indented to x = 140 and are spaced 20 pixels apart.
            MenuButtonCredits.Last().Position = new Vector2(120, 160);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_small"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit2")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 200);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit3")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(120, 240);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_small"];


            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit4")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 280);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];
 
            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit5")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 300);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit6")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 320);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];
            
            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit7")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 340);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit8")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 360);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit9")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 380);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit10")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 400);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit11")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 420);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit12")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 440);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit13")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(120, 480);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_small"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit14")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 520);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];
            
            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit15")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 540);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];

            MenuButtonCredits.Add(new Button((Helper.getText("Menu_Credit16")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            MenuButtonCredits.Last().Position = new Vector2(140, 560);
            MenuButtonCredits.Last().font = Helper.spritefonts["Font/5x5_square_tiny"];


            MenuButtonCredits.Add(new Button((Helper.getText("Menu_CreditRetour")), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra));
            // Index 16, matched by case 16 in updateMenuButtonCredits.
            MenuButtonCredits.Last().Position = new Vector2(100, 650);
        }
        /// <summary>
        /// Draws the world layer. While a level runs or its end screen is shown, the level draws
        /// itself. Otherwise the menu background is drawn and the two menu lights are managed.
        /// </summary>
        public void DrawAllVisual(SpriteBatch spritebatch)
        {
            // The end screen is drawn on the interface layer by DrawInterface, so the level stays
            // visible underneath it.
            if (endLevelScreen != null)
            {
                level.DrawAllVisual(spritebatch);
            }
            else if (level != null)
            {
                level.DrawAllVisual(spritebatch);
            }
            else
            {
                // Lights are created only once the lighting engine exists and only when missing.
                // After a game start has nulled them, returning to the menu recreates them here.
                if (logoLight == null && penumbra._engine != null)
                {
                    logoLight = new TexturedLight(Helper.loadContent(content, "Backgrounds/Palette0/MainMenuLogo"));
                    logoLight.Position = new Vector2(1080, 480);

                    mouseLight = new PointLight();
                    mouseLight.Scale = new Vector2(400f);
                    mouseLight.Intensity = 0.5f;
                }
                spritebatch.Draw(background, new Rectangle(0, 0, background.Width, background.Height), Color.White);
                if (penumbra._engine != null)
                {
                    // The Contains check adds the pair only once, not every frame. Both are added
                    // together, so checking the logo light is enough.
                    if (!penumbra.Lights.Contains(logoLight))
                    {
                        penumbra.Lights.Add(logoLight);
                        penumbra.Lights.Add(mouseLight);
                    }
                    mouseLight.Position = Mouse.GetState().Position.ToVector2();
                    // The main palette colour is set every frame and then overridden to white for
                    // palette sprite 2, which also moves and shrinks the logo light.
                    logoLight.Color = Helper.GetPaletteMainColor();
                    if (Helper.GetPaletteSprite(Helper.palette) == 2)
                    {
                        logoLight.Position = new Vector2(1130, 570);
                        logoLight.Scale = new Vector2(40f);
                        logoLight.Color = Color.White;
                    }
                    else
                    {
                        logoLight.Position = new Vector2(1080, 480);
                        logoLight.Scale = new Vector2(400f);
                        // In this branch the position and scale are reset every frame, which
                        // undoes the values set for palette sprite 2 when the palette changes
                        // back.
                        mouseLight.Scale = new Vector2(400f);
                    }
                    

                    // Intensity ping-pongs between about 0.0008 and 3. Because it is
                    // multiplicative and stepped once per drawn frame, the speed depends on frame
                    // rate. Rising from 1 to 3 takes about 23 frames (1.05^23 ≈ 3.07). Rising and
                    // falling between 0.0008 and 3 take the same 169 frames, so the mouse light
                    // comes back to the same intensity each cycle.
                    if (logoLight.Intensity < 0.0008)
                    {
                        increasing = true;
                    }
                    if (logoLight.Intensity > 3f)
                    {
                        increasing = false;
                    }
                    if (increasing)
                    {
                        logoLight.Intensity *= 1.05f;
                        mouseLight.Intensity *= 1.01f;
                    }
                    else
                    {
                        logoLight.Intensity /= 1.05f;
                        mouseLight.Intensity /= 1.01f;
                    }
                }
            }
            
        }

        /// <summary>
        /// Draws the interface layer on top of DrawAllVisual, using the same state order: end
        /// screen, running level (pause menu or level HUD), then the menu sub-screens.
        /// </summary>
        public void DrawInterface(SpriteBatch spritebatch)
        {
            if (endLevelScreen != null)
            {
                level.DrawInterface(spritebatch);
                // The level HUD is drawn first so the end screen text lands on top of it.
                endLevelScreen.Draw(content, spritebatch, graphics);
            }
            else if (level != null)
            {
                if (IsPaused)
                {
                    // The title is two strings: the palette name in the main colour, then "Aleph"
                    // drawn right after it in the text colour. Its x is 200 plus the measured
                    // width of the name, e.g. a name 180 px wide puts it at x = 380.
                    spritebatch.DrawString(font, Helper.GetPaletteName(), new Vector2(200, 100), Helper.GetPaletteMainColor(), 0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1f);
                    spritebatch.DrawString(font, "Aleph", new Vector2(200 + font.MeasureString(Helper.GetPaletteName()).X, 100), Helper.GetTextColor(), 0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1f);
                    // Options take priority over the pause buttons because both are reached from
                    // the pause menu and IsPaused stays true while options are open.
                    if (IsOption)
                    {
                        foreach (Button item in MenuButtonsOptions)
                        {
                            item.Draw(spritebatch);
                        }
                    }
                    else
                    {
                        foreach (Button item in MenuButtonsPause)
                        {
                            item.Draw(spritebatch);
                        }
                    }
                }
                else
                {
                    // The level HUD is drawn only while unpaused, so the pause menu replaces it
                    // rather than overlapping it.
                    level.DrawInterface(spritebatch);
                }
            }
            else
            {
                // Palette sprites 1 and 2 each add a full-size overlay stretched to the
                // background's size. Sprite 1 tints its overlay with the main colour, while sprite
                // 2 draws at full colour.
                if (Helper.GetPaletteSprite(Helper.palette) == 1)
                {
                    spritebatch.Draw(Helper.loadContent(content, "Backgrounds/Palette1/MainMenuNeon"), new Rectangle(0, 0, background.Width, background.Height), Helper.GetPaletteMainColor());
                }
                if (Helper.GetPaletteSprite(Helper.palette) == 2)
                {
                    spritebatch.Draw(Helper.loadContent(content, "Backgrounds/Palette2/MainMenuCanard"), new Rectangle(0, 0, background.Width, background.Height), Color.White);
                }
                spritebatch.DrawString(font, Helper.GetPaletteName(), new Vector2(200, 100), Helper.GetPaletteMainColor(), 0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1f);
                spritebatch.DrawString(font, "Aleph", new Vector2(200 + font.MeasureString(Helper.GetPaletteName()).X, 100), Helper.GetTextColor(), 0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1f);
                // Music note icon and sound palette name, anchored to the bottom-right corner from
                // the current window size.
                spritebatch.Draw(Helper.textures["note"], new Rectangle(Helper.GetWindowWidth() - 200, Helper.GetWindowHeight() - 50, 37, 43), Helper.GetTextColor());
                spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.GetPaletteSonoreName(), new Vector2(Helper.GetWindowWidth() - 150, Helper.GetWindowHeight() - 30), Helper.GetTextColor());

                if (IsOption)
                {
                    foreach (Button item in MenuButtonsOptions)
                    {
                        item.Draw(spritebatch);
                    }
                }
                else
                {
                    // Sub-screens are exclusive in the order options, achievements, credits, then
                    // the main menu. The login form is only drawn as part of the main menu.
                    if (IsAchievement)
                    {
                        foreach (Button item in MenuButtonAchievement)
                        {
                            item.Draw(spritebatch);
                        }

                        DrawAchievementInterface(spritebatch);
                    }
                    else
                    {
                        if (IsCredit)
                        {
                            foreach (Button item in MenuButtonCredits)
                            {
                                item.Draw(spritebatch);
                            }
                        }
                        else
                        {
                            // The record, graphic palette and sound palette counters are placed
                            // next to their buttons. The palette counters are shown 1-based, e.g.
                            // palette 0 of 3 reads "1/3".
                            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.getText("Menu_Record_Maximal") + Helper.ScoreMaximal, new Vector2(340, 197), Helper.GetPaletteMainColor());
                            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], (Helper.palette + 1) + "/" + Helper.numberOfPalette, new Vector2(650, 390), Helper.GetTextColor());
                            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], (Helper.paletteSonore + 1) + "/" + Helper.numberOfPaletteSonore, new Vector2(950, 390), Helper.GetTextColor());
                            foreach (Button item in MenuButtons)
                            {
                                item.Draw(spritebatch);
                            }
                            // Drawn after the buttons so the form appears above them.
                            form1?.Draw(spritebatch);
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Draws the palette unlock counters, a hint of how many more achievements are needed for
        /// the next unlock, and a grid of achievement icons with the description of the hovered
        /// one.
        /// </summary>
        public void DrawAchievementInterface(SpriteBatch spritebatch)
        {
            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.getText("Defis_PaletteGraphique"), new Vector2(950, 200), Helper.GetTextColor());
            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.numberOfPalette + "/" + Helper.numberOfPaletteTotal, new Vector2(950, 220), Helper.GetTextColor());

            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.getText("Defis_PaletteSonore"), new Vector2(950, 300), Helper.GetTextColor());
            spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.numberOfPaletteSonore + "/" + Helper.numberOfPaletteSonoreTotal, new Vector2(950, 320), Helper.GetTextColor());

            // The hint is shown only while fewer than 24 achievements are unlocked.
            if (Helper.numberOfUnlockedAchievement < 24)
            {
                spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.getText("Defis_ProchainePalette"), new Vector2(950, 400), Helper.GetTextColor());
                int i = 0;
                // Finds the first entry of Helper.ProchainDebloquable above the unlocked count.
                // Example: with entries 5, 10, 15 and 7 unlocked, i becomes 10 and the line below
                // shows 3.
                for (int j = 0; j < Helper.ProchainDebloquable.Count; j++)
                {
                    if (Helper.numberOfUnlockedAchievement < Helper.ProchainDebloquable[j])
                    {
                        i = Helper.ProchainDebloquable[j];
                        break;
                    }
                }

                i = i - Helper.numberOfUnlockedAchievement;
                spritebatch.DrawString(Helper.spritefonts["Font/5x5_square_small"], Helper.getText("Defis_dans") + i + Helper.getText("Defis_Defis"), new Vector2(950, 420), Helper.GetTextColor());
            }


            // Grid layout: 60x60 icons, 80 pixels apart vertically, five per column, with columns
            // 150 pixels apart starting at (100, 180). Example: the seventh achievement (count
            // reaches 5, then 1 more) lands at x = 250, y = 260. UpdateAchievementInterface
            // repeats this layout for hit-testing, so both must change together.
            int posX = 100;
            int posY = 180;
            int count = 0;
            foreach (Achevement achevement in Helper.lstAchevement)
            {
                achevement.DrawAchevement(content, new Rectangle(posX, posY, 60, 60), spritebatch, graphics, player);

                posY += 80;
                count++;
                if (count == 5)
                {
                    count = 0;
                    posY = 180;
                    posX += 150;
                }
            }

            // Descriptions are drawn in a second pass so a tooltip is not covered by icons drawn
            // later in the grid. The mouseOver flags come from UpdateAchievementInterface.
            foreach (Achevement achevement in Helper.lstAchevement)
            {
                if (achevement.mouseOver)
                {
                    achevement.DrawAchevementDescription(Mouse.GetState().Position, spritebatch, graphics, player);
                }
            }
        }

        /// <summary>
        /// Hit-tests the mouse against the same grid DrawAchievementInterface uses and stores the
        /// result in each achievement's mouseOver, which the draw pass reads.
        /// </summary>
        public void UpdateAchievementInterface()
        {
            int posX = 100;
            int posY = 180;
            int count = 0;
            MouseState currentMouse = Mouse.GetState();
            foreach (Achevement achevement in Helper.lstAchevement)
            {
                // The comparisons are strict, so a cursor exactly on an icon's edge, e.g. x = 100
                // for the first column, does not count as hovering.
                if (currentMouse.Position.X > posX && currentMouse.Position.X < posX + 60 && currentMouse.Position.Y > posY && currentMouse.Position.Y < posY + 60)
                {
                    achevement.mouseOver = true;
                }
                else
                {
                    achevement.mouseOver = false;
                }

                posY += 80;
                count++;
                if (count == 5)
                {
                    count = 0;
                    posY = 180;
                    posX += 150;
                }
            }
        }

        /// <summary>
        /// Keeps the running level's lighting component in step with this one when the component is
        /// replaced.
        /// </summary>
        public void setPenumbra(PenumbraComponent penumbra)
        {
            if (level != null)
            {
                level.penumbra = penumbra;
            }
            this.penumbra = penumbra;
        }

        /// <summary>
        /// Advances one frame. A pending button rebuild is applied first, then the same state order
        /// as drawing is followed: end screen, running level (paused or not), then the menu
        /// sub-screens.
        /// </summary>
        public void UpdateAll(GameTime gameTime)
        {
            if (boutonsARecharger)
            {
                boutonsARecharger = false;
                loadButtons(penumbra);
            }
            if (endLevelScreen != null)
            {
                // Leaving the end screen tears the level down the same way the pause menu's return
                // button does: flag lighting for reset, dispose the level, null it and restart the
                // menu music.
                if (Keyboard.GetState().IsKeyDown(Keys.Enter))
                {
                    endLevelScreen = null;
                    level.penumbra.ToBeReseted = true;
                    level.Dispose();
                    level = null;
                    MediaPlayer.Play(Helper.GetGameMenuSong());
                }
                else
                {
                    endLevelScreen.Update();
                }
            }
            else if (level != null)
            {
                KeyboardState kbNew = Keyboard.GetState();
                if (IsPaused)
                {
                    // Elapsed time is added only while paused, so the total counts pause time
                    // alone.
                    totalPausedGame += gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (IsOption)
                    {
                        // In the options opened from pause, Escape closes options and saves but
                        // stays paused. A second Escape press is needed to resume.
                        if (kbNew.IsKeyDown(Keys.Escape) && kbOld.IsKeyUp(Keys.Escape))
                        {
                            IsOption = false;
                            Helper.Save();
                        }
                        updateMenuButtonOptions(gameTime);
                    }
                    else
                    {
                        if (kbNew.IsKeyDown(Keys.Escape) && kbOld.IsKeyUp(Keys.Escape))
                        {
                            IsPaused = false;
                        }
                        updateMenuButtonPause(gameTime);
                    }
                }
                else
                {
                    if (kbNew.IsKeyDown(Keys.Escape) && kbOld.IsKeyUp(Keys.Escape))
                    {
                        IsPaused = true;
                    }
                    // Escape is checked before the level updates, so the frame that pauses still
                    // runs one level update.
                    level.UpdateAll(gameTime);
                    // The level state is checked right after its update, so the end screen appears
                    // on the same frame the level enters Dead. Its last argument tells whether the
                    // player still had health left.
                    if (level.currentState == Level.LevelState.Dead)
                    {
                        endLevelScreen = new EndLevelScreen(content, level, player.sante.value > 0);
                    }
                }
                // Stored only in the level branch; the menu's Escape checks in
                // retourMenuQuandEchap compare against whatever was stored here.
                kbOld = kbNew;
            }
            else
            {
                if (IsOption)
                {
                    updateMenuButtonOptions(gameTime);
                    // Buttons update before the Escape check, so a click and an Escape in the same
                    // frame both take effect.
                    IsOption = retourMenuQuandEchap(IsOption);
                }
                else
                {
                    if (IsAchievement)
                    {
                        UpdateAchievementInterface();
                        updateMenuButtonAchievement(gameTime);
                        IsAchievement = retourMenuQuandEchap(IsAchievement);
                    }
                    else
                    {
                        if (IsCredit)
                        {
                            updateMenuButtonCredits(gameTime);
                            IsCredit = retourMenuQuandEchap(IsCredit);
                        }
                        else if (form1 != null)
                        {
                            form1.Update(gameTime);
                            // Once the form reports it is closed, it is dropped and the buttons
                            // are rebuilt, so the login button's label and enabled state reflect
                            // the new login settings.
                            if (!form1.IsOpen)
                            {
                                form1 = null;
                                boutonsARecharger = true;
                            }
                        }
                        else
                        {
                            updateMenuButton(gameTime);
                        }
                    }
                }
            }            
        }
        /// <summary>
        /// Returns false, after playing the back sound and saving, when Escape goes down this
        /// frame; otherwise returns the given flag unchanged. Callers assign the result back to
        /// their own flag.
        /// </summary>
        bool retourMenuQuandEchap(bool estOuvert)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Escape) && kbOld.IsKeyUp(Keys.Escape))
            {
                Helper.PlaySoundEffect(Helper.GetMenuRetour());
                Helper.Save();
                return false;
            }
            return estOuvert;
        }

        /// <summary>
        /// Applies the action of each clicked main menu button by its index in MenuButtons. Index 2
        /// has no case.
        /// </summary>
        private void updateMenuButton(GameTime gameTime)
        {
            MouseState currentMouse = Mouse.GetState();
            int index = 0;
            foreach (Button item in MenuButtons)
            {
                if (item.Update(gameTime, currentMouse))
                {
                    switch (index)
                    {
                        case 0:
                            //Jouer
                            logoLight.Dispose();
                            logoLight = null;
                            mouseLight.Dispose();
                            mouseLight = null;
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            // The player sprite follows the current palette's sprite index, except
                            // palette 4, which loads its own player texture.
                            Texture2D texture = Helper.textures["Player/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/player"];
                            if(Helper.palette == 4)
                            {
                                texture = Helper.loadContent(content, "Player/Palette0bis/player");
                            }
                            player = new Player(content, texture, 1, 13, 14, new Vector2(1f, 1));

                            // The level is built with the player, then the player gets its
                            // back-reference and is started in it. After this, level is non-null
                            // and UpdateAll and the draw methods switch to the play branches.
                            level = new Level(content, player);
                            player.level = level;
                            player.startLevel(level);
                            break;
                        case 1:
                            //Option
                            IsOption = true;
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            break;
                        case 3:
                            //changement de palette
                            Helper.palette += 1;
                            if (Helper.palette == Helper.numberOfPalette)
                            {
                                Helper.palette = 0;
                            }
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            background = Helper.textures["Backgrounds/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/MainMenu"];
                            Helper.Save();
                            break;
                        case 4:
                            //changement de palette sonore
                            Helper.paletteSonore += 1;
                            if (Helper.paletteSonore == Helper.numberOfPaletteSonore)
                            {
                                Helper.paletteSonore = 0;
                            }
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            Helper.Save();
                            break;
                        case 5:
                            //Achievement
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            IsAchievement = true;
                            break;
                        case 6:
                            //connexion gamejolt
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            // The login box is drawn over the menu, whose buttons wait until it
                            // closes.
                            form1 = new Form1(game.Window, content, penumbra);
                            break;
                        case 7:
                            //credits
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            IsCredit = true;
                            break;
                        case 8:
                            //Quitter
                            game.Exit();
                            break;
                    }
                }
                index += 1;
            }
        }
        /// <summary>
        /// Handles the options screen, shared by the main menu and the pause menu. Most buttons
        /// cycle a setting and rewrite their own label in place, without a full rebuild.
        /// </summary>
        private void updateMenuButtonOptions(GameTime gameTime)
        {
            MouseState currentMouse = Mouse.GetState();
            int index = 0;
            foreach (Button item in MenuButtonsOptions)
            {
                if (item.Update(gameTime, currentMouse))
                {
                    switch (index)
                    {
                        case 0:
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            // Cycles 0, 1, 2, 3, 0 and relabels the button with the same texts
                            // loadButtons uses.
                            Helper.OptParticules++;
                            if (Helper.OptParticules == 4)
                            {
                                Helper.OptParticules = 0;
                            }
                            switch (Helper.OptParticules)
                            {
                                case 0: item.text = Helper.getText("Menu_ParticuleHaut");
                                    break;
                                case 1: item.text = Helper.getText("Menu_ParticuleMoyen");
                                    break;
                                case 2: item.text = Helper.getText("Menu_ParticuleBas");
                                    break;
                                case 3: item.text = Helper.getText("Menu_ParticuleAucun");
                                    break;
                            }

                            break;
                        case 1:
                            // Volume musique
                            Helper.OptVolumeMusique += 10;
                            if (Helper.OptVolumeMusique == 110)
                            {
                                Helper.OptVolumeMusique = 0;
                            }
                            item.text = Helper.getText("Menu_Musique") + Helper.OptVolumeMusique + "%";
                            MediaPlayer.Volume = Helper.OptVolumeMusique / 100f;
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            break;
                        case 2:
                            // Volume bruitage
                            Helper.OptVolumeBruitage += 10;
                            if (Helper.OptVolumeBruitage == 110)
                            {
                                Helper.OptVolumeBruitage = 0;
                            }
                            item.text = Helper.getText("Menu_Bruitage") + Helper.OptVolumeBruitage + "%";
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            break;
                        case 3:
                            // pleinr ecran
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            // The change is applied before IsFullScreen is read, so the label
                            // reflects the resulting mode. Returning to windowed mode also turns
                            // off window resizing.
                            graphics.ToggleFullScreen();
                            graphics.ApplyChanges();
                            if (graphics.IsFullScreen)
                            {
                                item.text = Helper.getText("Menu_pleinEcranOui");
                            }
                            else
                            {
                                game.Window.AllowUserResizing = false;
                                item.text = Helper.getText("Menu_PleinEcranNon");
                            }
                            break;
                        case 4:
                            Helper.PlaySoundEffect(Helper.GetMenuChangerOption());
                            // Cycles the language between 1 and 2. All labels change, so a full
                            // rebuild is requested for the next frame instead of editing the list
                            // mid-loop.
                            Helper.OptLanguage++;
                            if (Helper.OptLanguage == 3)
                            {
                                Helper.OptLanguage = 1;
                            }
                            boutonsARecharger = true;
                            break;
                        case 5:
                            //retour
                            IsOption = false;
                            Helper.PlaySoundEffect(Helper.GetMenuRetour());
                            Helper.Save();
                            break;
                    }
                }
                index += 1;
            }
        }
        /// <summary>
        /// Handles the pause menu buttons by their index in MenuButtonsPause.
        /// </summary>
        private void updateMenuButtonPause(GameTime gameTime)
        {
            MouseState currentMouse = Mouse.GetState();
            int index = 0;
            foreach (Button item in MenuButtonsPause)
            {
                if (item.Update(gameTime, currentMouse))
                {
                    switch (index)
                    {
                        case 0:
                            //Jouer
                            IsPaused = false;
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            break;
                        case 1:
                            //Option
                            IsOption = true;
                            Helper.PlaySoundEffect(Helper.GetMenuSelection());
                            break;
                        case 2:
                            //quitter pendant partie
                            MediaPlayer.Stop();
                            Helper.PlaySoundEffect(Helper.GetMenuRetour());
                            Helper.Save();
                            IsOption = false;
                            IsPaused = false;
                            level.penumbra.ToBeReseted = true;
                            level.Dispose();
                            level = null;
                            MediaPlayer.Play(Helper.GetGameMenuSong());
                            break;
                    }
                }
                index += 1;
            }
        }
        /// <summary>
        /// The achievement screen's single button clears IsAchievement. Unlike the Escape path, it
        /// does not save.
        /// </summary>
        private void updateMenuButtonAchievement(GameTime gameTime)
        {
            MouseState currentMouse = Mouse.GetState();
            int index = 0;
            foreach (Button item in MenuButtonAchievement)
            {
                if (item.Update(gameTime, currentMouse))
                {
                    switch (index)
                    {
                        case 0:
                            //retour
                            Helper.PlaySoundEffect(Helper.GetMenuRetour());
                            IsAchievement = false;
                            break;
                    }
                }
                index += 1;
            }
        }
        /// <summary>
        /// Credit entries act as links: for the listed indices, the shell opens that entry's link
        /// with its default handler. Headings and unlisted indices do nothing, and index 16 closes
        /// the credits.
        /// </summary>
        private void updateMenuButtonCredits(GameTime gameTime)
        {
            MouseState currentMouse = Mouse.GetState();
            int index = 0;
            foreach (Button item in MenuButtonCredits)
            {
                if (item.Update(gameTime, currentMouse))
                {
                    switch (index)
                    {
                        case 1:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mailto:contact@game-studio.example") { UseShellExecute = true });
                            break;
                        case 3:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://incompetech.com/") { UseShellExecute = true });
                            break;
                        case 4:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://opengameart.org/users/artist-one") { UseShellExecute = true });
                            break;
                        case 5:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.composer-two.example") { UseShellExecute = true });
                            break;
                        case 6:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.newgrounds.com/audio/listen/520917") { UseShellExecute = true });
                            break;
                        case 7:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.newgrounds.com/audio/listen/522782") { UseShellExecute = true });
                            break;
                        case 8:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.newgrounds.com/audio/listen/682938") { UseShellExecute = true });
                            break;
                        case 9:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.newgrounds.com/audio/listen/514396") { UseShellExecute = true });
                            break;
                        case 10:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.newgrounds.com/audio/listen/673010") { UseShellExecute = true });
                            break;
                        case 11:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://soundcloud.com/artist-three") { UseShellExecute = true });
                            break;
                        case 13:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.monogame.net/") { UseShellExecute = true });
                            break;
                        case 14:
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://github.com/discosultan/penumbra") { UseShellExecute = true });
                            break;
                        case 16:
                            //retour
                            IsCredit = false;
                            Helper.PlaySoundEffect(Helper.GetMenuRetour());
                            break;
                    }
                }
                index += 1;
            }
        }
        
    }
}
