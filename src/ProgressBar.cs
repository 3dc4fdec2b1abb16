using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PjtJeu.Classe
{
    /// <summary>
    /// A horizontal bar filled from the left in proportion to value between minimum and maximum,
    /// inside an outer border. Set the fields, then call UpdateRectangles before Draw.
    /// </summary>
    public class ProgressBar
    {
        public float minimum;
        public float maximum = 100;
        public float value;

        public Color backgroundColor = Color.Transparent;
        public Color fillColor = Color.White;
        public Color borderColorOuter = Color.White;

        /// <summary>
        /// Gap in pixels between the background's edge and the fill.
        /// </summary>
        public int borderThicknessInner;
        /// <summary>
        /// Thickness in pixels of the outer border, drawn inside the bar's rectangle.
        /// </summary>
        public int borderThicknessOuter;

        private Rectangle rectangle;
        private Rectangle backgroundRectangle;
        private Rectangle fillRectangle;
        // Top, bottom, left and right strips of the outer border. The border is drawn as strips,
        // not one filled rectangle, so a transparent background does not show it through.
        private Rectangle[] borderRectangles = new Rectangle[4];

        // 1x1 white pixel, created on the first Draw because the constructor has no
        // GraphicsDevice.
        private Texture2D pixel;

        public ProgressBar(Rectangle rectangle)
        {
            this.rectangle = rectangle;
        }

        /// <summary>
        /// Recomputes the border, background and fill from the current fields. The fill width
        /// follows (value - minimum) / (maximum - minimum), kept between 0 and 1.
        /// </summary>
        public void UpdateRectangles()
        {
            int outer = Math.Max(0, borderThicknessOuter);
            int inner = Math.Max(0, borderThicknessInner);

            backgroundRectangle = Reduire(rectangle, outer);

            borderRectangles[0] = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, outer);
            borderRectangles[1] = new Rectangle(rectangle.X, rectangle.Bottom - outer, rectangle.Width, outer);
            borderRectangles[2] = new Rectangle(rectangle.X, backgroundRectangle.Y, outer, backgroundRectangle.Height);
            borderRectangles[3] = new Rectangle(rectangle.Right - outer, backgroundRectangle.Y, outer, backgroundRectangle.Height);

            // An empty or reversed range gives an empty bar instead of dividing by zero.
            float ratio = 0;
            if (maximum > minimum)
            {
                ratio = MathHelper.Clamp((value - minimum) / (maximum - minimum), 0, 1);
            }

            fillRectangle = Reduire(backgroundRectangle, inner);
            fillRectangle.Width = (int)(fillRectangle.Width * ratio);
        }

        /// <summary>
        /// Draws with the rectangles from the last UpdateRectangles call.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (pixel == null)
            {
                pixel = new Texture2D(spriteBatch.GraphicsDevice, 1, 1);
                pixel.SetData(new Color[] { Color.White });
            }

            foreach (Rectangle border in borderRectangles)
            {
                spriteBatch.Draw(pixel, border, borderColorOuter);
            }
            spriteBatch.Draw(pixel, backgroundRectangle, backgroundColor);
            spriteBatch.Draw(pixel, fillRectangle, fillColor);
        }

        public void Dispose()
        {
            if (pixel != null)
            {
                pixel.Dispose();
                pixel = null;
            }
        }

        /// <summary>
        /// The rectangle shrunk by the thickness on every side, never below an empty size.
        /// </summary>
        private static Rectangle Reduire(Rectangle rect, int epaisseur)
        {
            return new Rectangle(rect.X + epaisseur, rect.Y + epaisseur, Math.Max(0, rect.Width - 2 * epaisseur), Math.Max(0, rect.Height - 2 * epaisseur));
        }
    }
}
