/*
 * Turns a Movable to face a fixed point on each call without moving it. The angle is recomputed
 * from the current position every time, so the facing keeps up as the object moves.
 */
using Microsoft.Xna.Framework;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.GameObjects;


namespace PjtJeu.Classe.ComportementMovables
{
    public class RegarderPoint : ComportementMovable
    {
        private Vector2 point;

        public RegarderPoint(Vector2 _point) : base(null)
        {
            this.point = _point;
        }
        public RegarderPoint(Vector2 _point, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.point = _point;
        }
        public override ComportementMovable Clone()
        {
            // The clone keeps the same point and the same on/off timing, including the current
            // activated state.
            return new RegarderPoint(this.point, this.periodeOff, this.periodeOn, this.activated, this.once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            self.Angle = Helper.Vector2ToRadian(new Vector2(this.point.X, this.point.Y) - self.Position);
            return self;
        }
    }
}
