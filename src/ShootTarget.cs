/*
 * Fires a copy of a template game object at the target whenever the reload manager allows. Agir
 * first asks canShoot. GetShoot then clones the template, stamps it with the enemy colour, sounds
 * and flag, and aims it from the owner toward the target plus angleVariation. The result is queued
 * in the level's lstGameObjectToBeAdded, and a hit-particle burst is emitted at the owner as the
 * shot fires.
 */
using Microsoft.Xna.Framework;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Shoot quand la target est à portée
    /// </summary>
    public class ShootTarget : ComportementMovable
    {
        //Champs
        private GameObject gameObject;
        /// <summary>
        /// Added in radians to the aim angle of both the shot and the particles.
        /// </summary>
        private float angleVariation;
        private GestionRechargement gestionRechargement;

        #region Constructeurs

        public ShootTarget(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement) : base(_target)
        {
            this.gameObject = _gameObject;
            this.gestionRechargement = _gestionRechargement;
            // A shot built through this constructor flies straight at the target.
            this.angleVariation = 0;
        }

        public ShootTarget(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, float _angleVariation) : base(_target)
        {
            this.gameObject = _gameObject;
            this.gestionRechargement = _gestionRechargement;
            this.angleVariation = _angleVariation;
        }

        public ShootTarget(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.gameObject = _gameObject;
            this.gestionRechargement = _gestionRechargement;
            this.angleVariation = 0;
        }

        public ShootTarget(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, float _angleVariation, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.gameObject = _gameObject;
            this.gestionRechargement = _gestionRechargement;
            this.angleVariation = _angleVariation;
        }
        #endregion

        public override ComportementMovable Clone()
        {
            // The reload manager is cloned so each copy keeps its own cooldown; the template is
            // shared, which works because GetShoot clones it for every shot.
            return new ShootTarget(this.target, this.gameObject, this.gestionRechargement.Clone(), this.angleVariation, this.periodeOff, this.periodeOn, this.activated, this.once);
        }
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            if(canShoot(gameTime))
            {
                this.gameObject.level.lstGameObjectToBeAdded.Add(GetShoot(self.Position, Helper.Vector2ToRadian(this.target.Position - self.Position) + angleVariation));
                // The particles follow the owner's facing (Angle minus pi/2), not the aim at the
                // target, and self must be an Ennemy to supply shootColor.
                self.level.particleEngine.GenerateHitParticle(self.Position, 3, ((Ennemy)self).shootColor, (float)(self.Angle - (Math.PI / 2)) + angleVariation);
            }
            return self;
        }

        /// <summary>
        /// Retourne le tir à instancié
        /// </summary>
        /// <param name="position">position qu'il doit avoir de départ</param>
        /// <param name="angle">angle qu'il doit avoir de départ</param>
        /// <returns>le tir à instancié</returns>
        public GameObject GetShoot(Vector2 position, float angle)
        {
            GameObject temp = this.gameObject.Clone();
            // The template's colour is replaced here, so its own Color never reaches the shot.
            temp.Color = Helper.GetEnnemyShootColor();
            temp.isEnnemy = true;
            temp.soundImpact = Helper.GetEnnemyImpactSound();
            temp.soundShoot = Helper.GetEnnemyShootSound();
            temp.Position = position;
            temp.Angle = angle;
            return temp;
        }

        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }
    }
}
