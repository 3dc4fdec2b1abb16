using System;
using Microsoft.Xna.Framework;
using PjtJeu.Classe.Statistiques;
using PjtJeu.Classe.GameObjects;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Fires a clone of gameObject from its owner whenever the reload manager allows it.
    /// </summary>
    public class Shoot : ComportementMovable
    {
        private GameObject gameObject;
        private GestionRechargement gestionRechargement;
        private float angleVariation;

        /// <summary>
        /// Constructeur du comportement Shoot
        /// </summary>
        /// <param name="_target">la cible a viser</param>
        /// <param name="_gameObject">le game object a utiliser pour le tir</param>
        /// <param name="_gestionRechargement">object qui gere le rechargement</param>
        public Shoot(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement) : base(_target)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
            angleVariation = 0;
        }
        public Shoot(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, float _angleVariation) : base(_target)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
            angleVariation = _angleVariation;
        }
        /// <summary>
        /// Constructeur du comportement Shoot
        /// </summary>
        /// <param name="_target">la cible a viser</param>
        /// <param name="_gameObject">le game object a utiliser pour le tir</param>
        /// <param name="_gestionRechargement">object qui gere le rechargement</param>
        /// <param name="_periodeOff">Période d'inactivité du tir</param>
        /// <param name="_periodeOn">Période d'activité du tir</param>
        /// <param name="startOn">Commence t-il avec le tir actif</param>
        /// <param name="_Once">Ne s'exécute qu'une fois</param>
        public Shoot(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : 
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
            angleVariation = 0;
        }
        public Shoot(Movable _target, GameObject _gameObject, GestionRechargement _gestionRechargement, float _angleVariation, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : 
            base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            gameObject = _gameObject;
            gestionRechargement = _gestionRechargement;
            angleVariation = _angleVariation;
        }
        
        public override ComportementMovable Clone()
        {
            // The reload manager is cloned so each copy keeps its own cooldown; sharing it would
            // make clones draw on one reload timer.
            return new Shoot(target, gameObject, gestionRechargement.Clone(), angleVariation, periodeOff, periodeOn, activated, once);
        }
        /// <summary>
        /// Execution du comportement
        /// </summary>
        /// <param name="self">l'entité qui applique ce comportement</param>
        /// <param name="gameTime">le temps relatif afin de calculer si le joueur peut tirer</param>
        /// <returns>l'entité qui applique ce comportement après execution</returns>
        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // The cooldown is checked on every Agir call, so the fire rate is set by the reload
            // manager, not by the update rate.
            if (canShoot(gameTime))
            {
                //generate bullet
                gameObject.level.lstGameObjectToBeAdded.Add(GetShoot(self.Position, self.Angle + angleVariation));
                // FX Gun
                if(Helper.palette == 5)
                    self.level.particleEngine.GenerateHitParticle(self.Position,3,Color.SandyBrown, (float)(self.Angle - Math.PI / 2) + angleVariation);
                else
                    self.level.particleEngine.GenerateHitParticle(self.Position,3,Helper.GetEnnemyShootColor(), (float)(self.Angle - Math.PI / 2) + angleVariation);
            }
            return self;
        }

        public GameObject GetShoot(Vector2 position, float angle)
        {

            // The template is cloned so every bullet is an independent object; the template itself
            // is never placed in the level.
            GameObject currentbullet = gameObject.Clone();
            currentbullet.Color = Helper.GetEnnemyShootColor();
            // Marks the bullet as enemy-owned and gives it the enemy color and sounds, whatever
            // the template held.
            currentbullet.isEnnemy = true;
            currentbullet.soundImpact = Helper.GetEnnemyImpactSound();
            currentbullet.soundShoot = Helper.GetEnnemyShootSound();
            currentbullet.Position = position;
            currentbullet.Angle = angle;
            return currentbullet;
        }
        /// <summary>
        /// Methode qui retourne si l'entité peut tirer ou non
        /// </summary>
        /// <param name="gameTime">le temps relatif afin de calculer si l'entité peut tirer</param>
        /// <returns>si oui ou non l'entité peut tirer</returns>
        public bool canShoot(GameTime gameTime)
        {
            return gestionRechargement.canShoot(gameTime);
        }
    }
}
