using Microsoft.Xna.Framework;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe.Comportement
{
    /// <summary>
    /// Player's counterpart of Shoot: fires clones of gameObject as player shots whenever the
    /// reload manager allows it.
    /// </summary>
    public class ShootAllies : ComportementMovable
    {
        private GameObject gameObject;
        private GestionRechargement gestionRechargement;
        /// <summary>
        /// Angle of the shot in radians, added to the carrier's angle when angleRelativeToCarrier
        /// is set.
        /// </summary>
        private float angle;
        /// <summary>
        /// When set, the shot starts at the carrier's position; otherwise it keeps the template's
        /// own position (corner shooting).
        /// </summary>
        private bool useCarrierPosition;
        /// <summary>
        /// When set, angle is an offset from the carrier's angle; otherwise it is used as is.
        /// </summary>
        private bool angleRelativeToCarrier;

        /// <summary>
        /// Builds the ShootAllies behaviour.
        /// </summary>
        /// <param name="_target">the target, not used for aiming</param>
        /// <param name="_gameObject">the game object cloned for each shot</param>
        /// <param name="_gestionRechargement">the reload manager</param>
        /// <param name="_periodeOff">ms spent active before switching off, 0 for never</param>
        /// <param name="_periodeOn">ms spent inactive before switching on, 0 for never</param>
        /// <param name="startOn">whether it starts active</param>
        /// <param name="_Once">deleted at its first switch</param>
        /// <param name="_angle">shot angle in radians, an offset from the carrier's when _angleRelativeToCarrier</param>
        /// <param name="_useCarrierPosition">the shot starts at the carrier's position, otherwise at the template's</param>
        /// <param name="_angleRelativeToCarrier">_angle is added to the carrier's angle</param>
        public ShootAllies(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, int _periodeOff, int _periodeOn, bool startOn, bool _Once, float _angle, bool _useCarrierPosition, bool _angleRelativeToCarrier) :
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
            angle = _angle;
            useCarrierPosition = _useCarrierPosition;
            angleRelativeToCarrier = _angleRelativeToCarrier;
        }

        public override ComportementMovable Clone()
        {
            // The reload manager is cloned so each copy keeps its own cooldown; the template stays
            // shared.
            return new ShootAllies(target, gameObject, gestionRechargement.Clone(), periodeOff, periodeOn, activated, once, angle, useCarrierPosition, angleRelativeToCarrier);
        }

        /// <summary>
        /// Fires a shot if the reload manager allows it.
        /// </summary>
        /// <param name="self">the carrier</param>
        /// <param name="gameTime">the game time, for the reload manager</param>
        /// <returns>the carrier</returns>
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            if (canShoot(gameTime))
            {
                Vector2 position = useCarrierPosition ? self.Position : gameObject.Position;
                float angleTir = angleRelativeToCarrier ? self.Angle + angle : angle;
                // Queued rather than added directly, so the level's object list is not changed
                // while it may be iterated.
                gameObject.level.lstGameObjectToBeAdded.Add(GetShoot(position, angleTir));
            }
            return self;
        }

        /// <summary>
        /// A clone of the template as a player shot.
        /// </summary>
        /// <param name="position">starting position</param>
        /// <param name="angle">starting angle</param>
        /// <returns>the shot to add to the level</returns>
        public GameObject GetShoot(Vector2 position, float angle)
        {
            // The template is cloned so every shot is an independent object; the template itself
            // is never placed in the level.
            GameObject currentbullet = gameObject.Clone();
            currentbullet.isEnnemy = false;
            currentbullet.Color = Helper.GetPlayerGameObjectColor();
            currentbullet.soundShoot = Helper.GetPlayerShootSound();
            currentbullet.soundImpact = Helper.GetPlayerImpactSound();
            currentbullet.Position = position;
            currentbullet.Angle = angle;
            return currentbullet;
        }

        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }
    }
}
