/*
 * Base for every drawable game object. It assigns a unique ID from a static counter, stores
 * transform, color and sprite-sheet frame data, and draws the current Source rectangle around a
 * centered origin. UpdateFrame advances a horizontal strip animation and then calls the subclass's
 * Update, so objects driven through UpdateFrame get both.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe
{
    public abstract class Entity
    {
        public int uniqueID;
        public bool toBeDeleted;
        public bool IsColliding;
        public Vector2 Position;
        public Vector2 Origin;
        public Vector2 Scale;
        public float Angle;
        public Texture2D Texture;
        public Level level;
        public ContentManager content;
        public Color Color;
        public Rectangle Source;
        public float time;
        public int frameIndex;
        public int totalFrames;
        public int frameWidth;
        public int frameHeight;
        public float frameTime = 50;

        public Entity(Level _level, ContentManager _content, Texture2D _texture, int totalAnimationFrames, int _frameWidth, int _frameHeight, Vector2 _scale)
        {
            // Every construction takes the next value of the static counter shared by all
            // entities.
            uniqueID = totalUniqueID;
            totalUniqueID++;
            this.Scale = _scale;
            level = _level;
            totalFrames = totalAnimationFrames;
            frameWidth = _frameWidth;
            frameHeight = _frameHeight;
            Texture = _texture;
            content = _content;
            // Origin is the frame center, computed with integer division: a 33x20 frame gives (16,
            // 10).
            Origin = new Vector2(frameWidth / 2, frameHeight / 2);
            Position = new Vector2(0, 0);
            Color = Color.White;
            toBeDeleted = false;
            IsColliding = false;
            // Single-frame sprites get their Source once here; multi-frame sprites get it on their
            // first UpdateFrame.
            if (totalFrames < 2)
            {
                Source = new Rectangle(0, 0, frameWidth, frameHeight);
            }
        }
        public static int totalUniqueID = 0;

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position, Source, Color, Angle, Origin, Scale, SpriteEffects.None, 0);

        }

        public void UpdateFrame(GameTime gameTime)
        {
            if (totalFrames > 1)
            {
                time += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // time is reset to 0 rather than reduced, so a call advances at most one frame and
                // leftover milliseconds are dropped; with frameTime 50 that is at most about 20
                // frames per second.
                while (time > frameTime)
                {
                    frameIndex++;
                    time = 0;
                }

                if (frameIndex == totalFrames)
                {
                    frameIndex = 0;
                }

                if (totalFrames == 1)
                {
                    frameIndex = 0;
                }
                // Frames sit side by side in one strip: frame 3 of 32-pixel frames starts at x 96.
                Source = new Rectangle(frameIndex * frameWidth, frameWidth * (frameIndex / totalFrames), frameWidth, frameHeight);
            }
            Update(gameTime);
        }

        public abstract void Update(GameTime gameTime);
    }
}
