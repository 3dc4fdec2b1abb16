/*
 * Gives fired objects, such as Balle, Flamme and Foudre, a shared base between them and
 * GameObject; it adds nothing and passes every argument unchanged to GameObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe.GameObjects
{
    /// <summary>
    /// A game object fired by a character.
    /// </summary>
    public class Ammunition : GameObject
    {
        public Ammunition(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale, int pushPower)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, speed, _scale, pushPower)
        {
        }
    }
}
