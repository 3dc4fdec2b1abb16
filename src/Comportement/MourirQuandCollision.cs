using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Comportement
{
    /// <summary>
    /// Marks its carrier for deletion once it has touched something. Needs no target.
    /// </summary>
    public class MourirQuandCollision : ComportementMovable
    {
        public MourirQuandCollision() : base(null)
        {
        }

        public override ComportementMovable Clone()
        {
            return new MourirQuandCollision();
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // IsColliding is set by Helper.Intersect when the carrier touches a character.
            if (self.IsColliding)
            {
                self.toBeDeleted = true;
            }
            return self;
        }
    }
}
