/*
 * A base class for player skills that holds a cooldown manager, a list of modifiers and the icon
 * and text used to draw them. Subclasses provide Shoot, which returns the game objects the skill
 * creates. The base class draws the icon either with a selection border or with a cooldown
 * overlay, and lays out a wrapped description box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PjtJeu.Classe;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Skills.SkillModificateurs;
using PjtJeu.Classe.Statistiques;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe.Skills
{
    public abstract class Skill
    {
        protected List<GameObject> lstGameObject;

        //Element de gestion
        public GestionRechargement gestionRechargement;
        public List<SkillModificateur> modificateurs;

        public Texture2D icon;
        public bool mouseOver;
        public bool equipped;

        //string
        public string nom;
        public string description;


        SpriteFont font;
        Level level;
        public Texture2D rect;
        public Texture2D rect2;

        public abstract List<GameObject> Shoot(Level level, ContentManager content, Vector2 position, float angle, GameTime gameTime);

        public Skill(ContentManager content, Level level, int reloadTime, string _nom, string _description)
        {
            // Two 1x1 textures are stretched to fill rectangles: a translucent white (alpha 50)
            // for the reload overlay and a gray one for the description background.
            rect = new Texture2D(World.graphics.GraphicsDevice, 1, 1);
            rect.SetData(new Color[] { new Color(255, 255, 255, 50) });
            rect2 = new Texture2D(World.graphics.GraphicsDevice, 1, 1);
            rect2.SetData(new Color[] { Color.Gray });
            lstGameObject = new List<GameObject>();
            gestionRechargement = new GestionRechargement(reloadTime,1,1);
            modificateurs = new List<SkillModificateur>();
            mouseOver = false;
            equipped = false;
            nom = _nom;
            description = _description;
            font = Helper.spritefonts["Font/5x5_square_small"];
            this.level = level;
        }

        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }

        /// <summary>
        /// Inventory view: equipped skills are yellow, and a selected skill takes the player colour
        /// even when it is equipped.
        /// </summary>
        public void DrawSkill(ContentManager content, Rectangle coords, SpriteBatch spriteBatch, GraphicsDeviceManager graphics, bool isSelected)
        {
            Color color = equipped ? Color.Yellow : Helper.GetTextColor();
            color = isSelected ? level.player.Color : color;
            Helper.DrawRectangle(content,   coords,  color,  spriteBatch,   graphics,   icon, 0);
        }
        public void DrawSkill(ContentManager content, Rectangle coords, SpriteBatch spriteBatch, GraphicsDeviceManager graphics)
        {
            // Bar view: the colour depends on the sign of timeBeforeCanShoot, with the player
            // colour when it is positive and the enemy colour otherwise.
            Color color = gestionRechargement.timeBeforeCanShoot > 0 ? level.player.Color : Helper.GetEnnemyColor();
            Helper.DrawRectangle(content, coords, color, spriteBatch, graphics, icon, 0);
            if (gestionRechargement.timeBeforeCanShoot < 0)
            {
                // The overlay height is |timeBeforeCanShoot| / tpsRechargement of a 42-pixel icon,
                // drawn up from the bottom. For example, -500 with 1000 gives 21 pixels starting
                // at Y + 21.
                float heightReload = ((gestionRechargement.timeBeforeCanShoot * -1) / (float)gestionRechargement.tpsRechargement) * 42f;
                spriteBatch.Draw(rect, new Rectangle(coords.X, coords.Y + 42 - (int)heightReload, 42, (int)heightReload), new Color(50, 50, 50, 50));
            }
        }

        public void DrawSkillDescription(Microsoft.Xna.Framework.Point point, SpriteBatch spriteBatch, GraphicsDeviceManager graphics)
        {
            int i = 0;
            int width = 0;
            Rectangle rect_description = new Rectangle(point, new Point(0, 0));
            List<string> strings = new List<string>();
            var split = description.Split().ToList();
            // Wraps the description at 8 words per line. The do-while yields one line even when
            // the description has no words. For example, 20 words make 3 lines of 8, 8 and 4.
            do
            {
                string text = "";
                for (int i2 = 0; i2 < 8; i2++)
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
                if (((int)font.MeasureString(text).X) > width)
                {
                    width = ((int)font.MeasureString(text).X);
                }
            }
            // The box is 10 pixels of padding each side wider than the widest line, and one row
            // taller than the text for the name.
            width += 20;
            rect_description.Size = new Point(
                width,
                ((int)font.MeasureString("test").Y) * (strings.Count + 1)
                );

            spriteBatch.Draw(rect2, rect_description, Color.Gray);
            i = 0;
            // The name fills row 0 in the player colour, and the wrapped lines follow in rows 1 to
            // n in black. Each row is the height of "test" in the font.
            spriteBatch.DrawString(font, nom, new Vector2(rect_description.X + 10, rect_description.Y + ((int)font.MeasureString("test").Y) * i), level.player.Color);
            foreach (string text in strings)
            {
                i++;
                spriteBatch.DrawString(font, text, new Vector2(rect_description.X + 10, rect_description.Y + ((int)font.MeasureString("test").Y) * i), Color.Black);
            }
        }
    }
}
