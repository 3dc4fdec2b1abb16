/*
 * Immovable secondary character with 300 health and speed 1, placed at the origin and given a
 * Player reference. Its update is Character's own, its death is a particle explosion in its color,
 * and its damage numbers use the enemy shot color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PjtJeu.Classe
{
    //Class du Subplayer // Hérite de Personnage
    public class SubPlayer : Character
    {
        Player player;
        public SubPlayer(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, Vector2 _scale, Player player)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, 300, 1, _scale)
        {
            Color = Helper.GetSubPlayerColor();
            this.player = player;
           
            unmovable = true;
            Position = new Vector2(0, 0);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void GenerateDeadParticule()
        {
            level.particleEngine.GenerateExplosionsParticle(this.Position, this.frameHeight * this.frameHeight, Color, true, 7f, 10, 7);
        }

        protected override Color GetHurtColor()
        {
            return Helper.GetEnnemyShootColor();
        }
    }
}
