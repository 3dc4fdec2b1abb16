/*
 * A text menu button that works out hover and click from the mouse each frame and draws its label
 * in a colour that shows its state. Call Update(gameTime, mouseState) once per frame before Draw.
 * It sets DrawColor and stores the mouse state that the next frame needs to detect a click.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PjtJeu.Classe;
using Penumbra;

namespace PjtJeu.Classe.Menus
{
    public class Button : Movable
    {

        public string text;
        public SpriteFont font;
        public Color DrawColor;
        /// <summary>
        /// Mouse state from the previous enabled frame. A click is a button that was pressed here
        /// and is released now.
        /// </summary>
        MouseState oldMouseState;

        public PointLight light;
        public bool Enabled = true;
        PenumbraComponent penumbra;

        public Button(string _text, Level level, ContentManager content, Texture2D _texture,int totalAnimationFrames, int frameWidth, int frameHeight, int _vitesseDeplacement, Vector2 _scale, PenumbraComponent penumbra) : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, _vitesseDeplacement, _scale)
        {
            DrawColor = Helper.GetTextColor();
            font = Helper.spritefonts["Font/5x5_square_medium"];
            text = _text;
            this.penumbra = penumbra;
        }

        public override void Update(GameTime gameTime)
        {
            //Nothing to do
        }

        /// <summary>
        /// Returns true only on the frame the left button is released over the label. The hover
        /// test uses the mouseState passed in, while the release test reads Mouse.GetState()
        /// directly.
        /// </summary>
        public bool Update(GameTime gameTime, MouseState mouseState)
        {
            if (Enabled)
            {
                Point mousePosition = mouseState.Position;
                Update(gameTime);
                // The hit box runs from Position.X across the measured text width. Vertically it
                // reaches only a quarter of the text height above and below Position.Y, not the
                // full glyph height.
                if (mousePosition.X > Position.X && mousePosition.X < Position.X + font.MeasureString(text).X && mousePosition.Y > Position.Y - (font.MeasureString(text).Y / 4) && mousePosition.Y < Position.Y + (font.MeasureString(text).Y / 4))
                {
                    DrawColor = Helper.GetPaletteMainColor();
                    if (Mouse.GetState().LeftButton == ButtonState.Released && oldMouseState.LeftButton == ButtonState.Pressed)
                    {
                        // The state is stored before the early return so that the next frame does
                        // not see the same press again.
                        oldMouseState = Mouse.GetState();
                        return true;
                    }
                }
                else
                {
                    DrawColor = Helper.GetTextColor();
                }
                oldMouseState = Mouse.GetState();
            }
            else
            {
                // A disabled button halves each colour channel, so 200 becomes 100. oldMouseState
                // is not refreshed while the button is disabled.
                Color color = Helper.GetTextColor();
                color.R = (byte)(color.R / 2);
                color.G = (byte)(color.G / 2);
                color.B = (byte)(color.B / 2);
                DrawColor = color;
            }
            
            return false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, text, Position, DrawColor);
        }

    }
}
