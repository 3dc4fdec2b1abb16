/*
 * Holds one achievement's display data and unlock flag, and draws it two ways. The first is a
 * square tile showing the icon once IsSucceded is true and a lock icon otherwise; the second is a
 * tooltip box with the title and word-wrapped description. Texts pass through Helper.getText
 * before they are measured or drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PjtJeu.Classe
{
    //Class représentant les achévements
    public class Achevement
    {
        public string nameCode;
        public Texture2D icon;
        public bool mouseOver;
        public String nom, description;
        private SpriteFont font, fontT;
        public bool IsSucceded;
        public int valeur;
        public string GamejoltTrophyID;
        /// <summary>
        /// One-pixel texture filled with DarkGray in the constructor, stretched by spriteBatch.Draw
        /// into the tooltip background.
        /// </summary>
        public Texture2D rect;
        public Achevement(ContentManager content, string texture, string _name, String _nomAffichage, String _description, int valeur, string GamejoltTrophyID)
        {
            rect = new Texture2D(World.graphics.GraphicsDevice, 1, 1);
            rect.SetData(new Color[] { Color.DarkGray });

            this.IsSucceded = false;
            this.valeur = valeur;
            this.nameCode = _name;
            this.mouseOver = false;
            this.icon = Helper.loadContent(content, texture);
            this.nom = _nomAffichage;
            this.description = _description;
            font = Helper.spritefonts["Font/5x5_square_small"];
            fontT = Helper.spritefonts["Font/5x5_square_tiny"];
            this.GamejoltTrophyID = GamejoltTrophyID;
        }
        public void DrawAchevement(ContentManager content, Rectangle coords, SpriteBatch spriteBatch, GraphicsDeviceManager graphics, Player player)
        {
            // Palette 6 puts an unlocked tile on white and other palettes use the player's color;
            // a locked tile uses the palette's main color either way.
            Color bgColor = Color.White;
            if (Helper.palette == 6)
                bgColor = this.IsSucceded ? Color.White : Helper.GetPaletteMainColor();
            else
                bgColor = this.IsSucceded ? Helper.GetPlayerColor() : Helper.GetPaletteMainColor();
            if (this.IsSucceded)
                Helper.DrawRectangle(content, coords, bgColor, spriteBatch, graphics, this.icon, 0);
            else
                Helper.DrawRectangle(content, coords, bgColor, spriteBatch, graphics, Helper.loadContent(content, "Icones/Verrou"), 0);
        }
        public void DrawAchevementDescription(Point point, SpriteBatch spriteBatch, GraphicsDeviceManager graphics, Player player)
        {
            int y = 0, largeur = 0;
            Rectangle coord = new Rectangle(point, new Point(0, 0));
            List<string> descList = new List<string>();
            // Splits on whitespace into lines of at most eight words, each ending in a space; the
            // do-while keeps at least one line. Example: 20 words give lines of 8, 8 and 4.
            var words = Helper.getText(this.description).Split().ToList();
            do
            {
                string ligne = "";
                for (int i = 0; i < 8; i++)
                {
                    if (words.Count > 0)
                    {
                        ligne += (words.First()) + " ";
                        words.RemoveAt(0);
                    }
                }
                descList.Add(ligne);
            } while (words.Count > 0);
            foreach (var desc in descList)
            {
                y++;
                if ((int)fontT.MeasureString(desc).X > largeur)
                    largeur = (int)fontT.MeasureString(desc).X;
            }
            // Width is the widest description line in the tiny font or the title in the small
            // font, plus 10 pixels of padding per side.
            if((int)font.MeasureString(Helper.getText(this.nom)).X > largeur)
                largeur = (int)font.MeasureString(Helper.getText(this.nom)).X;

            // A box that would pass the window's right edge is moved to the left of the point
            // instead.
            if (point.X + largeur + 20 > Helper.GetWindowWidth())
                coord.X -= largeur + 20;
            // Height is one tiny-font line per description line plus one small-font line for the
            // title; "test" is measured only for its line height.
            coord.Size = new Point(largeur + 20, (int)fontT.MeasureString("test").Y * descList.Count + (int)font.MeasureString("test").Y);
            spriteBatch.Draw(this.rect, coord, Color.DarkGray);
            y = 0;
            // The title sits half a small-font line below the box top, and description line n,
            // counted from 1, sits n tiny-font lines below the title.
            spriteBatch.DrawString(this.font, Helper.getText(this.nom), new Vector2(coord.X + 10, coord.Y + (int)font.MeasureString("test").Y * y + (int)font.MeasureString("test").Y / 2), Helper.GetPaletteMainColor());
            foreach (var desc in descList)
            {
                y++;
                spriteBatch.DrawString(this.fontT, desc, new Vector2(coord.X + 10, coord.Y + (int)fontT.MeasureString("test").Y * y + (int)font.MeasureString("test").Y / 2), Helper.GetTextColor());
            }
        }
    }
}
