/*
 * A text label that fades out over tempsEnSeconde seconds, optionally drifts up and to the right,
 * and marks itself for deletion when that time is up. Draw and UpdateFrame hide rather than
 * override the inherited versions, so they run only when called through a FloatingText reference.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe;

namespace PjtJeu.Classe
{
    public class FloatingText : NonMovable
    {
        public string Text;
        public SpriteFont font;
        public bool move;
        public int tempsEnSeconde;

        public FloatingText(Level level, string _text, bool _move = true, int tempsEnSeconde = 1)
            : base(level, null, null, 0, 10, 10, new Vector2(1f, 1f))
        {
            this.tempsEnSeconde = tempsEnSeconde;
            Text = _text;
            font = level.font;
            this.move = _move;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Alpha falls linearly with time: with tempsEnSeconde 1, a time of 0.5 gives 255 -
            // 127.5, cast to 127. Note that 255 / tempsEnSeconde is integer division.
            spriteBatch.DrawString(font, Text, Position, Microsoft.Xna.Framework.Color.FromNonPremultiplied(Color.R, Color.G, Color.B, (int)(255f - time * (255 / tempsEnSeconde))), 0, new Vector2(0, 0), Scale / 2, SpriteEffects.None, 1);
        }

        public void UpdateFrame(GameTime gameTime)
        {
            // time counts seconds here, unlike the milliseconds that Entity.UpdateFrame uses.
            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (time > tempsEnSeconde)
            {
                toBeDeleted = true;
            }

            if (move)
            {
                Position.Y -= 0.25f;
                Position.X += 0.25f;
            }

            Source = new Rectangle(0, 0, frameWidth, frameHeight);
        }

        public override void Update(GameTime gameTime)
        {
        }
    }
}
