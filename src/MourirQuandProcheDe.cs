/*
 * Makes the mover self-destruct near its target Character. On each Agir call it checks the
 * distance, and within contact range it damages the target, spawns explosion particles at the
 * mover, plays an explosion sound and marks both the mover and this behaviour for deletion. A
 * contact distance of −1 stands for the mover's frame width, which is filled in on the first call.
 */
using PjtJeu.Classe.Particles;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    public class MourirQuandProcheDe : ComportementMovable
    {

        private ParticleEngine particleEngine;
        /// <summary>
        /// Damage dealt on contact unless a constructor gives another value.
        /// </summary>
        private int degatExplosion = 100;
        private int distanceDeContact = -1;

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine) : base(_target)
        {
            this.particleEngine = particleEngine;
        }

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.particleEngine = particleEngine;
        }

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine, int _degatExplosion) : base(_target)
        {
            this.particleEngine = particleEngine;
            this.degatExplosion = _degatExplosion;
        }

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine, int _degatExplosion, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.particleEngine = particleEngine;
            this.degatExplosion = _degatExplosion;
        }

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine, int _degatExplosion, int _distanceDeContact) : base(_target)
        {
            this.particleEngine = particleEngine;
            this.degatExplosion = _degatExplosion;
            this.distanceDeContact = _distanceDeContact;
        }

        public MourirQuandProcheDe(Character _target, ParticleEngine particleEngine, int _degatExplosion, int _distanceDeContact, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(_target, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.particleEngine = particleEngine;
            this.degatExplosion = _degatExplosion;
            this.distanceDeContact = _distanceDeContact;
        }

        public override ComportementMovable Clone()
        {
            // Passes the current contact distance, so a copy made after the first Agir call keeps
            // the resolved frame width instead of −1.
            return new MourirQuandProcheDe((Character)target, particleEngine, degatExplosion, distanceDeContact, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            if (distanceDeContact == -1)
            {
                // Resolved once and stored, so later changes to frameWidth no longer affect it.
                distanceDeContact = self.frameWidth;
            }

            // The toBeDeleted check keeps a mover that has already exploded from dealing damage
            // again before it is removed. The target must be a Character.
            if (Vector2.Distance(self.Position, target.Position) < distanceDeContact && !self.toBeDeleted)
            {
                ((Character)target).SubitDegat(degatExplosion);
                // The frame area, e.g. 32 × 32 = 1024, is passed along with the mover's color.
                particleEngine.GenerateExplosionsParticle(self.Position, self.frameHeight * self.frameWidth, self.Color, true);
                self.toBeDeleted = true;
                this.toBeDeleted = true;
                Helper.PlaySoundEffect(Helper.GetEnnemyExplosionSound(), true);
            }

            return self;
        }
    }
}
