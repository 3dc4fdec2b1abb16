/*
 * Builds the end-of-level summary screen. The constructor stops the music, computes the unpaused
 * level duration, unlocks achievements from the level's statistics, updates the stored best score,
 * submits the score when the helper's client is set, and saves, so everything Draw shows is fixed
 * before the first frame. Each Draw call moves every displayed figure up by a random fraction of
 * its target and clamps it, which makes the numbers count up over frames, with sounds tied to the
 * multiplier counter. Update sets hover flags on the unlocked achievement icons using the same
 * five-per-row grid that Draw uses.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
#endregion

namespace PjtJeu.Classe.Menus
{
    /// <summary>
    /// Screen shown at the end of a level: displays the level statistics,
    /// the new record and the achievements unlocked during the level.
    /// </summary>
    public class EndLevelScreen
    {
        #region Fields

        private Level level;
        private bool success;

        /// <summary>
        /// CheckAchevement fills this list, and Draw and Update walk it in the same order, so an
        /// icon's index decides its grid cell in both.
        /// </summary>
        public List<Achevement> lstUnlockedAchievement = new List<Achevement>();

        private SpriteFont font;
        private SpriteFont fontSmall;
        private SpriteFont fontBig;
        private bool newRecord = false;
        /// <summary>
        /// Keeps the new-record chime to one play, although the record text is drawn on every
        /// frame.
        /// </summary>
        private bool soundPlayed;

        /// <summary>
        /// Draw passes values that approach this one to TimeSpan.FromMilliseconds, so the level
        /// start and end times and the paused total are treated as milliseconds.
        /// </summary>
        private double levelTimeTaken;

        /// <summary>
        /// The fields ending in Affiche hold the values currently on screen; each starts low and
        /// climbs toward its level statistic in Draw.
        /// </summary>
        private double nbEnnemieVaincuAffiche;
        private double scoreAffiche = 0;
        private double multiplicateurAffiche;

        private double pasDegatConsecutifMaxAffiche;
        private double pasDegatAffiche;
        private double nbVagueAffiche;
        /// <summary>
        /// Starting at -1 means the icon loop in Draw shows nothing until this counter rises above
        /// zero, which delays the first icon slightly.
        /// </summary>
        private double nbAchievementUnlockedAffiche = -1;
        #endregion
        private double timeTakenAffiche = 0;
        private int compteurSonTir;

        #region Initialization

        public EndLevelScreen(ContentManager content, Level level, bool success)
        {
            this.level = level;
            this.success = success;
            font = Helper.spritefonts["Font/5x5_square_medium"];
            fontSmall = Helper.spritefonts["Font/5x5_square_small"];
            fontBig = Helper.spritefonts["Font/5x5_square_big"];

            MediaPlayer.Stop();

            // Time spent paused is removed, so the duration reflects play time only.
            levelTimeTaken = level.end_time - level.start_time - World.totalPausedGame;

            CheckAchevement();

            // Comparison is strict, so equalling the stored best does not count as a new record.
            if (level.score > Helper.ScoreMaximal)
            {
                Helper.ScoreMaximal = level.score;
                newRecord = true;
            }

            if (Helper.tc != null)
            {
                // The score string is passed as both arguments.
                Helper.tc.SendScore(level.score.ToString(), level.score.ToString());
            }

            Helper.Save();
        }        

        #endregion

        #region Draw

        public void Draw(ContentManager content, SpriteBatch spriteBatch, GraphicsDeviceManager graphics)
        {
            spriteBatch.Draw(Helper.textures["Backgrounds/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/MainMenu"], 
            new Rectangle(0, 0, Helper.GetWindowWidth(), Helper.GetWindowHeight()), Color.White);

            spriteBatch.DrawString(fontBig, Helper.getText("Fin_Fin1"), new Vector2(200, 100), Helper.GetPaletteMainColor(), 0f, Vector2.Zero, Vector2.One,SpriteEffects.None, 1);
            // The title is drawn in two pieces in different colors; the second starts at the
            // measured width of the first, so the two join seamlessly.
            spriteBatch.DrawString(fontBig, Helper.getText("Fin_Fin2"), new Vector2(200 + fontBig.MeasureString(Helper.getText("Fin_Fin1")).X, 100), Helper.GetTextColor(), 0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 1);

            // Row spacing comes from the height of a sample string; rows sit at origin + offsetY *
            // k + 20, with k stepping by 0.75.
            float offsetY = font.MeasureString("Test").Y;
            float origin = 90;

            string texte = Helper.getText("Fin_Vague") + (int)nbVagueAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 1 + 20), Helper.GetTextColor());

            texte = Helper.getText("Fin_Ennemis") + (int)nbEnnemieVaincuAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 1.75f + 20), Helper.GetTextColor());

            texte = Helper.getText("Fin_Multiplicateur") + (int)multiplicateurAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 2.5f + 20), Helper.GetTextColor());

            texte = Helper.getText("Fin_VagueSansDegat") + (int)pasDegatAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 3.25f + 20), Helper.GetTextColor());

            texte = Helper.getText("Fin_VagueConsecutiveSansDegat") + (int)pasDegatConsecutifMaxAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 4 + 20), Helper.GetTextColor());

            TimeSpan t = TimeSpan.FromMilliseconds(timeTakenAffiche);

            // TimeSpan.Minutes leaves out whole hours, so 3,725,500 ms is shown as 02:05:500.
            string answer = string.Format("{0:D2}:{1:D2}:{2:D3}", t.Minutes, t.Seconds, t.Milliseconds);

            texte = Helper.getText("Fin_TempsTotal") + answer;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 4.75f + 20), Helper.GetTextColor());

            texte = Helper.getText("Fin_Score") + (int)scoreAffiche;
            spriteBatch.DrawString(fontSmall, texte, new Vector2(70, origin + offsetY * 5.5f + 20), Helper.GetTextColor());

            // NextDouble is in [0, 1), so each frame adds on average half of target / 75, and a
            // counter reaches its target after about 150 frames; a score of 7500 grows by up to
            // 100 per frame. The clamps below stop any overshoot, and because the counting happens
            // inside Draw, its speed follows the draw rate.
            nbEnnemieVaincuAffiche += Helper.Random.NextDouble() * (float)level.nbEnnemieVaincu / 75;
            scoreAffiche += Helper.Random.NextDouble() * (float)level.score / 75;
            multiplicateurAffiche += Helper.Random.NextDouble() * (float)level.scoreMultiplierMax / 75;
            pasDegatAffiche += Helper.Random.NextDouble() * (float)level.PasDegat / 75;
            pasDegatConsecutifMaxAffiche += Helper.Random.NextDouble() * (float)level.PasDegatConsecutifMax / 75;
            nbVagueAffiche += Helper.Random.NextDouble() * (float)level.actualWaveNumber / 75;
            nbAchievementUnlockedAffiche += Helper.Random.NextDouble() * (float)lstUnlockedAchievement.Count / 75;
            timeTakenAffiche += Helper.Random.NextDouble() * (float)levelTimeTaken / 75;

            if (nbVagueAffiche > level.actualWaveNumber)
                nbVagueAffiche = level.actualWaveNumber;
            if (scoreAffiche > level.score)
                scoreAffiche = level.score;
            if (nbEnnemieVaincuAffiche > level.nbEnnemieVaincu)
                nbEnnemieVaincuAffiche = level.nbEnnemieVaincu;
            if (pasDegatAffiche > level.PasDegat)
                pasDegatAffiche = level.PasDegat;
            if (pasDegatConsecutifMaxAffiche > level.PasDegatConsecutifMax)
                pasDegatConsecutifMaxAffiche = level.PasDegatConsecutifMax;
            // The multiplier counter decides the audio: while it is below its target the shoot
            // sound ticks, and once it overshoots and is clamped, the record text and chime appear
            // if the score was a new record.
            if (multiplicateurAffiche > level.scoreMultiplierMax)
            {
                multiplicateurAffiche = level.scoreMultiplierMax;
                if (newRecord)
                {
                    if (!soundPlayed)
                    {
                        Helper.PlaySoundEffect(Helper.GetMenuSelection(), true);
                    }
                    texte = Helper.getText("Fin_NewScore");
                    // The text is centred horizontally by subtracting half of its measured width
                    // from the window's midpoint, and it is drawn in the player's color.
                    spriteBatch.DrawString(fontSmall, texte, new Vector2(Helper.GetWindowWidth() / 2 - fontSmall.MeasureString(texte).X / 2, origin + offsetY * 5 + 60), level.player.Color);
                    soundPlayed = true;
                }
            }
            else
            {
                // While the multiplier is still counting, compteurSonTir cycles 1 to 5, so the shoot
                // sound plays every fifth frame.
                if (compteurSonTir == 5)
                {
                    compteurSonTir = 0;
                    Helper.PlaySoundEffect(Helper.GetEnnemyShootSound(), true);
                }
                compteurSonTir++;
            }

            if (nbAchievementUnlockedAffiche > lstUnlockedAchievement.Count)
                nbAchievementUnlockedAffiche = lstUnlockedAchievement.Count;

            if (timeTakenAffiche > levelTimeTaken)
                timeTakenAffiche = levelTimeTaken;

            spriteBatch.DrawString(fontSmall, Helper.getText("Fin_Entree"), new Vector2(70, origin + offsetY * 7 + 20), Helper.GetTextColor());

            spriteBatch.DrawString(fontSmall, Helper.getText("Fin_DefiReussi"), new Vector2(930, 200), Helper.GetTextColor());

            int posX = 850;
            int posY = 250;
            int num = 0;

            // The counter is fractional, so at 2.3 the loop draws icons 0, 1 and 2. Clamping it to
            // Count keeps i inside the list. The 60-pixel icons start at (850, 250), are spaced 70
            // pixels apart, and start a new row after every fifth icon.
            for (int i = 0; i < nbAchievementUnlockedAffiche; i++)
            {
                lstUnlockedAchievement[i].DrawAchevement(content, new Rectangle(posX, posY, 60, 60), spriteBatch, graphics, level.player);
                posX += 70;
                num++;
                if (num == 5)
                {
                    num = 0;
                    posX = 850;
                    posY += 70;
                }
            }

            // Descriptions depend on the mouseOver flags that Update sets; the loop covers the
            // helper's full achievement list, not only the achievements unlocked here.
            foreach (Achevement achevement in Helper.lstAchevement)
            {
                if (achevement.mouseOver)
                {
                    achevement.DrawAchevementDescription(Mouse.GetState().Position, spriteBatch, graphics, level.player);
                }
            }

        }


        /// <summary>
        /// Every category follows the same pattern: it takes achievements that are not yet
        /// succeeded and have a matching nameCode, compares a level statistic against the threshold
        /// valeur using &gt;=, then marks each passing achievement as succeeded, records it and
        /// reports its trophy when the client is present. Achievements that already succeeded are
        /// filtered out, so none is unlocked twice. The list is cleared first, so a repeat call
        /// leaves only newly passing achievements in it.
        /// </summary>
        public void CheckAchevement()
        {
            lstUnlockedAchievement.Clear();
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "Progression" && x.IsSucceded == false))
            {
                if (level.actualWaveNumber >= x.valeur)
                {
                    x.IsSucceded = true;
                    lstUnlockedAchievement.Add(x);
                    if (Helper.tc != null)
                    {
                        Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                    }
                }
            }
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "PasDegat" && x.IsSucceded == false))
            {
                if (level.PasDegat >= x.valeur)
                {
                    x.IsSucceded = true;
                    lstUnlockedAchievement.Add(x);
                    if (Helper.tc != null)
                    {
                        Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                    }
                }
            }
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "PasDegatConsecutif" && x.IsSucceded == false))
            {
                if (level.PasDegatConsecutifMax >= x.valeur)
                {
                    x.IsSucceded = true;
                    lstUnlockedAchievement.Add(x);
                    if (Helper.tc != null)
                    {
                        Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                    }
                }
            }
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "BossParfait" && x.IsSucceded == false))
            {
                // For BossParfait, valeur selects which boss flag to test rather than acting as a
                // threshold.
                switch (x.valeur)
                {
                    case 1:
                        if (level.boss1Parfait == true)
                        {
                            x.IsSucceded = true;
                            lstUnlockedAchievement.Add(x);
                            if (Helper.tc != null)
                            {
                                Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                            }
                        }
                        break;
                    case 2:
                        if (level.boss2Parfait == true)
                        {
                            x.IsSucceded = true;
                            lstUnlockedAchievement.Add(x);
                            if (Helper.tc != null)
                            {
                                Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                            }
                        }
                        break;
                    case 3:
                        if (level.boss3Parfait == true)
                        {
                            x.IsSucceded = true;
                            lstUnlockedAchievement.Add(x);
                            if (Helper.tc != null)
                            {
                                Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                            }
                        }
                        break;
                    case 4:
                        if (level.boss4Parfait == true)
                        {
                            x.IsSucceded = true;
                            lstUnlockedAchievement.Add(x);
                            if (Helper.tc != null)
                            {
                                Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                            }
                        }
                        break;
                    case 5:
                        // This counts every succeeded BossParfait entry, including entries
                        // unlocked earlier in this same loop, so it unlocks here only if exactly
                        // four are succeeded when its turn comes; list order decides whether
                        // bosses cleared in this level count.
                        if (Helper.lstAchevement.Where(x3 => x3.nameCode == "BossParfait" && x3.IsSucceded == true).Count() == 4)
                        {
                            x.IsSucceded = true;
                            lstUnlockedAchievement.Add(x);
                            if (Helper.tc != null)
                            {
                                Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                            }
                        }
                        break;
                }
            }
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "Score" && x.IsSucceded == false))
            {
                if (level.score >= x.valeur)
                {
                    x.IsSucceded = true;
                    lstUnlockedAchievement.Add(x);
                    if (Helper.tc != null)
                    {
                        Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                    }
                }
            }
            foreach (Achevement x in Helper.lstAchevement.Where(x => x.nameCode == "Multiplicateur" && x.IsSucceded == false))
            {
                if (level.scoreMultiplierMax >= x.valeur)
                {
                    x.IsSucceded = true;
                    lstUnlockedAchievement.Add(x);
                    if (Helper.tc != null)
                    {
                        Helper.tc.AchieveTrophy(x.GamejoltTrophyID);
                    }
                }
            }
        }

        /// <summary>
        /// The hit-testing repeats Draw's grid (60-pixel squares from (850, 250), a 70-pixel step,
        /// five per row) so each hover area matches its icon; the comparisons are strict, so an
        /// icon's border pixels do not count as hover.
        /// </summary>
        public void Update()
        {
            int posX = 850;
            int posY = 250;
            int num = 0;
            MouseState mouseState = Mouse.GetState();

            foreach (Achevement item in lstUnlockedAchievement)
            {
                if (mouseState.Position.X > posX && mouseState.Position.X < posX + 60 &&
                    mouseState.Position.Y > posY && mouseState.Position.Y < posY + 60)
                {
                    item.mouseOver = true;
                }
                else
                {
                    item.mouseOver = false;
                }
                posX += 70;
                num++;
                if (num == 5)
                {
                    num = 0;
                    posX = 850;
                    posY += 70;
                }
            }
        }
        #endregion

    }
}
