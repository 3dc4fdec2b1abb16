/*
 * Holds a camera offset, rotation and zoom and turns them into a view matrix for the sprite batch;
 * Game1 adds a random shake to Position each frame, and Update pulls it back to 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe
{
    public class Camera2D
    {
        public Vector2 Position { get; set; }
        public float Rotation { get; set; }
        public float Zoom { get; set; }
        public Vector2 Origin { get; set; }

        private readonly Viewport _viewport;

        public Camera2D(Viewport viewport)
        {
            _viewport = viewport;
            Rotation = 0;
            Zoom = 1;
            // Origin is the viewport center, so rotation and zoom pivot about the middle of the
            // screen.
            Origin = new Vector2(viewport.Width / 2f, viewport.Height / 2f);
            Position = Vector2.Zero;
        }

        public Matrix GetViewMatrix()
        {
            // XNA matrices apply left to right: shift by the offset, move the origin to 0, rotate,
            // scale, then move the origin back.
            return Matrix.CreateTranslation(new Vector3(-Position, 0)) *
                   Matrix.CreateTranslation(new Vector3(-Origin, 0)) *
                   Matrix.CreateRotationZ(Rotation) *
                   Matrix.CreateScale(Zoom, Zoom, 1) *
                   Matrix.CreateTranslation(new Vector3(Origin, 0));
        }

        /// <summary>
        /// Each call pulls each axis toward 0 by 1 plus a fifth of its value. For example, X = 10
        /// becomes 10 − 1 − 2 = 7, and a step never goes past 0. Shake from Game1 therefore dies
        /// out over a few frames.
        /// </summary>
        public void Update()
        {
            // This mirrors the positive case: X = −10 becomes −10 + 1 + 2 = −7.
            if (Position.X < 0)
                Position = new Microsoft.Xna.Framework.Vector2(MathHelper.Min(0, Position.X + 1 + -Position.X / 5), Position.Y);
            if (Position.X > 0)
                Position = new Microsoft.Xna.Framework.Vector2(MathHelper.Max(0, Position.X - 1 - Position.X / 5), Position.Y);

            if (Position.Y < 0)
                Position = new Microsoft.Xna.Framework.Vector2(Position.X, MathHelper.Min(0, Position.Y + 1 + -Position.Y / 5));
            if (Position.Y > 0)
                Position = new Microsoft.Xna.Framework.Vector2(Position.X, MathHelper.Max(0, Position.Y - 1 - Position.Y / 5));
        }
    }
}
