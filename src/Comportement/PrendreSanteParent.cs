/*
 * Ties a movable's lifetime to an Ennemy target by flagging the movable for deletion once the
 * target dies or is itself flagged.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Comportement
{
    public class PrendreSanteParent : ComportementMovable
    {
        public PrendreSanteParent(Ennemy _target) : base(_target) {}
        public PrendreSanteParent(Ennemy _target, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once) {}

        public override ComportementMovable Clone()
        {
            return new PrendreSanteParent((Ennemy) target, periodeOff, periodeOn, activated, once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // Zero or negative health counts as dead. The flag is only set here, never cleared.
            if(((Ennemy) target).sante.value <= 0 || ((Ennemy) target).toBeDeleted)
            {
                self.toBeDeleted = true;
            }
            return self;
        }
    }
}
