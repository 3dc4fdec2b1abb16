/*
 * Releases a clone of a template enemy at its owner's position each time the reload manager
 * allows, and adds it to the template's level wave list. Each clone copies the owner's angle and
 * does not count toward the score.
 */
using Microsoft.Xna.Framework;
using PjtJeu.Classe.Statistiques;
using System.Linq;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Spawn à la target
    /// </summary>
    public class Spawn : ComportementMovable
    {
        private Ennemy ennemy;
        private GestionRechargement gestionRechargement;

        public Spawn(Movable _target, Ennemy _ennemy, GestionRechargement _gestionRechargement) : base(_target)
        {
            this.ennemy = _ennemy;
            this.gestionRechargement = _gestionRechargement;
        }
        /// <summary>
        /// Agir never reads target, so the null passed to the base here has no effect on spawning.
        /// </summary>
        public Spawn(Movable _target, Ennemy _ennemy, GestionRechargement _gestionRechargement, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.ennemy = _ennemy;
            this.gestionRechargement = _gestionRechargement;
        }
        public override ComportementMovable Clone()
        {
            // Each copy gets its own reload manager, as ShootTarget does.
            return new Spawn(target, ennemy, gestionRechargement.Clone(), periodeOff, periodeOn, activated, once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            if (canShoot(gameTime))
            {
                Ennemy temp = ennemy.Clone();
                temp.Angle = self.Angle;
                temp.isScoreCounted = false;
                ennemy.level.Vague.lstEnnemy.Add(temp);
                // Last() is the clone just added, so this sets its position to the spawner's.
                ennemy.level.Vague.lstEnnemy.Last().Position = self.Position;
            }
            return self;
        }

        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }
    }
}
