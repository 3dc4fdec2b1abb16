/*
 * Entity base for objects with no speed, behaviour list or movement tracking; its constructor only
 * passes its arguments on to Entity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PjtJeu.Classe
{
    public abstract class NonMovable : Entity
    {
        public NonMovable(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, Vector2 _scale)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, _scale)
        { }
    }
}
