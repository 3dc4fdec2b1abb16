/*
 * Defines the bullet as a plain Ammunition whose two constructors differ only in whether a
 * starting position is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe.GameObjects
{
    /// <summary>
    /// The bullet; its behaviours (Avancer, MourirQuandCollision, ...) are given by who fires it.
    /// </summary>
    public class Balle : Ammunition
    {
        public Balle(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale, int pushPower)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, speed, _scale, pushPower)
        {
        }

        /// <summary>
        /// Chains to the constructor above so all the base setup runs first, then sets the given
        /// position once that setup has finished.
        /// </summary>
        public Balle(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale, Vector2 position, int pushPower)
            : this(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, speed, _scale, pushPower)
        {
            Position = position;
        }
    }
}
