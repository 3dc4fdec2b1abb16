/*
 * Holds the game's shared state as static members: option values, the achievement list with the
 * palette unlock counts derived from it, per-palette colours, asset caches, collision handling,
 * save and load, and the lookup of display text. initContent fills the texture, font, sound and
 * song dictionaries, keyed by asset path. The palette and sound getters later rebuild those same
 * keys from palette and paletteSonore, so both sides must follow one naming scheme. initAchevement
 * must run before loadSave, which copies saved flags onto lstAchevement by position; Save writes
 * them back in the same order. Intersect resolves a hit between a game object and a character by
 * applying damage, push, sound and particles; it creates Random when it is missing, and the colour
 * and sound helpers draw from Random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace PjtJeu.Classe
{
    /// <summary>
    /// The XmlInclude attributes list this class and SaveGameData. SaveGameData is the type that
    /// Save and loadSave hand to XmlSerializer, and every persisted value passes through an
    /// instance of it.
    /// </summary>
    [XmlInclude(typeof(Helper))]
    [XmlInclude(typeof(SaveGameData))]
    static class Helper
    {
        /// <summary>
        /// Particle setting that is copied to and from the save file; it is kept as a plain int.
        /// </summary>
        public static int OptParticules = 0;
        /// <summary>
        /// Music volume as a percentage; loadSave divides it by 100 for MediaPlayer.Volume, so 100
        /// gives 1.0 and 40 gives 0.4.
        /// </summary>
        public static int OptVolumeMusique = 100;
        /// <summary>
        /// Sound-effect volume as a percentage; PlaySoundEffect divides it by 100f, so the default
        /// 100 plays at full volume 1.0.
        /// </summary>
        public static int OptVolumeBruitage = 100;
        /// <summary>
        /// Language selector read by getText: 1 picks the French strings, 2 the English ones, and
        /// any other value makes every lookup return "error". The default 2 holds until loadSave
        /// replaces it with the saved value.
        /// </summary>
        public static int OptLanguage = 2;

        //GameJoltAPI
        public static GameJoltAPI.TrophyClient tc;

        public static GameJoltAPI.SessionClient sc;

        //Achevement
        public static List<Achevement> lstAchevement;

        /// <summary>
        /// These are the counts of unlocked achievements at which a palette unlocks.
        /// numberOfPalette's 1 + n/4 steps up at 4, 8, 12, 16, 20 and 24, and numberOfPaletteSonore
        /// changes at 8, 14 and 20; together they give exactly this list, so keep it in step with
        /// both properties if either formula changes.
        /// </summary>
        public static List<int> ProchainDebloquable = new List<int>() { 4, 8, 12, 14, 16, 20, 24 };
        /// <summary>
        /// Each entry gets an icon asset path, a group name, the getText keys for the group title
        /// and the entry description, a numeric goal and an identifier string. Position in the list
        /// is part of the save format, because Save and loadSave store the flags by index. Append
        /// new entries at the end; inserting one in the middle shifts existing saves onto the wrong
        /// achievements.
        /// </summary>
        public static void initAchevement(ContentManager content)
        {
            // A fresh list replaces any earlier one, so IsSucceded values set on the previous
            // objects are lost; loadSave must run after this call to restore them.
            lstAchevement = new List<Achevement>();

            //Progression
            lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "Progression", "Defis_ProgressionTitre", "Defis_Progression1", 16, "64608"));
            // The icon index 1 to 5 follows the entry's rank within its group, and the goals rise
            // with it. For Progression the goal matches the wave number in the description text,
            // for example 16 for "Reach wave 16".
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "Progression", "Defis_ProgressionTitre", "Defis_Progression2", 31, "64609"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "Progression", "Defis_ProgressionTitre", "Defis_Progression3", 46, "64610"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "Progression", "Defis_ProgressionTitre", "Defis_Progression4", 61, "64611"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "Progression", "Defis_ProgressionTitre", "Defis_Progression5", 81, "64612"));

            //PasDegat
            lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "PasDegat", "Defis_PasDegatTitre", "Defis_PasDegat1", 5, "64613"));
            // The no-damage goals 5, 10, 17, 23 and 30 are the same figures that the
            // Defis_PasDegat texts show in both languages.
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "PasDegat", "Defis_PasDegatTitre", "Defis_PasDegat2", 10, "64614"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "PasDegat", "Defis_PasDegatTitre", "Defis_PasDegat3", 17, "64615"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "PasDegat", "Defis_PasDegatTitre", "Defis_PasDegat4", 23, "64616"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "PasDegat", "Defis_PasDegatTitre", "Defis_PasDegat5", 30, "64617"));

            //PasDegatConsecutif
            lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "PasDegatConsecutif", "Defis_PasDegatConsecutifTitre", "Defis_PasDegatConsecutif1", 3, "64618"));
            // The consecutive no-damage goals 3, 6, 9, 12 and 16 repeat the figures in the
            // Defis_PasDegatConsecutif texts.
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "PasDegatConsecutif", "Defis_PasDegatConsecutifTitre", "Defis_PasDegatConsecutif2", 6, "64619"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "PasDegatConsecutif", "Defis_PasDegatConsecutifTitre", "Defis_PasDegatConsecutif3", 9, "64620"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "PasDegatConsecutif", "Defis_PasDegatConsecutifTitre", "Defis_PasDegatConsecutif4", 12, "64621"));
			lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "PasDegatConsecutif", "Defis_PasDegatConsecutifTitre", "Defis_PasDegatConsecutif5", 16, "64622"));


			//BossParfait
			lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "BossParfait", "Defis_BossParfaitTitre", "Defis_BossParfait1", 1, "64623"));
            // The perfect-boss goals run from 1 to 5, one step per entry.
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "BossParfait", "Defis_BossParfaitTitre", "Defis_BossParfait2", 2, "64624"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "BossParfait", "Defis_BossParfaitTitre", "Defis_BossParfait3", 3, "64625"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "BossParfait", "Defis_BossParfaitTitre", "Defis_BossParfait4", 4, "64626"));
			lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "BossParfait", "Defis_BossParfaitTitre", "Defis_BossParfait5", 5, "64627"));

			//Multiplicateur
			lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "Multiplicateur", "Defis_MultiplicateurTitre", "Defis_Multiplicateur1", 5, "64628"));
            // The multiplier goals 5, 9, 13, 17 and 20 match the "x5" to "x20" figures in the
            // Defis_Multiplicateur texts.
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "Multiplicateur", "Defis_MultiplicateurTitre", "Defis_Multiplicateur2", 9, "64629"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "Multiplicateur", "Defis_MultiplicateurTitre", "Defis_Multiplicateur3", 13, "64630"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "Multiplicateur", "Defis_MultiplicateurTitre", "Defis_Multiplicateur4", 17, "64631"));
			lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "Multiplicateur", "Defis_MultiplicateurTitre", "Defis_Multiplicateur5", 20, "64632"));

			//Score
			lstAchevement.Add(new Achevement(content, "Icones/Achevement1", "Score", "Defis_ScoreTitre", "Defis_Score1", 50000, "64633"));
            // The score goals are raw points, from 50000 up to 500000; the description texts write
            // them with a space, for example "50 000".
            lstAchevement.Add(new Achevement(content, "Icones/Achevement2", "Score", "Defis_ScoreTitre", "Defis_Score2", 100000, "64634"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement3", "Score", "Defis_ScoreTitre", "Defis_Score3", 150000, "64635"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement4", "Score", "Defis_ScoreTitre", "Defis_Score4", 250000, "64636"));
            lstAchevement.Add(new Achevement(content, "Icones/Achevement5", "Score", "Defis_ScoreTitre", "Defis_Score5", 500000, "64637"));


            
        }

        /// <summary>
        /// Counts the entries whose IsSucceded is true, scanning the whole list again on every
        /// read. Both palette-count properties call it, so their results follow any flag change
        /// immediately.
        /// </summary>
        public static int numberOfUnlockedAchievement
        {
            get
            {
                // Before initAchevement has run the list is null and the count is 0, which makes
                // numberOfPalette and numberOfPaletteSonore both 1.
                if (lstAchevement != null)
                {
                    return lstAchevement.FindAll(x => x.IsSucceded).Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns a fixed logical height of 720 without querying the graphics device, so the value
        /// is the same in windowed and full-screen mode.
        /// </summary>
        public static int GetWindowHeight()
        {
			return 720;
        }

        /// <summary>
        /// Returns a fixed width of 1280; together with GetWindowHeight it forms a constant 1280 by
        /// 720 size.
        /// </summary>
        public static int GetWindowWidth()
        {
			return 1280;
        }
        
        /// <summary>
        /// Number of visual palettes, matching the seven case values 0 to 6 handled by the palette
        /// switches; initContent also loops over this count to find the sprite sets it must load.
        /// </summary>
        public static int numberOfPaletteTotal = 7;
        /// <summary>
        /// Visual palettes available to the player: one at the start plus one per four unlocked
        /// achievements, capped at numberOfPaletteTotal. For example, 10 unlocked gives 1 +
        /// trunc(10/4) = 3, and 30 unlocked gives 1 + 7 = 8, which is capped to 7.
        /// </summary>
        public static int numberOfPalette
        {
            get
            {

                // Dividing by 4f and truncating equals integer division for a non-negative count.
                // The result first reaches 7 at 24 unlocked achievements, and the cap branch takes
                // over from 28.
                if (1 + (int)Math.Truncate(numberOfUnlockedAchievement / 4f) > numberOfPaletteTotal)
                {
                    return numberOfPaletteTotal;
                }
                else
                {
                    return 1 + (int)Math.Truncate(numberOfUnlockedAchievement / 4f);
                }
            }
        }

		/// <summary>
		/// Index of the current visual palette, 0 to 6. GetPaletteName and every colour getter
		/// switch on it, Save and loadSave persist it, and any value outside 0 to 6 reaches the
		/// default branches.
		/// </summary>
		public static int palette = 0;
		/// <summary>
		/// Returns the display name of the current palette. This switch and the ones that follow
		/// list their cases out of numeric order (0, 3, 1, 6, 4, 5, 2), so find a palette by its
		/// case value, not by its position. An out-of-range value gives "Erreur".
		/// </summary>
		public static string GetPaletteName()
		{
			switch (palette)
			{
				case 0:
					return "Red";
				case 3:
					return "NeoNeon";
				case 1:
					return "Blue";
				case 6:
					// Palette 6 is the one whose main colour drifts over time and whose other
					// colours are drawn at random on each call.
					return "Random";
				case 4:
					return "White";
				case 5:
					return "Bread";
				case 2:
					return "Neon";
				default:
					return "Erreur";
			}
		}

		/// <summary>
		/// Maps a visual palette to the sprite-set number used in asset paths such as
		/// Ennemies/Palette{n}/...: palettes 0, 1, 4 and 6 share set 0, palettes 2 and 3 share set
		/// 1, and palette 5 alone uses set 2. It takes the palette as a parameter instead of
		/// reading palette, so initContent can walk every palette.
		/// </summary>
		public static int GetPaletteSprite(int numPalette)
		{
			switch (numPalette)
			{
				case 0:
					return 0;
				case 3:
					return 1;
				case 1:
					return 0;
				case 6:
					return 0;
				case 4:
					return 0;
				case 5:
					return 2;
				case 2:
					return 1;
				default:
					// An unknown palette gives -1, which no sprite-set folder loaded by
					// initContent uses.
					return -1;
			}
		}

		/// <summary>
		/// Gate for generateRandomColor. While it is false, the next call moves the drifting colour
		/// one step and sets it to true; while it is true, calls return the same colour unchanged.
		/// Only this method sets it, so the colour advances once each time the public flag is
		/// cleared.
		/// </summary>
		public static bool onceRandomColor = false;
		/// <summary>
		/// Current colour of palette 6. It starts as Color.White, which generateRandomColor treats
		/// as the sign that no target has been chosen yet.
		/// </summary>
		static Color MainRandomColor = Color.White;
		/// <summary>
		/// Colour that MainRandomColor drifts toward. Each channel comes from Random.Next(125,
		/// 255), which gives 125 to 254, so the target is never pure white.
		/// </summary>
		static Color MainRandomColorObjectif = Color.White;
		/// <summary>
		/// Returns a slowly changing colour: each step moves R, G and B by at most one unit toward
		/// the target, and a new target is drawn once all three channels match it. Example: going
		/// from (255,255,255) toward (200,130,240), one step gives (254,254,254). B arrives after
		/// 15 steps, R after 55 and G after 125, so the target changes after the 125th step. Random
		/// must be non-null.
		/// </summary>
		static Color generateRandomColor()
		{
			// The target is checked before stepping. On the call whose step reaches the target,
			// the old target is still returned, and the replacement is drawn on a following call.
			if (MainRandomColor == Color.White || MainRandomColor == MainRandomColorObjectif)
			{
				MainRandomColorObjectif = new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
			}

			if (!onceRandomColor)
			{
				// Each channel moves toward its own target value by one unit, and a channel that
				// already matches is left alone, so the channels finish at different times.
				if (MainRandomColor.R > MainRandomColorObjectif.R) MainRandomColor.R--;
				if (MainRandomColor.R < MainRandomColorObjectif.R) MainRandomColor.R++;
				if (MainRandomColor.G > MainRandomColorObjectif.G) MainRandomColor.G--;
				if (MainRandomColor.G < MainRandomColorObjectif.G) MainRandomColor.G++;
				if (MainRandomColor.B > MainRandomColorObjectif.B) MainRandomColor.B--;
				if (MainRandomColor.B < MainRandomColorObjectif.B) MainRandomColor.B++;
				// Setting the flag here means repeated calls return the same colour until the flag
				// is cleared again.
				onceRandomColor = true;
			}

			return MainRandomColor;
		}

		/// <summary>
		/// Primary colour for each palette. Every palette returns a constant except 6, which takes
		/// its value from generateRandomColor and so changes over time.
		/// </summary>
		public static Color GetPaletteMainColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(255, 0, 0);
				case 3:
					return new Color(0, 255, 0);
				case 1:
					return new Color(77, 175, 255);
				case 6:
					// This is the only case with side effects: it may pick a new drift target and,
					// when onceRandomColor is false, advance the colour.
					return generateRandomColor();
				case 4:
					return new Color(255, 255, 255);
				case 5:
					return new Color(102, 51, 0);
				case 2:
					return new Color(255, 20, 147);
				default:
					// An out-of-range palette gives black here and in the other colour getters.
					return Color.Black;
			}
		}

		/// <summary>
		/// Text is white for every palette except 4, which uses grey (180,180,180); palette 4 is
		/// also the one whose main colour is white.
		/// </summary>
		public static Color GetTextColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(255, 255, 255);
				case 3:
					return new Color(255, 255, 255);
				case 1:
					return new Color(255, 255, 255);
				case 6:
					return new Color(255, 255, 255);
				case 4:
					return new Color(180, 180, 180);
				case 5:
					return new Color(255, 255, 255);
				case 2:
					return new Color(255, 255, 255);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// White for every palette except 3, which returns cyan (0,255,255).
		/// </summary>
		public static Color GetApparitionColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(255, 255, 255);
				case 3:
					return new Color(0, 255, 255);
				case 1:
					return new Color(255, 255, 255);
				case 6:
					return new Color(255, 255, 255);
				case 4:
					return new Color(255, 255, 255);
				case 5:
					return new Color(255, 255, 255);
				case 2:
					return new Color(255, 255, 255);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// For palettes 0, 1, 3 and 4 the enemy colour equals the palette's main colour. Palette 2
		/// uses red instead of its pink main colour, and palette 5 uses white instead of its brown
		/// one.
		/// </summary>
		public static Color GetEnnemyColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(255, 0, 0);
				case 3:
					return new Color(0, 255, 0);
				case 1:
					return new Color(77, 175, 255);
				case 6:
					// Each channel is drawn from 125 to 254, the same range as the drift target,
					// but a new colour is drawn on every call. Two calls in a row therefore
					// usually differ, and Random must already be assigned.
					return new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
				case 4:
					return new Color(255, 255, 255);
				case 5:
					return new Color(255, 255, 255);
				case 2:
					return new Color(255, 0, 0);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Colour of enemy shots, set for each palette independently of the enemy colour; palette 6
		/// again draws a new random colour on every call.
		/// </summary>
		public static Color GetEnnemyShootColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(255, 120, 50);
				case 3:
					return new Color(255, 0, 0);
				case 1:
					return new Color(0, 255, 255);
				case 6:
					return new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
				case 4:
					return new Color(255, 255, 255);
				case 5:
					return new Color(255, 255, 255);
				case 2:
					return new Color(255, 255, 0);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Player colour for each palette; several palettes use a colour far from their main
		/// colour, for example green for palette 0, whose main colour is red.
		/// </summary>
		public static Color GetPlayerColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(0, 255, 0);
				case 3:
					return new Color(255, 116, 0);
				case 1:
					return new Color(255, 212, 23);
				case 6:
					return new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
				case 4:
					return new Color(255, 255, 255);
				case 5:
					return new Color(161, 120, 63);
				case 2:
					return new Color(0, 255, 255);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Secondary player colour. Palette 4 gives black (0,0,0), the opposite of its white player
		/// colour, and palette 3 repeats its orange player colour.
		/// </summary>
		public static Color GetSubPlayerColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(127, 255, 255);
				case 3:
					return new Color(255, 116, 0);
				case 1:
					return new Color(255, 255, 127);
				case 6:
					return new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
				case 4:
					return new Color(0, 0, 0);
				case 5:
					return new Color(207, 170, 120);
				case 2:
					return new Color(255, 20, 147);
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// Palette 4 again returns black and palette 5 pure red; palette 2 reuses its pink main
		/// colour (255,20,147).
		/// </summary>
		public static Color GetPlayerGameObjectColor()
		{
			switch (palette)
			{
				case 0:
					return new Color(220, 220, 220);
				case 3:
					return new Color(255, 222, 0);
				case 1:
					return new Color(255, 119, 0);
				case 6:
					return new Color(Random.Next(125, 255), Random.Next(125, 255), Random.Next(125, 255));
				case 4:
					return new Color(0, 0, 0);
				case 5:
					return new Color(255, 0, 0);
				case 2:
					return new Color(255, 20, 147);
				default:
					return Color.Black;
			}
		}

		//Musique
		public static int numberOfPaletteSonoreTotal = 4;
		/// <summary>
		/// Index of the current sound palette, 0 to 3. It becomes the number in every FX/Palette{n}
		/// and Musiques/Palette{n} key that the sound getters build, so it must stay inside the
		/// range initContent loads, or those lookups throw KeyNotFoundException.
		/// </summary>
		public static int paletteSonore = 0;
		/// <summary>
		/// Sound palettes available: 1 below 8 unlocked achievements, 2 from 8 to 13, 3 from 14 to
		/// 19 and all 4 from 20 up. For example, 15 unlocked gives 3.
		/// </summary>
		public static int numberOfPaletteSonore
        {
            get
            {
                if (numberOfUnlockedAchievement < 8)
                {
                    return 1;
                }
                else if (numberOfUnlockedAchievement < 14)
                {
                    return 2;
                }
                else if (numberOfUnlockedAchievement < 20)
                {
                    return 3;
                }
                else
                {
                    return numberOfPaletteSonoreTotal;
                }
            }
        }

        /// <summary>
        /// Returns the name of the current sound palette through getText, so the result follows
        /// OptLanguage; an index outside 0 to 3 returns "Erreur", which is not translated.
        /// </summary>
        public static string GetPaletteSonoreName()
        {
            switch (paletteSonore)
            {
				case 0:
					return Helper.getText("Menu_MusiqueDefault");
				case 1:
					return Helper.getText("Menu_MusiqueNeon");
				case 2:
					return Helper.getText("Menu_Musique8Bit");
				case 3:
					return Helper.getText("Menu_MusiqueCanard");
				default:
					return "Erreur";
			}
		}

		/// <summary>
		/// Reassigned from textures["rectangle"] on each DrawRectangle call.
		/// </summary>
		static Texture2D rectangle = null;

		/// <summary>
		/// Texture cache keyed by content asset name. initContent fills it with Add and loadContent
		/// fills it on demand, and both use the same keys. Because Dictionary.Add throws on an
		/// existing key, initContent must run before loadContent is used for any of the same names.
		/// </summary>
		public static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		/// <summary>
		/// Keyed by FX/Palette{n}/{name} for n from 0 to numberOfPaletteSonoreTotal - 1; the sound
		/// getters rebuild these keys from paletteSonore.
		/// </summary>
		public static Dictionary<string, SoundEffect> soundEffects = new Dictionary<string, SoundEffect>();

		/// <summary>
		/// Four fonts keyed by their asset path, loaded once by initContent.
		/// </summary>
		public static Dictionary<string, SpriteFont> spritefonts = new Dictionary<string, SpriteFont>();

		/// <summary>
		/// Holds a battle song and a boss song for each sound palette, plus one menu song shared by
		/// all of them.
		/// </summary>
		public static Dictionary<string, Song> songs = new Dictionary<string, Song>();

		/// <summary>
		/// Best score; Save writes it to the save file and loadSave restores it.
		/// </summary>
		public static int ScoreMaximal = 0;

		/// <summary>
		/// Builds the key from paletteSonore; for example, paletteSonore 1 looks up
		/// "Musiques/Palette1/BattleMusic1". initContent must have run first, or the indexer throws
		/// KeyNotFoundException.
		/// </summary>
		public static Song GetGameBattleSong()
        {
			return songs["Musiques/Palette" + paletteSonore + "/BattleMusic1"];
		}

		/// <summary>
		/// Boss counterpart of the battle song, selected the same way from paletteSonore.
		/// </summary>
		public static Song GetGameBossSong()
        {
			return songs["Musiques/Palette" + paletteSonore + "/BossMusic1"];
		}

		/// <summary>
		/// The menu song is the same for every sound palette; initContent loads it once, outside
		/// the per-palette loop.
		/// </summary>
		public static Song GetGameMenuSong()
        {
			return songs["Musiques/MenuMusic"];
		}

		/// <summary>
		/// Each effect getter below looks up FX/Palette{paletteSonore}/{name}; with paletteSonore 2
		/// this one returns the entry loaded from FX/Palette2/shoot. The names must match those
		/// added in the sound loop of initContent.
		/// </summary>
		public static SoundEffect GetPlayerShootSound()
        {
			return soundEffects["FX/Palette" + paletteSonore + "/shoot"];
		}

		public static SoundEffect GetPlayerImpactSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/impact"];
		}

		/// <summary>
		/// Player and enemy explosions are separate assets within each sound palette.
		/// </summary>
		public static SoundEffect GetPlayerExplosionSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/explosionPlayer"];
		}

		public static SoundEffect GetEnnemyExplosionSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/explosionEnnemy"];
		}

		public static SoundEffect GetEnnemyShootSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/ennemyShoot"];
		}

		public static SoundEffect GetEnnemyImpactSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/ennemyImpact"];
		}

		public static SoundEffect GetFlammeImpactSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/flammeImpact"];
		}

		public static SoundEffect GetFlammeShootSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/flammeShoot"];
		}

		/// <summary>
		/// Each of these names is loaded for all four sound palettes, so every palette folder needs
		/// its own copy of every file.
		/// </summary>
		public static SoundEffect GetFoudreSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/foudre"];
		}

		public static SoundEffect GetSeismeSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/seisme"];
		}

		public static SoundEffect GetDuckShootSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/duckShoot"];
		}

		/// <summary>
		/// Menu sounds also depend on the current sound palette, so a change to paletteSonore takes
		/// effect on the next lookup.
		/// </summary>
		public static SoundEffect GetMenuChangerOption()
        {
			return soundEffects["FX/Palette" + paletteSonore + "/menuChangerOption"];
		}

		public static SoundEffect GetMenuRetour()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/menuRetour"];
		}

		public static SoundEffect GetMenuSelection()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/menuSelection"];
		}

		/// <summary>
		/// This getter returns the entry named "slash", although the method has a different name;
		/// search for "slash" when replacing the file.
		/// </summary>
		public static SoundEffect GetPiquesSound()
		{
			return soundEffects["FX/Palette" + paletteSonore + "/slash"];
		}

		/// <summary>
		/// Fire and forget: MonoGame takes a pooled instance per call and reuses it once it has
		/// played, so the same effect can overlap itself.
		/// </summary>
		public static void PlaySoundEffect(SoundEffect effect, bool pitchVariation = true)
		{

			// The pitch is NextDouble()/2 - 0.25, which spreads from -0.25 to just under 0.25 on
			// MonoGame's -1 to 1 octave scale, so repeated plays vary slightly. With
			// pitchVariation false the effect plays at its recorded pitch, and Random must be
			// non-null when variation is on.
			float pitch = pitchVariation ? (float)(Random.NextDouble() / 2 - 0.25) : 0f;
			// The volume is OptVolumeBruitage/100f, so 60 gives 0.6; a pan of 0 keeps the sound
			// centred.
			effect.Play(Helper.OptVolumeBruitage / 100f, pitch, 0f);
		}

		//Utility
		public static Random Random;

		/// <summary>
		/// Atan2(X, -Y) measures the angle clockwise from straight up in screen coordinates, where
		/// Y grows downward: (0,-1) gives 0, (1,0) gives π/2 and (0,1) gives π.
		/// </summary>
		public static float Vector2ToRadian(Vector2 direction)
		{
			return (float)Math.Atan2(direction.X, -direction.Y);
		}

		/// <summary>
		/// Uses cos for X and sin for Y, so angle 0 points along +X, while in Vector2ToRadian it
		/// points up. The two zero directions are a quarter turn apart: Vector2ToRadian((1,0)) is
		/// π/2, and RadianToVector2(π/2) is (0,1).
		/// </summary>
		public static Vector2 RadianToVector2(float angle)
		{
			return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
		}

		/// <summary>
		/// Returns true whenever the two touch, even if no damage follows, and false if e2 ignores
		/// game objects or e1 is already marked for deletion. On contact it flags e1 as colliding.
		/// Only when inflictDammage yields a value does it play the impact sound, push e2, apply
		/// the damage and spawn hit particles. Subclasses are recognised by their runtime type
		/// name, so renaming a class such as Mur, Flamme or an enemy type changes this behaviour.
		/// </summary>
		public static bool Intersect(GameObject e1, Character e2)
		{
			bool enContact = false;

			// Checked first, so a character that opts out of game-object collisions never has its
			// rectangle computed here.
			if(!e2.collisionsGameObject)
            {
				return false;
            }

			// A game object already marked for deletion neither hits nor reports contact, so it
			// cannot damage anything after being marked.
			if (!e1.toBeDeleted)
			{
				// Random is created here if it is still null, because the sound and palette-5
				// particle code below draws from it.
				if(Helper.Random == null) Helper.Random = new Random();

				// Both rotated rectangles are rebuilt on each call from the objects' current
				// state.
				RotatedRectangle e1rect = e1.GetRotatedRectangle();
				RotatedRectangle e2rect = e2.GetRotatedRectangle();

				enContact = e1rect.Intersects(e2rect);

				// If the rectangles miss, e1.ray is tested against e2.ray, so a hit counts when
				// either test succeeds.
				if (!enContact)
				{
					enContact = e1.ray.Intersects(e2.ray);
				}

				if (enContact)
				{
					// IsColliding is set on e1 for any contact, including contacts that deal no
					// damage.
					e1.IsColliding = true;

					// Read before SubitDegat runs, so particles outside palette 5 use e2's colour
					// at the moment of impact, while the palette-5 default branch reads e2.Color
					// afterwards.
					Color couleurAffectee = e2.Color;

					// A null result means this contact deals no damage: no sound, push, damage or
					// particles follow, although the method still returns true.
					int? dammage = e1.inflictDammage();
					if (dammage.HasValue)
					{
						// A character whose runtime type is named Mur takes hits silently; every
						// other type plays e1's impact sound with pitch variation.
						if (!e2.GetType().Name.Equals("Mur"))
						{
							PlaySoundEffect(e1.soundImpact);
						}

						//Bouge en fonction de la direction
						if (!e2.unmovable)
						{
							// The push target is the midpoint of the two positions, and the speed
							// passed is -pushPower/14, which is -2 for a pushPower of 28.
							// Unmovable characters are never pushed, and a Flamme never pushes.
							Vector2 destination = new Vector2((e1.Position.X + e2.Position.X) / 2, (e1.Position.Y + e2.Position.Y) / 2);
							if(e1.GetType().Name != "Flamme")
                            {
								// A new behaviour is appended on every damaging hit, so several
								// hits in quick succession queue several pushes.
								e2.lstComportementMovable.Add(new AvancerVersPoint(destination, -e1.pushPower / 14f, 150, 150, true, true));
							}
						}

						// The damage is applied after the push is queued and before the particles
						// are spawned.
						e2.SubitDegat(dammage);

						// Particles are skipped entirely when e1.particleEnabled is false; this
						// method does not consult OptParticules.
						if (e1.particleEnabled)
						{
							// Palette 5, the only palette on sprite set 2, picks the particle
							// colour from e2's runtime type name, with a fixed range for each
							// channel in each group; every other palette uses couleurAffectee.
							if (palette == 5)
							{
								switch (e2.GetType().Name)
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
										// Each burst spawns 10 particles at e2's position with
										// direction e1.Angle minus a quarter turn. This group
										// draws R and G from 204 to 254 and B from 0 to 99.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, new Color(Random.Next(204, 255), Random.Next(204, 255), Random.Next(0, 100)), e1.Angle - MathHelper.PiOver2);
										break;
									case "Ennemy001_Base":
									case "Ennemy004_Canon":
										// Green-dominant range: R 0 to 99, G 102 to 254, B 0 to
										// 49.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, new Color(Random.Next(0, 100), Random.Next(102, 255), Random.Next(0, 50)), e1.Angle - MathHelper.PiOver2);
										break;
									case "Ennemy004_Base":
									case "Ennemy005":
									case "Ennemy006":
									case "Ennemy106":
									case "Ennemy016_1":
									case "Ennemy016_2":
									case "Ennemy016_3":
									case "Ennemy016_4":
									case "Ennemy016_5":
									case "Ennemy016_6":
										// Ennemy006 gets an extra burst of 5 before the shared
										// one, so it emits 15 particles in total.
										if (e2.GetType().Name == "Ennemy006")
										{
											//Les particules des "cornes" de l'ennemi 6 sont en plus
											e1.level.particleEngine.GenerateHitParticle(e2.Position, 5, new Color(Random.Next(102, 255), Random.Next(0, 30), Random.Next(0, 30)), e1.Angle - MathHelper.PiOver2);
										}
										// Shared range for this group: R 132 to 177, G 57 to 84, B
										// 17 to 43.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, new Color(Random.Next(132, 178), Random.Next(57, 85), Random.Next(17, 44)), e1.Angle - MathHelper.PiOver2);
										break;
									case "Ennemy003_Bouclier":
									case "Ennemy008":
									case "Ennemy008_disque":
									case "Ennemy011":
									case "Ennemy015":
									case "Ennemy017":
										// Ennemy011 likewise adds 5 particles of its own before
										// the shared burst.
										if (e2.GetType().Name == "Ennemy011")
										{
											//Les particules des "antennes" de l'ennemi 11 sont en plus
											e1.level.particleEngine.GenerateHitParticle(e2.Position, 5, new Color(Random.Next(102, 255), Random.Next(200, 255), Random.Next(0, 100)), e1.Angle - MathHelper.PiOver2);
										}
										// Near-white range, each channel from 230 to 254.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, new Color(Random.Next(230, 255), Random.Next(230, 255), Random.Next(230, 255)), e1.Angle - MathHelper.PiOver2);
										break;
									case "Ennemy012":
									case "Ennemy012_Kamikaze":
									case "Ennemy012_Shield":
									case "Ennemy114":
										// Near-black range, each channel from 0 to 49.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, new Color(Random.Next(0, 50), Random.Next(0, 50), Random.Next(0, 50)), e1.Angle - MathHelper.PiOver2);
										break;
									default:
										// Type names not listed fall back to e2.Color, read now,
										// after SubitDegat has run.
										e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, e2.Color, e1.Angle - MathHelper.PiOver2);
										break;
								}
							}
							else
							{
								// Same 10-particle burst, using the colour captured before the
								// damage.
								e1.level.particleEngine.GenerateHitParticle(e2.Position, 10, couleurAffectee, e1.Angle - MathHelper.PiOver2);
							}
						}
					}
				}
			}

			// False when there is no contact or e1 was marked for deletion; true on any contact,
			// whether or not it dealt damage.
			return enContact;
		}

		/// <summary>
		/// Tests two characters with rotated rectangles only, without the ray test, and both must
		/// accept character collisions. On overlap at most one flag is set: an unmovable e1 is
		/// flagged; otherwise e2 is flagged if it is movable. When e1 is movable and e2 unmovable,
		/// neither is flagged, but the method still returns true, so the argument order decides
		/// which object gets IsColliding.
		/// </summary>
		public static bool Intersect(Character e1, Character e2)
		{
			if (!e1.collisionsCharacter || !e2.collisionsCharacter)
			{
				return false;
			}

			if (e1.GetRotatedRectangle().Intersects(e2.GetRotatedRectangle()))
			{
				if (e1.unmovable) e1.IsColliding = true;
				else if (!e2.unmovable) e2.IsColliding = true;

				return true;
			}

			return false;
		}

		/// <summary>
		/// 180 degrees gives π, and 90 gives π/2.
		/// </summary>
		public static double DegreeToRadian(double angle)
		{
			return Math.PI * angle / 180.0;
		}

		/// <summary>
		/// π gives 180 degrees, and π/2 gives 90.
		/// </summary>
		public static double RadianToDegree(double angle)
		{
			return angle * (180.0 / Math.PI);
		}

		/// <summary>
		/// Draws a filled rectangle in color, then iconTexture inset by one pixel on every side, so
		/// the fill shows as a one-pixel border; for coords (10,10,50,50) the icon covers
		/// (11,11,48,48). The icon rotates about its top-left corner because the origin is
		/// Vector2.Zero. Needs "rectangle" loaded by initContent and a spriteBatch already inside
		/// Begin.
		/// </summary>
		public static void DrawRectangle(ContentManager content, Rectangle coords, Color color, SpriteBatch spriteBatch, GraphicsDeviceManager graphics, Texture2D iconTexture, float angle = 0)
		{
			rectangle = textures["rectangle"];

			spriteBatch.Draw(rectangle, coords, color);
			spriteBatch.Draw(iconTexture, new Rectangle(coords.X + 1, coords.Y + 1, coords.Width - 2, coords.Height - 2), null, Color.White, angle, Vector2.Zero, SpriteEffects.None, 0);
		}

		/// <summary>
		/// Loads every asset that the dictionaries serve and must run exactly once: each entry is
		/// added with Dictionary.Add, which throws ArgumentException on an existing key, so a
		/// second call fails on the first texture. Textures are loaded per sprite set, fonts and
		/// shared textures once, and sounds and songs per sound palette.
		/// </summary>
		public static void initContent(ContentManager content)
        {
			// Records the sprite sets already loaded. Palettes 0 to 6 map to sets 0, 0, 1, 1, 0,
			// 2, 0, so only sets 0, 1 and 2 are loaded, each once; without this check the second
			// palette on set 0 would add duplicate keys and throw.
			List<int> spritesCharges = new List<int>();
			for(int i = 0; i < numberOfPaletteTotal; i++)
            {
				if (!spritesCharges.Contains(GetPaletteSprite(i)))
				{
					spritesCharges.Add(GetPaletteSprite(i));
					// Every key equals the asset path passed to content.Load, so loadContent
					// called with the same path returns this cached texture without loading it
					// again. A new asset needs its file in every sprite-set folder.
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/DefaultEnnemy/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/DefaultEnnemy/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/DefaultEnnemy/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/DefaultEnnemy/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/Ennemy001_base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/Ennemy001_base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/Ennemy001_canon", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/Ennemy001_canon"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy001/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy002/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy002/shoot"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy002/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy002/base"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/shoot"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/shield", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy003/shield"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/turret", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/turret"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy004/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy005/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy005/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy005/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy005/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006_kamikaze0", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006_kamikaze0"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006_kamikaze1", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy006/Ennemy006_kamikaze1"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot2", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot2"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot3", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot3"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot4", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy007/shoot4"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/shoot"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/Ennemy008_base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/Ennemy008_base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/Ennemy008_disque", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy008/Ennemy008_disque"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy009/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy009/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy009/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy009/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy010/Ennemy010", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy010/Ennemy010"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy010/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy010/shoot"));

					// Ennemy011 has ten numbered textures, 1 to 10, plus its shot texture Tir011,
					// all loaded for each sprite set.
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/1", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/1"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/2", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/2"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/3", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/3"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/4", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/4"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/5", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/5"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/6", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/6"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/7", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/7"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/8", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/8"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/9", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/9"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/10", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/10"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/Tir011", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy011/Tir011"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Ennemy012", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Ennemy012"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Kamikaze012_0", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Kamikaze012_0"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Kamikaze012_1", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Kamikaze012_1"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Tir012", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Tir012"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Shield012", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy012/Shield012"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy013/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy013/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy013/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy013/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy014/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy014/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy014/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy014/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy015/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy015/base"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base1", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base1"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base2", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base2"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base3", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base3"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base4", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base4"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base5", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base5"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base6", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/base6"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/shoot"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/clone", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy016/clone"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy017/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy017/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy017/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy017/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy018/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy018/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy018/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy018/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy114/base", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy114/base"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy114/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy114/shoot"));

					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/Ennemy106", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/Ennemy106"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/Ennemy106_Spawn", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/Ennemy106_Spawn"));
					textures.Add("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/shoot", content.Load<Texture2D>("Ennemies/Palette" + GetPaletteSprite(i) + "/Ennemy106/shoot"));

					// GameObject, Backgrounds and Player textures follow the same Palette{n} path
					// scheme as the enemies.
					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/canard", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/canard"));
					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/flamme", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/flamme"));

					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Half Circle", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Half Circle"));
					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Lightning Segment", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Lightning Segment"));
					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Pixel", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/Foudre/Pixel"));

					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/BasicShoot/balle", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/BasicShoot/balle"));
					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/BasicShoot/balleG", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/BasicShoot/balleG"));

					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/missile", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/missile"));

					textures.Add("GameObject/Palette" + GetPaletteSprite(i) + "/disque", content.Load<Texture2D>("GameObject/Palette" + GetPaletteSprite(i) + "/disque"));

					textures.Add("Backgrounds/Palette" + GetPaletteSprite(i) + "/arenaBackground", content.Load<Texture2D>("Backgrounds/Palette" + GetPaletteSprite(i) + "/arenaBackground"));
					textures.Add("Backgrounds/Palette" + GetPaletteSprite(i) + "/brouillard", content.Load<Texture2D>("Backgrounds/Palette" + GetPaletteSprite(i) + "/brouillard"));

					textures.Add("Backgrounds/Palette" + GetPaletteSprite(i) + "/MainMenu", content.Load<Texture2D>("Backgrounds/Palette" + GetPaletteSprite(i) + "/MainMenu"));

					textures.Add("Player/Palette" + GetPaletteSprite(i) + "/player", content.Load<Texture2D>("Player/Palette" + GetPaletteSprite(i) + "/player"));
					textures.Add("Player/Palette" + GetPaletteSprite(i) + "/shield", content.Load<Texture2D>("Player/Palette" + GetPaletteSprite(i) + "/shield"));
				}
			}

			//Autre
			textures.Add("GameObject/Pique", content.Load<Texture2D>("GameObject/Pique"));
			// These textures have no palette variant and are loaded once, outside the loop, under
			// their plain asset names.
			textures.Add("Ennemies/Mur", content.Load<Texture2D>("Ennemies/Mur"));
			textures.Add("Apparition", content.Load<Texture2D>("Apparition"));

			// DrawRectangle reads this "rectangle" entry on every call.
			textures.Add("rectangle", content.Load<Texture2D>("rectangle"));
			textures.Add("Particle1", content.Load<Texture2D>("Particle1"));
			textures.Add("note", content.Load<Texture2D>("note"));

			textures.Add("rightClick", content.Load<Texture2D>("rightClick"));
			textures.Add("leftClick", content.Load<Texture2D>("leftClick"));
			textures.Add("rightClickColor", content.Load<Texture2D>("rightClickColor"));
			textures.Add("leftClickColor", content.Load<Texture2D>("leftClickColor"));

			// All palettes share the same fonts.
			spritefonts.Add("Font/5x5_square_tiny", content.Load<SpriteFont>("Font/5x5_square_tiny"));
			spritefonts.Add("Font/5x5_square_small", content.Load<SpriteFont>("Font/5x5_square_small"));
			spritefonts.Add("Font/5x5_square_medium", content.Load<SpriteFont>("Font/5x5_square_medium"));
			spritefonts.Add("Font/5x5_square_big", content.Load<SpriteFont>("Font/5x5_square_big"));

			//Son
			for (int i = 0; i < numberOfPaletteSonoreTotal; i++)
            {
				// Fifteen effects are loaded for each sound palette, from 0 to
				// numberOfPaletteSonoreTotal - 1. The name after the palette folder must match the
				// one the corresponding getter builds.
				soundEffects.Add("FX/Palette" + i + "/shoot", content.Load<SoundEffect>("FX/Palette" + i + "/shoot"));
				soundEffects.Add("FX/Palette" + i + "/impact", content.Load<SoundEffect>("FX/Palette" + i + "/impact"));
				soundEffects.Add("FX/Palette" + i + "/ennemyImpact", content.Load<SoundEffect>("FX/Palette" + i + "/ennemyImpact"));
				soundEffects.Add("FX/Palette" + i + "/flammeImpact", content.Load<SoundEffect>("FX/Palette" + i + "/flammeImpact"));
				soundEffects.Add("FX/Palette" + i + "/flammeShoot", content.Load<SoundEffect>("FX/Palette" + i + "/flammeShoot"));
				soundEffects.Add("FX/Palette" + i + "/duckShoot", content.Load<SoundEffect>("FX/Palette" + i + "/duckShoot"));
				soundEffects.Add("FX/Palette" + i + "/ennemyShoot", content.Load<SoundEffect>("FX/Palette" + i + "/ennemyShoot"));

				soundEffects.Add("FX/Palette" + i + "/menuChangerOption", content.Load<SoundEffect>("FX/Palette" + i + "/menuChangerOption"));
				soundEffects.Add("FX/Palette" + i + "/menuRetour", content.Load<SoundEffect>("FX/Palette" + i + "/menuRetour"));
				soundEffects.Add("FX/Palette" + i + "/menuSelection", content.Load<SoundEffect>("FX/Palette" + i + "/menuSelection"));

				soundEffects.Add("FX/Palette" + i + "/explosionPlayer", content.Load<SoundEffect>("FX/Palette" + i + "/explosionPlayer"));
				soundEffects.Add("FX/Palette" + i + "/explosionEnnemy", content.Load<SoundEffect>("FX/Palette" + i + "/explosionEnnemy"));

				soundEffects.Add("FX/Palette" + i + "/slash", content.Load<SoundEffect>("FX/Palette" + i + "/slash"));
				soundEffects.Add("FX/Palette" + i + "/seisme", content.Load<SoundEffect>("FX/Palette" + i + "/seisme"));
				soundEffects.Add("FX/Palette" + i + "/foudre", content.Load<SoundEffect>("FX/Palette" + i + "/foudre"));
			}

			// Songs use a separate loop over the same count, with two songs for each sound
			// palette.
			for (int i = 0; i < numberOfPaletteSonoreTotal; i++)
            {
				songs.Add("Musiques/Palette" + i + "/BattleMusic1", content.Load<Song>("Musiques/Palette" + i + "/BattleMusic1"));
				songs.Add("Musiques/Palette" + i + "/BossMusic1", content.Load<Song>("Musiques/Palette" + i + "/BossMusic1"));
			}

			// The menu song is loaded once, after the per-palette songs, under a key without a
			// palette number.
			songs.Add("Musiques/MenuMusic", content.Load<Song>("Musiques/MenuMusic"));
		}

        /// <summary>
        /// Returns a cached texture, loading and caching it on the first request; later calls with
        /// the same name skip the content pipeline. Names loaded by initContent are already
        /// present, so those same objects come back.
        /// </summary>
        public static Texture2D loadContent(ContentManager content, string texture)
        {
			if (textures.ContainsKey(texture))
			{
				return textures[texture];
			}
            else
            {
				// content.Load runs before Add, so if loading throws, nothing is cached under that
				// name.
				textures.Add(texture, content.Load<Texture2D>(texture));
				return textures[texture];
			}
		}

		/// <summary>
		/// Folder of save.sav under the user's personal documents folder; DoNotVerify returns the
		/// path without checking that the folder exists.
		/// </summary>
		static string savedFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify) + "/My Games/Red Aleph/";

		/// <summary>
		/// Restores options, palettes, best score, full-screen state and achievement flags from
		/// save.sav when the file exists; without the file nothing changes and the defaults remain.
		/// It must run after initAchevement, because flags are copied onto lstAchevement by index,
		/// and once World.graphics is available.
		/// </summary>
		public static void loadSave()
        {
			SaveGameData save;
			string path = Path.Combine(savedFilePath, "save.sav");

			if (File.Exists(path))
			{
				// The file is opened read-only; the finally block closes it even if
				// deserialization throws, and the exception still reaches the caller.
				FileStream saveFile = File.Open(path, FileMode.Open, FileAccess.Read);
				try
				{
					XmlSerializer xmlSerialiser = new XmlSerializer(typeof(SaveGameData));
					save = (SaveGameData)xmlSerialiser.Deserialize(saveFile);
					OptParticules = save.OptParticules;
					OptVolumeMusique = save.OptVolumeMusique;
					OptVolumeBruitage = save.OptVolumeBruitage;
					palette = save.Palette;
					paletteSonore = save.PaletteSonore;
					ScoreMaximal = save.ScoreMaximal;

					OptLanguage = save.Langue;

					// The music volume is applied at once, so a saved 75 becomes
					// MediaPlayer.Volume 0.75; sound effects pick up OptVolumeBruitage on their
					// next PlaySoundEffect call.
					MediaPlayer.Volume = OptVolumeMusique / 100f;

					// ToggleFullScreen flips the current mode, so this branch ends in full screen
					// only if the game is still windowed when loadSave runs. ApplyChanges then
					// commits the graphics settings.
					if(save.PleinEcran)
                    {
						World.graphics.ToggleFullScreen();
					}

					World.graphics.ApplyChanges();

					// The loop runs over the current list length and reads the saved list at the
					// same index, so saved flag i lands on lstAchevement[i]; the entry order in
					// initAchevement is therefore part of the save format.
					for (int i = 0; i < lstAchevement.Count; i++)
					{
						lstAchevement[i].IsSucceded = save.LstAchevement[i];
					}
				}
				finally
				{
					saveFile.Close();
				}
			}
		}

		/// <summary>
		/// Writes the current options, palettes, full-screen state, achievement flags and best
		/// score to save.sav as XML, replacing any previous file.
		/// </summary>
		public static void Save()
        {
			string path = Path.Combine(savedFilePath, "save.sav");

			// Deleting first matters because FileMode.OpenOrCreate does not truncate: if the new
			// XML were shorter than the old file, leftover bytes would remain after it.
			File.Delete(path);
			FileStream saveFile = File.Open(path, FileMode.OpenOrCreate);
			try
			{
				SaveGameData save = new SaveGameData();

				save.OptParticules = OptParticules;
				save.OptVolumeMusique = OptVolumeMusique;
				save.OptVolumeBruitage = OptVolumeBruitage;
				save.Palette = palette;
				save.PaletteSonore = paletteSonore;
				// Flags are appended in lstAchevement order, which matches the index-based copy in
				// loadSave.
				save.LstAchevement = new List<bool>();
				// The full-screen state is read from the live graphics manager, not from an option
				// field.
				save.PleinEcran = World.graphics.IsFullScreen;
				save.Langue = OptLanguage;

				foreach (Achevement a in lstAchevement)
				{
					save.LstAchevement.Add(a.IsSucceded);
				}

				save.ScoreMaximal = ScoreMaximal;

				// The extra-types array names SaveGameData itself, the same type as the root
				// object.
				XmlSerializer xmlSerialiser = new XmlSerializer(typeof(SaveGameData), new Type[] { typeof(SaveGameData) });

				xmlSerialiser.Serialize(saveFile, save);
			}
			finally
			{
				// Closing in finally releases the file even if serialization throws.
				saveFile.Close();
			}
		}

		/// <summary>
		/// Looks up a display string by key for the current OptLanguage: 1 searches the French
		/// table and 2 the English one. Keys must match exactly, including case, so
		/// "Menu_pleinEcranOui" and "Menu_PleinEcranNon" must be requested with their differing
		/// capitals. A key missing from the active table, or any other OptLanguage value, returns
		/// "error".
		/// </summary>
		public static string getText(string item)
        {
            // When OptLanguage is 1 and no French case matches, control leaves this switch, skips
            // the English block because OptLanguage is not 2, and returns "error"; there is no
            // fallback to English.
            if (OptLanguage == 1) //Fr
            {
                switch(item)
                {
					//Bouton menu
					case "Menu_Jouer":
						// A new key must be added to both tables, or one language shows "error"
						// for it.
						return "Jouer";
					case "Menu_Option":
						return "Options";
					case "Menu_Palette":
						return "Palette : ";
					case "Menu_PaletteGraphique":
						return "Graphique";
					case "Menu_Audio":
						return "Audio";
					case "Menu_Defi":
						return "Défis";
					case "Menu_Credit":
						return "Crédits";
					case "Menu_Quitter":
						return "Quitter";
					case "Menu_ParticuleHaut":
						return "Particules : élevées";
					case "Menu_ParticuleMoyen":
						return "Particules : moyennes";
					case "Menu_ParticuleBas":
						return "Particules : basses";
					case "Menu_ParticuleAucun":
						return "Particules : aucune";
					case "Menu_Musique":
						return "Musiques : ";
					case "Menu_Bruitage":
						return "Bruitages : ";
					case "Menu_pleinEcranOui":
						return "Plein écran : Oui";
					case "Menu_PleinEcranNon":
						return "Plein écran : Non";
					case "Menu_Langue":
						return "Langage : Français";
					case "Menu_Retour":
						return "Retour";
					case "Menu_Confirmer":
						return "Confirmer";
					case "Menu_Continuer":
						return "Continuer";
					case "Menu_RetourMenu":
						return "Retour au menu";
					case "Menu_MusiqueDefault":
						return "Défaut";
					case "Menu_MusiqueNeon":
						return "Néon";
					case "Menu_Musique8Bit":
						return "8-bits";
					case "Menu_MusiqueCanard":
						return "Canard";
					case "Menu_Record_Maximal":
						return "Record : ";
					//Credit
					case "Menu_Credit1":
						return "Créateurs : ";
					case "Menu_Credit2":
						return "Lucas Vellavex et Quentin Vellavex   contact : contact@arena-game.example";
					case "Menu_Credit3":
						return "Musiques et effet sonores : ";
					case "Menu_Credit4":
						return "In a heartbeat - Kevin MacLeod - http://incompetech.com/";
					case "Menu_Credit5":
						return "Boss Battle Theme - Cleyton R. Xavier - http://opengameart.org/users/doppelganger";
					case "Menu_Credit6":
						return "Red Doors v2.0 - Musique par Matthew Pablo - http://www.matthewpablo.com";
					case "Menu_Credit7":
						return ".:Arcade_5:.[Extended] - xenith800 - http://www.newgrounds.com/audio/listen/520917";
					case "Menu_Credit8":
						return "Battle Byte - JackySmiles - http://www.newgrounds.com/audio/listen/522782";
					case "Menu_Credit9":
						return "*Lost Forest* - XTheNewgrounder - http://www.newgrounds.com/audio/listen/682938";
					case "Menu_Credit10":
						return "Leaves - OcularNebula - http://www.newgrounds.com/audio/listen/514396";
					case "Menu_Credit11":
						return "FreeFlow w.i.p1 - 1zin1 - http://www.newgrounds.com/audio/listen/673010";
					case "Menu_Credit12":
						return "Certains effets sonores du jeu ont été créés par ViRiX Dreamcore (David McKee) https://soundcloud.com/virix";
					case "Menu_Credit13":
						return "Merci à :";
					case "Menu_Credit14":
						return "Monogame dont le framework nous aura servi de base pour notre jeu.";
					case "Menu_Credit15":
						return "discosultan pour Penumbra, qui gère nos effets de lumière : https://github.com/discosultan/penumbra";
					case "Menu_Credit16":
						return "Ainsi qu'à tous les testeurs qui nous ont permis d'améliorer le jeu au cours du développement !";
					case "Menu_Credit17":
						return "Crédits";
					case "Menu_CreditRetour":
						return "Retour";
					//Gamejolt
					case "Menu_connexionGamejolt":
						return "Connexion à Gamejolt";
					case "Menu_connexionGamejoltOff":
						return "ID : ";
					case "GamejoltLabel1":
						return "ID Gamejolt :";
					case "GamejoltLabel2":
						return "Token Gamejolt :";
					case "GamejoltLabel3":
						return "Pour le token : Cliquez sur votre avatar sur Gamejolt.com ";
					case "GamejoltLabel5":
						return "et cliquez sur le bouton \"Game Token\"";
					case "GamejoltLabel4":
						return "Connexion impossible";
					case "GamejoltButton1":
						return "Valider";
					case "GamejoltButton2":
						return "Annuler";
					case "GamejoltFenetre":
						return "Connexion Gamejolt";
					//Défis
					case "Defis_PaletteGraphique":
						return "Palette graphique";
					case "Defis_PaletteSonore":
						return "Palette sonore";
					case "Defis_ProchainePalette":
						return "Prochaine palette";
					case "Defis_dans":
						return "dans ";
					case "Defis_Defis":
						return " défis";
					case "Defis_ProgressionTitre":
						return "Progression";
					case "Defis_Progression1":
						return "Aller jusqu'à la vague 16";
					case "Defis_Progression2":
						return "Aller jusqu'à la vague 31";
					case "Defis_Progression3":
						return "Aller jusqu'à la vague 46";
					case "Defis_Progression4":
						return "Aller jusqu'à la vague 61";
					case "Defis_Progression5":
						return "Aller jusqu'à la vague 81";
					case "Defis_PasDegatTitre":
						return "Pas de dégâts";
					case "Defis_PasDegat1":
						return "Réussissez 5 vagues sans vous faire toucher";
					case "Defis_PasDegat2":
						return "Réussissez 10 vagues sans vous faire toucher";
					case "Defis_PasDegat3":
						return "Réussissez 17 vagues sans vous faire toucher";
					case "Defis_PasDegat4":
						return "Réussissez 23 vagues sans vous faire toucher";
					case "Defis_PasDegat5":
						return "Réussissez 30 vagues sans vous faire toucher";
					case "Defis_PasDegatConsecutifTitre":
						return "Pas de dégâts consécutif";
					case "Defis_PasDegatConsecutif1":
						return "Réussissez 3 vagues consécutives sans vous faire toucher";
					case "Defis_PasDegatConsecutif2":
						return "Réussissez 6 vagues consécutives sans vous faire toucher";
					case "Defis_PasDegatConsecutif3":
						return "Réussissez 9 vagues consécutives sans vous faire toucher";
					case "Defis_PasDegatConsecutif4":
						return "Réussissez 12 vagues consécutives sans vous faire toucher";
					case "Defis_PasDegatConsecutif5":
						return "Réussissez 16 vagues consécutives sans vous faire toucher";
					case "Defis_BossParfaitTitre":
						return "Boss parfait";
					case "Defis_BossParfait1":
						return "Réussissez le premier boss sans vous faire toucher";
					case "Defis_BossParfait2":
						return "Réussissez le deuxième boss sans vous faire toucher";
					case "Defis_BossParfait3":
						return "Réussissez le troisième boss sans vous faire toucher";
					case "Defis_BossParfait4":
						return "Réussissez le quatrieme boss sans vous faire toucher";
					case "Defis_BossParfait5":
						return "Réussissez les 4 boss sans vous faire toucher au moins une fois";
					case "Defis_MultiplicateurTitre":
						return "Multiplicateur";
					case "Defis_Multiplicateur1":
						return "Obtenez un multiplicateur de x5";
					case "Defis_Multiplicateur2":
						return "Obtenez un multiplicateur de x9";
					case "Defis_Multiplicateur3":
						return "Obtenez un multiplicateur de x13";
					case "Defis_Multiplicateur4":
						return "Obtenez un multiplicateur de x17";
					case "Defis_Multiplicateur5":
						return "Obtenez un multiplicateur de x20";
					case "Defis_ScoreTitre":
						return "Score";
					case "Defis_Score1":
						return "Obtenez un score de 50 000";
					case "Defis_Score2":
						return "Obtenez un score de 100 000";
					case "Defis_Score3":
						return "Obtenez un score de 150 000";
					case "Defis_Score4":
						return "Obtenez un score de 250 000";
					case "Defis_Score5":
						return "Obtenez un score de 500 000";
					//InGame Vague
					case "Vague_Pique":
						return "Pique";
					case "Vague_Obscure":
						return "Obscure";
					case "Vague_Mur":
						return "Forteresse";
					case "Vague_Classique":
						return "Classique";
					case "Vague_Essaim":
						return "Essaim";
					case "Vague_Lourd":
						return "Lourde";
					case "Vague_Chrono":
						return "Chrono";
					case "Vague_Boss":
						return "Boss";
					case "Vague_Blinde":
						return "Blindée";
					case "Level_Vainquez":
						return "Vainquez les ennemis";
					case "Level_Competence1":
						return "Compétence 1";
					case "Level_Mouvements":
						return "Mouvements";
					// Level_Z and Level_QSD are key labels: the French table gives Z and QSD and
					// the English one W and ASD, which are the same physical keys on AZERTY and
					// QWERTY layouts.
					case "Level_Z":
						return "Z";
					case "Level_QSD":
						return "QSD";
					case "Level_Competence2":
						return "Compétence 2";
					case "Level_Vague":
						return "Vague ";
					case "Level_Difficulte":
						return "Difficulté x ";
					case "Level_choixModif":
						return "Choississez un modificateur";
					case "Level_vagueParfaite":
						return "Vague parfaite !";
					case "Level_choixCompetenceGauche":
						return "Pour la compétence du clic gauche";
					case "Level_choixCompetenceDroit":
						return "Pour la compétence du clic droit";
					case "Level_choixPassif":
						return "Passif";
					case "Level_Score":
						return "Score : ";
					case "Level_CumulModificateur":
						return " cumul sur ";
					case "Level_ModificateursActuel":
						return "Modificateurs équipés :";
					// Fin_Fin1 and Fin_Fin2 are two halves of one phrase.
					case "Fin_Fin1":
						return "Game";
					case "Fin_Fin2":
						return " Over";
					case "Fin_Vague":
						return "Vague atteinte :  ";
					case "Fin_Ennemis":
						return "Ennemis vaincus :  ";
					case "Fin_Multiplicateur":
						return "Multiplicateur le plus élevé :  x";
					case "Fin_VagueSansDegat":
						return "Vagues sans dégâts subit : ";
					case "Fin_VagueConsecutiveSansDegat":
						return "Vagues consécutives sans dégâts subit : ";
					case "Fin_BossSansDegat":
						return "Boss vaincus sans dégâts subit : ";
					case "Fin_Score":
						return "Score final :  ";
					case "Fin_NewScore":
						return "Nouveau meilleur score !";
					case "Fin_Entree":
						return "Entrée pour continuer";
					case "Fin_DefiReussi":
						return "Défi(s) réussi(s)  :";
					case "Fin_TempsTotal":
						return "Temps total : ";
					//Item récupérables
					case "Skill_DegatMaxTitre":
						return "Dégâts max +";
					case "Skill_DegatMax":
						return "Les dégâts maximums augmentent de 50";
					case "Skill_DegatTitre":
						return "Dégâts +";
					case "Skill_Degat":
						return "Les dégâts minimums et maximums augmentent de 25";
					case "Skill_VitesseRechargeTitre":
						return "Rechargement";
					case "Skill_VitesseRecharge":
						return "Reduit le temps de rechargement de base de 10%";
					case "Skill_VitesseTitre":
						return "Vitesse +";
					case "Skill_Vitesse":
						return "Les balles sont plus rapide";
					case "Skill_CanardTitre":
						return "Coin";
					case "Skill_Canard":
						return "7% de chances d'envoyer un canard explosif à chaque tir qui fonce sur vos ennemis. Inflige entre 50 et 100 dégâts";
					case "Skill_GrosCanardTitre":
						return "COIN";
					case "Skill_GrosCanard":
						return "3% de chances d'envoyer un gros canard explosif à chaque tir qui fonce sur vos ennemis. Inflige entre 100 et 200 dégâts";
					case "Skill_MissileCompagnionTitre":
						return "Missile companion";
					case "Skill_MissileCompagnion":
						return "Ajoute un missile autoguidé à chaque tir. Inflige entre 20 et 40 dégats";
					case "Skill_FoudreTitre":
						return "Foudre";
					case "Skill_Foudre":
						return "10% de chance que la foudre jaillisse de chacun de vos tirs. Inflige entre 1 et 100 dégâts perforants";
					case "Skill_SeismeTitre":
						return "Séisme";
					case "Skill_Seisme":
						return "2% de chance de générer un séisme à chacun de vos tirs, qui touche chaque ennemis présent. Inflige 120 dégâts. Les dégats infligés sont réduits par rapport à la distance de vos ennemis";
					case "Skill_SerpentTitre":
						return "Serpent";
					case "Skill_Serpent":
						return "Vos tirs ondulent. Augmente vos dégâts miminums et maximums de 20";
					case "Skill_ProjectileTitre":
						return "+1";
					case "Skill_Projectile":
						return "Chaque cumul ajoute un projectile mais augmente la vitesse de rechagement de base de 20% et réduit les dégâts de 20%";
					case "Skill_TransperceTitre":
						return "Transperce";
					case "Skill_Transperce":
						return "Les tirs transpercent les ennemies. Augmente également la vitesse de rechargement de base de 100% ";
					case "Skill_FeuTitre":
						return "Boule de feu";
					case "Skill_Feu":
						return "Les balles laissent un tapis de feu qui inflige 10 à 20 dégâts de zone sur la durée";
					case "Skill_BalleTireBalleTitre":
						return "Les balles tirent des balles";
					case "Skill_BalleTireBalle":
						return "Vos munitions tirent des balles supplémentaires sur le côté. Augmente la durée de rechargement de base de 200%";
					case "Skill_CirculaireTitre":
						return "Circulaire";
					case "Skill_Circulaire":
						return "Si vous tirez plus d'une balle, elles se disperseront tout autours de vous plutôt que devant vous. Si ce n'est pas le cas ce modificateur est inutile";
					case "Skill_RafaleTitre":
						return "Rafale";
					case "Skill_Rafale":
						return "Chaque cumul ajoute un tir dans votre rafale. Augmente le temps de rechargement de 30%";
					case "Skill_OpposeTitre":
						return "Diamétralement opposé";
					case "Skill_Oppose":
						return "Ajoute un tir derrière vous";
					case "Skill_ExplosionBalleTitre":
						return "Explosion de balle";
					case "Skill_ExplosionBalle":
						return "Lors d'un impact d'une de vos balle, elle génére trois balles derrière elle";
					case "Skill_MissileTitre":
						return "Missile";
					case "Skill_Missile":
						return "Les tirs sont légérement autoguidés vers l'ennemie le plus proche. Réduit les dégâts de moitié et augmente de le temps de rechargement de base de 100%";
					case "Skill_GrosTitre":
						return "Grosse balle";
					case "Skill_Gros":
						return "Les tirs sont deux fois plus gros et inflige 30 dégâts supplémentaire";
					case "Skill_VampireTitre":
						return "Vampirique";
					case "Skill_Vampire":
						return "Chaque balle tirée vous inflige 10 dégâts. Si elles touchent la cible, elles vous rendent votre santé. Multiplie également les dégâts par trois";
					case "Skill_RotationGaucheTitre":
						return "Rotation gauche";
					case "Skill_RotationGauche":
						return "La balle tourne vers la gauche et inflige 50 dégâts de plus";
					case "Skill_RotationDroiteTitre":
						return "Rotation droite";
					case "Skill_RotationDroite":
						return "La balle tourne vers la droite et inflige 50 dégâts de plus";
					case "Skill_StopTitre":
						return "Stop";
					case "Skill_Stop":
						return "La balle s'arrête par intermittence. Peut s'avérer utile dans certaines combinaison de modificateur";
					case "Skill_BoomerangTitre":
						return "Boomerang";
					case "Skill_Boomerang":
						return "La balle revient vers vous après une courte distance parcourue. Peut s'avérer utile dans certaines combinaison de modificateur";
					case "Skill_LoterieTitre":
						return "Loterie";
					case "Skill_Loterie":
						return "La balle choisie sa direction au hasard. Peut s'avérer utile dans certaines combinaison de modificateur";
					case "Skill_KillTitre":
						return "Mort instantané";
					case "Skill_Kill":
						return "0.2% de chance que le tir soit létal. Ne fonctionne pas sur les boss";
					case "Skill_SuperpuissanceTitre":
						return "Super puissance";
					case "Skill_Superpuissance":
						return "Multiplie les dégâts et le temps de rechargement par 5";
					case "Skill_TirCoinTitre":
						return "Ça part des coins";
					case "Skill_TirCoin":
						return "Vos tirs partent des coins et visent le curseur, le coin choisi est aléatoire. Pénalisant dans certaines combinaison de modificateur";
					case "Skill_MineTitre":
						return "Mine";
					case "Skill_Mine":
						return "Vous avez 10% de chances de poser une mine qui explose au contact ennemis. Vous ne pouvez avoir que 10 mines simultanément. Inflige 100 dégâts";
					case "Skill_JugementTitre":
						return "Jugement";
					case "Skill_Jugement":
						return "Vous avez 3% de chances de tirer une balle vers chaque ennemis présent. Inflige de 50 à 100 dégâts";
					case "Skill_OndeDeChocTitre":
						return "Onde de choc";
					case "Skill_OndeDeChoc":
						return "Vous avez 10% de chance de tirer une onde de choc lente qui éjecte les ennemis et inflige de légers dégâts . Chaque cumul augmentera sa taille et ses dégâts";
					// The passive texts follow the same pairing of Titre name and description.
					case "SkillPassif_SoinTitre":
						return "Soin";
					case "SkillPassif_Soin":
						return "Vous soigne 50 santé.";
					case "Passif_RegenTitre":
						return "Régénération";
					case "Passif_Regen":
						return "Votre santé est régénérée de 1% par vague reussie";
					case "Passif_VitesseTitre":
						return "Vitesse";
					case "Passif_Vitesse":
						return "Votre vitesse de deplacement est augmentée";
					case "Passif_LumiereTitre":
						return "Lumière +";
					case "Passif_Lumiere":
						return "Votre lumière est plus puissante";
					case "Passif_SanteTitre":
						return "Santé +";
					case "Passif_Sante":
						return "Augmente la santé maximale de 150";
					case "Passif_BouclierTitre":
						return "Drone de protection";
					case "Passif_Bouclier":
						return "Un drone tourne autour de vous pour vous protéger. Il possède 200 points de santé et est régénéré entre chaque vague";
					case "Passif_ChoixTitre":
						return "Plus de choix";
					case "Passif_Choix":
						return "Un choix supplémentaire est disponible en fin de vague";
					case "Passif_RageTitre":
						return "Rage de vaincre";
					case "Passif_Rage":
						return "Plus votre santé est basse, plus vos dégâts augmentent. Jusqu'à un maximum de 20% par cumul";
					case "Passif_RetributionTitre":
						return "Rétribution";
					case "Passif_Retribution":
						return "Lorsque vous vous faites toucher, vous avez 15% par cumul de chance de renvoyer les balles ennemis présente tout autour de vous";
					case "Passif_VandettaTitre":
						return "Vendetta";
					case "Passif_Vandetta":
						return "Lorsque vous prenez un dégâts, il y a 15% par cumul de chances que vous relâchiez une nuée de 6 balles tout autour de vous. Inflige 250 dégâts par projectile";
					case "Passif_InvincibleTitre":
						return "Invincible";
					case "Passif_Invincible":
						return "Vous avez 5% de chances par cumul de chance d'annuler un dégât subit";
					case "Passif_TeleportTitre":
						return "Téléportation d'urgence";
					case "Passif_Teleport":
						return "Vous avez 5% de chances par cumul d'être téléporté lorsque vous subissez un dégat. De plus la téléportation vous soigne le double du dégât subit";
					case "Passif_NickelChromeTitre":
						return "Nickel chrome";
					case "Passif_NickelChrome":
						return "Votre santé se régénere de 5% par cumul lorsque vous réussissez une vague sans subir de dégâts";
					case "Passif_CarapaceTitre":
						return "Carapace d'acier";
					case "Passif_Carapace":
						return "Réduit tout dégâts subi de 5% par cumul";
					case "Passif_RechercheTitre":
						return "Recherche";
					case "Passif_Recherche":
						return "Réduit la défense des ennemis de 5% par cumul";
					case "Passif_DouleurCollectifTitre":
						return "Douleur collective";
					case "Passif_DouleurCollectif":
						return "Lorsqu'un ennemi se prend un dégât, un maximum de 5 ennemis du même type subiront 5% par cumul des dégâts subis par l'ennemi touché";
					case "Passif_RecyclageSoinTitre":
						return "Recyclage de soin";
					case "Passif_RecyclageSoin":
						return "10 % par cumul de tout soin dépassant votre limite de santé, sera ajouté à votre limite de santé";
				}
            }

			// The English table uses the same keys as the French one, but its case order differs
			// in places; for example, Menu_Palette comes first here.
			if (OptLanguage == 2)//Eng
			{
				switch (item)
				{
					case "Menu_Palette":
						return "Palette : ";
					case "Menu_Jouer":
						return "Start";
					case "Menu_Option":
						return "Options";
					case "Menu_PaletteGraphique":
						return " Visual";
					case "Menu_Audio":
						return "Audio";
					case "Menu_Defi":
						return "Challenges";
					case "Menu_Credit":
						return "Credits";
					case "Menu_Quitter":
						return "Exit";
					case "Menu_ParticuleHaut":
						return "Particles : high";
					case "Menu_ParticuleMoyen":
						return "Particles : medium";
					case "Menu_ParticuleBas":
						return "Particles : low";
					case "Menu_ParticuleAucun":
						return "Particles : none";
					case "Menu_Musique":
						return "Musics : ";
					case "Menu_Bruitage":
						return "sound effects : ";
					case "Menu_pleinEcranOui":
						return "Fullscreen : Yes";
					case "Menu_PleinEcranNon":
						return "Fullscreen : No";
					case "Menu_Langue":
						return "Language : English";
					case "Menu_Retour":
						return "Back";
					case "Menu_Confirmer":
						return "Confirm";
					case "Menu_Continuer":
						return "Resume";
					case "Menu_RetourMenu":
						return "Back to menu";
					case "Menu_MusiqueDefault":
						return "Default";
					case "Menu_MusiqueNeon":
						return "Neon";
					case "Menu_Musique8Bit":
						return "8-bits";
					case "Menu_MusiqueCanard":
						return "Duck";
					case "Menu_Record_Maximal":
						return "Best score : ";
					//Credit
					case "Menu_Credit1":
						return "Creators : ";
					case "Menu_Credit2":
						return "Lucas Vellavex and Quentin Vellavex   contact : contact@arena-game.example";
					case "Menu_Credit3":
						return "Musics and sound effects : ";
					case "Menu_Credit4":
						return "In a heartbeat - Kevin MacLeod - http://incompetech.com/";
					case "Menu_Credit5":
						return "Boss Battle Theme - Cleyton R. Xavier - http://opengameart.org/users/doppelganger";
					case "Menu_Credit6":
						return "Red Doors v2.0 - Music by Matthew Pablo - http://www.matthewpablo.com";
					case "Menu_Credit7":
						return ".:Arcade_5:.[Extended] - xenith800 - http://www.newgrounds.com/audio/listen/520917";
					case "Menu_Credit8":
						return "Battle Byte - JackySmiles - http://www.newgrounds.com/audio/listen/522782";
					case "Menu_Credit9":
						return "*Lost Forest* - XTheNewgrounder - http://www.newgrounds.com/audio/listen/682938";
					case "Menu_Credit10":
						return "Leaves - OcularNebula - http://www.newgrounds.com/audio/listen/514396";
					case "Menu_Credit11":
						return "FreeFlow w.i.p1 - 1zin1 - http://www.newgrounds.com/audio/listen/673010";
					case "Menu_Credit12":
						return "Some of the sounds in this project were created by ViRiX Dreamcore (David McKee) https://soundcloud.com/virix";
					case "Menu_Credit13":
						return "Special thanks to :";
					case "Menu_Credit14":
						return "The MonoGame Framework we used to develop our game";
					case "Menu_Credit15":
						return "discosultan for Penumbra, that is handling our light system : https://github.com/discosultan/penumbra";
					case "Menu_Credit16":
						return "And to early testers for their precious feedback";
					case "Menu_Credit17":
						return "Credits";
					case "Menu_CreditRetour":
						return "Back";
					//Gamejolt
					case "Menu_connexionGamejolt":
						return "Connect to Gamejolt";
					case "Menu_connexionGamejoltOff":
						return "ID : ";
					case "GamejoltLabel1":
						return "Gamejolt ID :";
					case "GamejoltLabel2":
						return "Gamejolt token :";
					case "GamejoltLabel3":
						return "Token location : Click on your avatar on Gamejolt.com ";
					case "GamejoltLabel5":
						return "and click on the \"Game Token\" button";
					case "GamejoltLabel4":
						return "Couldn't connect";
					case "GamejoltButton1":
						return "Connect";
					case "GamejoltButton2":
						return "Cancel";
					case "GamejoltFenetre":
						return "Gamejolt connection";
					//Défis
					case "Defis_PaletteGraphique":
						return "Visual palette";
					case "Defis_PaletteSonore":
						return "Audio palette";
					case "Defis_ProchainePalette":
						return "Next palette";
					case "Defis_dans":
						return "in ";
					case "Defis_Defis":
						return " challenge";
					case "Defis_ProgressionTitre":
						return "Progression";
					case "Defis_Progression1":
						return "Reach wave 16";
					case "Defis_Progression2":
						return "Reach wave 31";
					case "Defis_Progression3":
						return "Reach wave 46";
					case "Defis_Progression4":
						return "Reach wave 61";
					case "Defis_Progression5":
						return "Reach wave 81";
					case "Defis_PasDegatTitre":
						return "No damage";
					case "Defis_PasDegat1":
						return "Complete 5 waves without damage";
					case "Defis_PasDegat2":
						return "Complete 10 waves without damage";
					case "Defis_PasDegat3":
						return "Complete 17 waves without damage";
					case "Defis_PasDegat4":
						return "Complete 23 waves without damage";
					case "Defis_PasDegat5":
						return "Complete 30 waves without damage";
					case "Defis_PasDegatConsecutifTitre":
						return "No consecutive damage";
					case "Defis_PasDegatConsecutif1":
						return "Complete 3 consecutive waves without damage";
					case "Defis_PasDegatConsecutif2":
						return "Complete 6 consecutive waves without damage";
					case "Defis_PasDegatConsecutif3":
						return "Complete 9 consecutive waves without damage";
					case "Defis_PasDegatConsecutif4":
						return "Complete 12 consecutive waves without damage";
					case "Defis_PasDegatConsecutif5":
						return "Complete 16 consecutive waves without damage";
					case "Defis_BossParfaitTitre":
						return "Perfect boss";
					case "Defis_BossParfait1":
						return "Beat the first boss without damage";
					case "Defis_BossParfait2":
						return "Beat the second boss without damage";
					case "Defis_BossParfait3":
						return "Beat the third boss without damage";
					case "Defis_BossParfait4":
						return "Beat the fourth boss without damage";
					case "Defis_BossParfait5":
						return "Beat 4 bosses without damage once";
					case "Defis_MultiplicateurTitre":
						return "Multiplier";
					case "Defis_Multiplicateur1":
						return "Obtain a x5 multiplier";
					case "Defis_Multiplicateur2":
						return "Obtain a x9 multiplier";
					case "Defis_Multiplicateur3":
						return "Obtain a x13 multiplier";
					case "Defis_Multiplicateur4":
						return "Obtain a x17 multiplier";
					case "Defis_Multiplicateur5":
						return "Obtain a x20 multiplier";
					case "Defis_ScoreTitre":
						return "Score";
					case "Defis_Score1":
						return "Reach 50 000 score";
					case "Defis_Score2":
						return "Reach 100 000 score";
					case "Defis_Score3":
						return "Reach 150 000 score";
					case "Defis_Score4":
						return "Reach 250 000 score.";
					case "Defis_Score5":
						return "Reach 500 000 score";
					//InGame Vague
					case "Vague_Pique":
						return "Spike";
					case "Vague_Obscure":
						return "Dark";
					case "Vague_Mur":
						return "Fortress";
					case "Vague_Classique":
						return "Classic";
					case "Vague_Essaim":
						return "Swarm";
					case "Vague_Lourd":
						return "Heavy";
					case "Vague_Chrono":
						return "Chrono";
					case "Vague_Boss":
						return "Boss";
					case "Vague_Blinde":
						return "Armored";
					case "Level_Vainquez":
						return "Vanquish enemies";
					case "Level_Competence1":
						return "  Skill 1";
					case "Level_Mouvements":
						return "Movements";
					case "Level_Z":
						return "W";
					case "Level_QSD":
						return "ASD";
					case "Level_Competence2":
						return "  Skill 2";
					case "Level_Vague":
						return "Wave ";
					case "Level_Difficulte":
						return "Difficulty x ";
					case "Level_choixModif":
						return "Choose a modifier";
					case "Level_vagueParfaite":
						return "Perfect wave !";
					case "Level_choixCompetenceGauche":
						return "For the left click skill";
					case "Level_choixCompetenceDroit":
						return "For the right click skill";
					case "Level_choixPassif":
						return "Passive";
					case "Level_Score":
						return "Score : ";
					case "Level_CumulModificateur":
						return " cumulation out of ";
					case "Level_ModificateursActuel":
						return "Current modifiers :";
					case "Fin_Fin1":
						return "Game";
					case "Fin_Fin2":
						return " Over";
					case "Fin_Vague":
						return "Reached wave :  ";
					case "Fin_Ennemis":
						return "Beaten ennemies :  ";
					case "Fin_Multiplicateur":
						return "Highest multiplier :  x";
					case "Fin_VagueSansDegat":
						return "Perfect waves : ";
					case "Fin_VagueConsecutiveSansDegat":
						return "Consecutive perfect waves : ";
					case "Fin_BossSansDegat":
						return "Perfect boss : ";
					case "Fin_Score":
						return "Final Score :  ";
					case "Fin_NewScore":
						return "New highscore";
					case "Fin_Entree":
						return "Press Enter to continue";
					case "Fin_DefiReussi":
						return "Completed challenge";
					case "Fin_TempsTotal":
						return "Time elapsed : ";
					//Item récupérables
					case "Skill_DegatMaxTitre":
						return "Max damage +";
					case "Skill_DegatMax":
						return "Increases the maximum damage by 50";
					case "Skill_DegatTitre":
						return "Damage +";
					case "Skill_Degat":
						return "Increases the minimum and maximum damage by 25";
					case "Skill_VitesseRechargeTitre":
						return "Reload speed";
					case "Skill_VitesseRecharge":
						return "Reduces the reload time by 10%";
					case "Skill_VitesseTitre":
						return "Speed +";
					case "Skill_Vitesse":
						return "Bullets are faster";
					case "Skill_CanardTitre":
						return "Quack";
					case "Skill_Canard":
						return "7% chance to shoot an additionnal duck that follows ennemies. Inflicts between 50 and 100 damage";
					case "Skill_GrosCanardTitre":
						return "QUACK";
					case "Skill_GrosCanard":
						return "3% chance to shoot a big additionnal duck that follows ennemies. Inflicts between 100 and 200 damage";
					case "Skill_MissileCompagnionTitre":
						return "Companion missile";
					case "Skill_MissileCompagnion":
						return "Add a self-guided missile to each shoot. Inflicts between 20 and 40 damage";
					case "Skill_FoudreTitre":
						return "Thunder";
					case "Skill_Foudre":
						return "10% chance of lightning burst for each shot. Inflicts between 1 and 100 perforating damage";
					case "Skill_SeismeTitre":
						return "Earthquake";
					case "Skill_Seisme":
						return "2% chance to generate an earthquake for each shot that hurt each ennemies.  Inflict 120 damage. Farther ennemies take less damage";
					case "Skill_SerpentTitre":
						return "Snake";
					case "Skill_Serpent":
						return "Your shot moves in a wave pattern. Increases your damage by 20";
					case "Skill_ProjectileTitre":
						return "+1";
					case "Skill_Projectile":
						return "Each cumulation adds a bullet but increase your base reloading time by 20% and reduce your damage by 20%";
					case "Skill_TransperceTitre":
						return "Pierce";
					case "Skill_Transperce":
						return "Your bullets pierce enemies. Increases reloading time by 100%";
					case "Skill_FeuTitre":
						return "Fireball";
					case "Skill_Feu":
						return "The ground catches fire for a few seconds, inflicting 10 to 20 damage periodically";
					case "Skill_BalleTireBalleTitre":
						return "Bullets shoot bullets";
					case "Skill_BalleTireBalle":
						return "Your bullets shoots bullets on their sides. Increase reloading time by 200%";
					case "Skill_CirculaireTitre":
						return "Circular";
					case "Skill_Circulaire":
						return "If you shoot more than one bullet, they'll scatter in a circular pattern instead of in front of you. If not, this modifier is useless";
					case "Skill_RafaleTitre":
						return "Burst";
					case "Skill_Rafale":
						return "Each cumulation adds a bullet in your burst. Increases the reloading time by 30%";
					case "Skill_OpposeTitre":
						return "Diametrically opposed";
					case "Skill_Oppose":
						return "Adds a shot behind you";
					case "Skill_ExplosionBalleTitre":
						return "Bullet explosion";
					case "Skill_ExplosionBalle":
						return "When your bullet reaches its target, it shoots three bullet behind itself";
					case "Skill_MissileTitre":
						return "Missile";
					case "Skill_Missile":
						return "The shots are slightly self-guided towards the nearest enemy. Reduces damage done by half and increases the reloading time by 100%";
					case "Skill_GrosTitre":
						return "Big bullet";
					case "Skill_Gros":
						return "Your bullets are twice bigger and inflicts 30 more damage";
					case "Skill_VampireTitre":
						return "Vampiric";
					case "Skill_Vampire":
						return "Each bullet shot inflicts 10 damage to yourself. If it touches an enemy, it gives your health back. Multiplies your damage by 3";
					case "Skill_RotationGaucheTitre":
						return "Left rotation";
					case "Skill_RotationGauche":
						return "Your bullet turn left and inflicts 50 more damage";
					case "Skill_RotationDroiteTitre":
						return "Right rotation";
					case "Skill_RotationDroite":
						return "Your bullet turn right and inflicts 50 more damage";
					case "Skill_StopTitre":
						return "Stop";
					case "Skill_Stop":
						return "The bullet stops intermittently. Can be useful in some modifier combinations ";
					case "Skill_BoomerangTitre":
						return "Boomerang";
					case "Skill_Boomerang":
						return "The bullet makes a U-turn after a while. Can be useful in some modifier combinations";
					case "Skill_LoterieTitre":
						return "Lottery";
					case "Skill_Loterie":
						return "The bullet choose its direction in random. Can be useful in some modifier combinations";
					case "Skill_KillTitre":
						return "Instant death";
					case "Skill_Kill":
						return "0.2 % chance that the shot is lethal. Doesn't work on bosses";
					case "Skill_SuperpuissanceTitre":
						return "Superpower";
					case "Skill_Superpuissance":
						return "Multiply the reloading time and the damages done by 5";
					case "Skill_TirCoinTitre":
						return "It come from the corners";
					case "Skill_TirCoin":
						return "Your bullets are now shot from the corners of the screen. It can be penilizing with some modifier combinations";
					case "Skill_MineTitre":
						return "Mine";
					case "Skill_Mine":
						return "you have 10% chance to lay a mine that explodes on enemy contact. You can only have 10 mines simultaneously. Inflicts 100 damage";
					case "Skill_JugementTitre":
						return "Jugdment";
					case "Skill_Jugement":
						return "You have a 3% chance to shoot each enemies at each shot. Inflicts between 50 and 100 damage";
					case "Skill_OndeDeChocTitre":
						return "Shockwave";
					case "Skill_OndeDeChoc":
						return "You have 10% chance to fire a slow shockwave that ejects enemies and inflicts low damage. Each cumulation will increase the shockwave and damage";
					case "SkillPassif_SoinTitre":
						return "Heal";
					case "SkillPassif_Soin":
						return "Heal 50 health points.";
					case "Passif_RegenTitre":
						return "Regeneration";
					case "Passif_Regen":
						return "Your health is restored by 1% each wave";
					case "Passif_VitesseTitre":
						return "Speed";
					case "Passif_Vitesse":
						return "Your movement speed is increased";
					case "Passif_LumiereTitre":
						return "Light +";
					case "Passif_Lumiere":
						return "Your light is more powerful";
					case "Passif_SanteTitre":
						return "Health +";
					case "Passif_Sante":
						return "Increases your maximum health by 150";
					case "Passif_BouclierTitre":
						return "Protective drone";
					case "Passif_Bouclier":
						return "A drone moving around you to protect you. It has 200 life points and is regenerated each wave";
					case "Passif_ChoixTitre":
						return "More choice";
					case "Passif_Choix":
						return "An additionnal choice for you to choose when a wave ends";
					case "Passif_RageTitre":
						return "Will to win";
					case "Passif_Rage":
						return "The more your health is low, the more damage you make for a maximum of 20% for each cumulation";
					case "Passif_RetributionTitre":
						return "Retribution";
					case "Passif_Retribution":
						return "When you get hit, you have 15% for each cumulation to reflect every bullet around you";
					case "Passif_VandettaTitre":
						return "Vendetta";
					case "Passif_Vandetta":
						return "When you get hit, you have 15% for each cumulation to release 6 ammo around you. Each ammo making 250 damage";
					case "Passif_InvincibleTitre":
						return "Invincible";
					case "Passif_Invincible":
						return "You have 5% for each cumulation to cancel a taken damage";
					case "Passif_TeleportTitre":
						return "Emergency teleportation";
					case "Passif_Teleport":
						return "When you get hit, you have 5% for each cumulation to be teleported to a random location. Also, it heals you twice the damage made by the ammo";
					case "Passif_NickelChromeTitre":
						return "Spick and span";
					case "Passif_NickelChrome":
						return "Your health is restored by 5% for each wave without taking any damage";
					case "Passif_CarapaceTitre":
						return "Steel shell";
					case "Passif_Carapace":
						return "Reduce every damage taken by 5% for each cumulation";
					case "Passif_RechercheTitre":
						return "Research";
					case "Passif_Recherche":
						return "Reduce ennemy defense by 5% for each cumulation";
					case "Passif_DouleurCollectifTitre":
						return "Collective pain";
					case "Passif_DouleurCollectif":
						return "When a foe takes a damage, five other ennemies of the same type will take 5% by cumulation of the damage done";
					case "Passif_RecyclageSoinTitre":
						return "Healing recycling";
					case "Passif_RecyclageSoin":
						return "10% per cumulation of every heal exceding your health limit will be added to your maximul number of possible health point.";
				}
			}
			// Reached for an unknown key, or for any OptLanguage other than 1 or 2.
			return "error";
        }
	}
}
