/*
 * A dash skill that moves the player instantly along their current movement speeds. It leaves a
 * burst of white particles at both the start and end points. It spawns no projectiles and returns
 * an empty list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.GameObjects;
using System.Collections.Generic;

namespace PjtJeu.Classe.Skills
{
    public class Dash : Skill
    {

        public Dash(ContentManager content, Level level, int reloadTime, string nom, string description) : base(content, level, reloadTime, nom, description)
        {
            icon = Helper.textures["testIcon"];
        }

        public override List<GameObject> Shoot(Level level, ContentManager content, Vector2 position, float angle, GameTime gameTime)
        {
            // The burst is spawned before the move, so it marks the starting point.
            level.particleEngine.GenerateExplosionsParticle(level.player.Position, 50, Color.White,false, 7, 10, 7);
            // Each directional speed is multiplied by 20. Up and left subtract, down and right
            // add, so speeds right 2 and left 0 move X by +40.
            level.player.Position.Y -= level.player.vitesseActuelHaut * 20;
            level.player.Position.X -= level.player.vitesseActuelGauche * 20;
            level.player.Position.Y += level.player.vitesseActuelBas * 20;
            level.player.Position.X += level.player.vitesseActuelDroite * 20;
            level.particleEngine.GenerateExplosionsParticle(level.player.Position, 50, Color.White, false, 7, 10, 7);
            return new List<GameObject>();
        }

    }
}
