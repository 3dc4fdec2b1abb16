/*
 * Lets the player browse skills and their modifiers. Update hit-tests the mouse against a single
 * row of 42-pixel skill icons at y 160 and a wrapping grid of modifier icons at y 350. It sets
 * hover flags, selects a skill on left click, and equips or unequips a modifier on left or right
 * click. Draw uses the same positions and shows descriptions for hovered items. Both methods read
 * selectedSkill.modificateurs, so selectedSkill must be set before either one runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PjtJeu.Classe.Skills;
using PjtJeu.Classe.Skills.SkillModificateurs;

namespace PjtJeu.Classe.Menus
{
    public class SkillsScreen
    {
        private Texture2D background;
        private Player player;
        public Skill selectedSkill = null;
        /// <summary>
        /// Counts Update calls since the last accepted click; a click is accepted only after more
        /// than 15, so a held button cannot act on every frame.
        /// </summary>
        private int frameBeforeCanChange = 0;
        private ContentManager content;
        private SpriteFont font;

        public SkillsScreen(ContentManager content,Player player)
        {
            this.player = player;
            this.content = content;
            background = Helper.textures["SkillScreen"];
            font = Helper.spritefonts["Font/5x5_square_small"];

        }

        public void Draw(SpriteBatch spritebatch, GraphicsDeviceManager graphics)
        {
            spritebatch.Draw(background, new Rectangle(0, 0, background.Width, background.Height), Color.White);
            int posX = 20;
            int posY = 160;

            // Skills sit in one row, 60 pixels apart, with no wrapping.
            foreach (Skill item in player.skills)
            {
                item.DrawSkill(content, new Rectangle(posX, posY, 42, 42), spritebatch, graphics,item == selectedSkill);
                posX += 60;
            }

            posX = 20;
            posY = 350;
            
            foreach (SkillModificateur item in selectedSkill.modificateurs)
            {
                item.DrawModificateur(content, new Rectangle(posX, posY, 42, 42), spritebatch, graphics, player);
                posX += 60;
                // Wrapping happens after the step: with a window 1280 pixels wide, the icon at
                // 1220 is drawn, posX becomes 1280, and the next icon starts a new row at 20.
                if (posX >= Helper.GetWindowWidth())
                {
                    posY += 60;
                    posX = 20;
                }
            }

            foreach (var item in player.skills)
            {
                if (item.mouseOver)
                {
                    item.DrawSkillDescription(Mouse.GetState().Position, spritebatch, graphics);
                }
            }

            foreach (var item in selectedSkill.modificateurs)
            {
                if (item.mouseOver)
                {
                    item.DrawModificateurDescription(Mouse.GetState().Position, spritebatch, graphics, player);
                }
            }
        }

        public void Update(MouseState mouseState)
        {
            int posX = 20;
            int posY = 160;
            int num = 0;
            frameBeforeCanChange++;
            foreach (Skill item in player.skills)
            {
                if (mouseState.Position.X > posX && mouseState.Position.X < posX + 42 &&
                    mouseState.Position.Y > posY && mouseState.Position.Y < posY + 42)
                {
                    item.mouseOver = true;

                    // A new selection resets the cooldown, which also delays the next click on a
                    // modifier.
                    if (mouseState.LeftButton == ButtonState.Pressed && frameBeforeCanChange > 15)
                    {
                        selectedSkill = item;
                        frameBeforeCanChange = 0;
                    }
                }
                else
                {
                    item.mouseOver = false;
                }

                posX += 60;
                num++;
            }

            posX = 20;
            posY = 350;
            num = 0;
            foreach (SkillModificateur item in selectedSkill.modificateurs)
            {
                if (mouseState.Position.X > posX && mouseState.Position.X < posX + 42 &&
                    mouseState.Position.Y > posY && mouseState.Position.Y < posY + 42)
                {
                    item.mouseOver = true;

                    if (mouseState.LeftButton == ButtonState.Pressed && frameBeforeCanChange > 15)
                    {
                        // Only an equippable modifier is equipped, but the cooldown resets either
                        // way, so a rejected click still blocks further clicks for 15 frames.
                        if (item.canEquip)
                        {
                            item.Equip();
                        }
                        frameBeforeCanChange = 0;
                    }
                    else if (mouseState.RightButton == ButtonState.Pressed && frameBeforeCanChange > 15)
                    {
                        // The equip count is never lowered below zero.
                        if (item.nbFoisEquipe > 0)
                        {
                            item.nbFoisEquipe--;
                        }
                        frameBeforeCanChange = 0;
                    }
                }
                else
                {
                    item.mouseOver = false;
                }

                posX += 60;
                num++;
                // This wrap matches Draw's exactly, so each hit area lines up with its drawn icon.
                if (posX >= Helper.GetWindowWidth())
                {
                    posY += 60;
                    posX = 20;
                }
            }
        }
    }
}
