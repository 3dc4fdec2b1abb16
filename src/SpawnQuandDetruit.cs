/*
 * Adds clones of a template enemy at its owner's position once a watched enemy is flagged
 * toBeDeleted. The number of clones per call is nombreDeSpawners. The template's angle is set to
 * the owner's first, so every clone starts facing the same way.
 */
using Microsoft.Xna.Framework;
using System.Linq;

namespace PjtJeu.Classe
{
    public class SpawnQuandDetruit : ComportementMovable
    {
        private Ennemy ennemy;
        private int nombreDeSpawners;
        private Ennemy ennemyToSpawn;

        public SpawnQuandDetruit(Movable _target, Ennemy _ennemy, int _nombreDeSpawners, Ennemy _ennemyToSpawn) : base(_target)
        {
            this.ennemy = _ennemy;
            this.nombreDeSpawners = _nombreDeSpawners;
            this.ennemyToSpawn = _ennemyToSpawn;
        }
        public SpawnQuandDetruit(Movable _target, Ennemy _ennemy, int _nombreDeSpawners, Ennemy _ennemyToSpawn, int _periodeOff, int _periodeOn, bool startOn, bool _Once) : base(null, _periodeOff, _periodeOn, startOn, _Once)
        {
            this.ennemy = _ennemy;
            this.nombreDeSpawners = _nombreDeSpawners;
            this.ennemyToSpawn = _ennemyToSpawn;
        }
        public override ComportementMovable Clone()
        {
            return new SpawnQuandDetruit(target, ennemy, nombreDeSpawners, ennemyToSpawn, periodeOff, periodeOn, activated, once);
        }

        public override Movable Agir(Movable self, GameTime gameTime)
        {
            // The behaviour keeps no flag of its own, so every call made while ennemy.toBeDeleted
            // is true adds another batch.
            if (ennemy.toBeDeleted)
            {
                ennemyToSpawn.Angle = self.Angle;
                // Example: nombreDeSpawners 3 adds three clones on the same spot; 0 or less adds
                // none.
                for (int i = 0; i < nombreDeSpawners; i++)
                {
                    ennemy.level.Vague.lstEnnemy.Add(ennemyToSpawn.Clone());
                    ennemy.level.Vague.lstEnnemy.Last().Position = self.Position;
                }
            }
            return self;
        }
    }
}
