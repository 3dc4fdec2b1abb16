using Microsoft.Xna.Framework;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe.Comportement
{
    /// <summary>
    /// When its carrier touches something, fires a clone of gameObject as a player shot from
    /// where it hit, if the reload manager allows it.
    /// </summary>
    public class ShootAlliesWhenColliding : ComportementMovable
    {
        private GameObject gameObject;
        private GestionRechargement gestionRechargement;

        /// <summary>
        /// Builds the ShootAlliesWhenColliding behaviour.
        /// </summary>
        /// <param name="_target">the target, not used for aiming</param>
        /// <param name="_gameObject">the game object cloned for each shot; its angle is kept</param>
        /// <param name="_gestionRechargement">the reload manager</param>
        public ShootAlliesWhenColliding(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement) : base(_target)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
        }

        public override ComportementMovable Clone()
        {
            // The reload manager is cloned so each copy keeps its own cooldown; the template stays
            // shared.
            return new ShootAlliesWhenColliding(target, gameObject, gestionRechargement.Clone());
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // IsColliding is set by Helper.Intersect. Put before MourirQuandCollision, this runs
            // on the update the carrier is marked for deletion.
            if (self.IsColliding && canShoot(gameTime))
            {
                gameObject.level.lstGameObjectToBeAdded.Add(GetShoot(self.Position));
            }
            return self;
        }

        /// <summary>
        /// A clone of the template as a player shot.
        /// </summary>
        /// <param name="position">starting position</param>
        /// <returns>the shot to add to the level</returns>
        public GameObject GetShoot(Vector2 position)
        {
            // The clone keeps the template's own angle, already set by the caller (e.g. backwards
            // from the bullet's aim), and its own color and sounds (a Flamme keeps its fire
            // sounds).
            GameObject currentbullet = gameObject.Clone();
            currentbullet.isEnnemy = false;
            currentbullet.Position = position;
            return currentbullet;
        }

        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }
    }
}
