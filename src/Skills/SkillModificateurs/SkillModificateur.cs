/*
 * A purchasable skill modifier that can be stacked up to a cap. It keeps its equip count, the
 * effective value derived from that count, and the drawing of its icon and tooltip. Equip raises
 * the count, which feeds modificationValue and canEquip, so subclasses that skip base.Equip leave
 * both unchanged. The tooltip wraps translated text and measures it against the window edges so it
 * stays on screen. It shows the stack count line only when the cap is below 1000.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe.Skills.SkillModificateurs
{
    public class SkillModificateur
    {

        public int cout;

        public string nameCode;
        public int baseModificationValue;
        /// <summary>
        /// The effective value is the base value times the number of times equipped, so base 5
        /// equipped 3 times gives 15.
        /// </summary>
        public int modificationValue => baseModificationValue * nbFoisEquipe;
        /// <summary>
        /// Equipping is allowed while the count is below the cap cumulable.
        /// </summary>
        public bool canEquip => nbFoisEquipe < cumulable;

        public Texture2D icon;
        public bool mouseOver;
        //string
        public string nom;
        public string description;


        SpriteFont font;
        SpriteFont fontT;
        protected Level level;

        public int cumulable;
        public int nbFoisEquipe;

        public Texture2D rect;

        public SkillModificateur(ContentManager content, Level level, string texture, int _cout,string _name, int _modificationValue,string _nomAffichage, string _description, int cumulable)
        {
            rect = new Texture2D(World.graphics.GraphicsDevice, 1, 1);
            rect.SetData(new Color[] { Color.DarkGray });
            cout = _cout;
            nameCode = _name;
            baseModificationValue = _modificationValue;
            mouseOver = false;
            icon = Helper.loadContent(content, texture);
            nom = _nomAffichage;
            description = _description;
            font = Helper.spritefonts["Font/5x5_square_small"];
            fontT = Helper.spritefonts["Font/5x5_square_tiny"];
            nbFoisEquipe = 0;
            this.cumulable = cumulable;
            this.level = level;
        }

        public void DrawModificateur(ContentManager content, Rectangle coords, SpriteBatch spriteBatch, GraphicsDeviceManager graphics, Player player)
        {
            // Drawn red once the cap is reached.
            Color color = canEquip ? level.player.Color : Color.Red;
            Helper.DrawRectangle(content, coords, color, spriteBatch, graphics, icon,0);
            if (nbFoisEquipe != 0)
            {
                // The stack count is drawn below the icon in the player colour, and only after the
                // first equip.
                spriteBatch.DrawString(font, nbFoisEquipe.ToString(), new Vector2(coords.X + 17, coords.Y + (font.MeasureString("1").Y / 2) + 38), level.player.Color);
            }

        }
        public virtual void Equip()
        {
            nbFoisEquipe++;
        }

        public void DrawModificateurDescription(Point point, SpriteBatch spriteBatch, GraphicsDeviceManager graphics,Player player)
        {
            int i = 0;
            int width = 0;
            Rectangle rect_description = new Rectangle(point, new Point(0, 0));
            List<string> strings = new List<string>();
            // Wraps the translated description at 6 words per line. As in the skill tooltip, it
            // always yields at least one line.
            var split = Helper.getText(description).Split().ToList();
            do
            {
                string text = "";
                for (int i2 = 0; i2 < 6; i2++)
                {
                    if (split.Count > 0)
                    {
                        text += split.First() + " ";
                        split.RemoveAt(0);
                    }
                }
                strings.Add(text);
            } while (split.Count > 0);
            foreach (string text in strings)
            {
                i++;
                if(((int)fontT.MeasureString(text).X) > width)
                {
                    width = ((int)fontT.MeasureString(text).X);
                }
            }
            // Flips the box up when it would cross the window edge, so it stays on screen.
            // Height without the count line, which is used for the flip test.
            int lastheight = (int)fontT.MeasureString("test").Y * (strings.Count) + (int)font.MeasureString("test").Y;
            if (point.Y + lastheight + 20 > Helper.GetWindowHeight())
            {
                rect_description.Y -= lastheight + 20;
            }

            // The count line and the name widen the box too.
            string lastLine = nbFoisEquipe.ToString() + Helper.getText("Level_CumulModificateur") + cumulable.ToString();
            if(((int)fontT.MeasureString(lastLine).X) > width)
            {
                width = ((int)fontT.MeasureString(lastLine).X);
            }
            if (((int)font.MeasureString(Helper.getText(nom)).X) > width)
            {
                width = ((int)font.MeasureString(Helper.getText(nom)).X);
            }
            // Flips the box left when it would cross the window edge.
            if(point.X + width + 20 > Helper.GetWindowWidth())
            {
                rect_description.X -= width + 20;
            }
            // A cap of 1000 or more is treated as unlimited. It gets no count line, so the box is
            // one small-font row shorter.
            if (cumulable < 1000)
            {
                rect_description.Size = new Point(
             width + 20,
             ((int)fontT.MeasureString("test").Y) * (strings.Count + 1) + (int)font.MeasureString("test").Y);
            }
            else
            {
                rect_description.Size = new Point(
             width + 20,
             ((int)fontT.MeasureString("test").Y) * (strings.Count) + (int)font.MeasureString("test").Y);
            }

            spriteBatch.Draw(rect, rect_description, Color.DarkGray);
            i = 0;
            // The name uses the larger font and sits half a large-font row below the top. The
            // wrapped lines use the small font in the text colour.
            spriteBatch.DrawString(font, Helper.getText(nom), new Vector2(rect_description.X + 10, rect_description.Y + ((int)font.MeasureString("test").Y) * i + (int)font.MeasureString("test").Y / 2), level.player.Color);
            foreach (string text in strings)
            {
                i++;
                spriteBatch.DrawString(fontT, text, new Vector2(rect_description.X + 10, rect_description.Y + ((int)fontT.MeasureString("test").Y) * i + (int)font.MeasureString("test").Y / 2), Helper.GetTextColor());
            }
            if(cumulable < 1000)
            {
                // The count line is drawn one row below the last description line.
                spriteBatch.DrawString(fontT, lastLine, new Vector2(rect_description.X + 10, rect_description.Y + ((int)fontT.MeasureString("test").Y) * (i + 1) + (int)font.MeasureString("test").Y / 2), level.player.Color);
            }
        }

    }
}
