/*
 * Defines the short-lived enemy that Ennemy006 spawns, with collisionsCharacter off,
 * collisionsGameObject on, no power cost and no score. It is driven by a fixed chain of movement,
 * facing and self-destruction behaviours. About a second after construction, a background task
 * swaps its texture to a second sprite. Update adds an explosion burst once the enemy is flagged
 * for deletion.
 */
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;

namespace PjtJeu.Classe
{
    public class Ennemy006_kamikaze : Ennemy
    {
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The flag is read after base.Update, so a deletion flagged during this update still
            // gets its explosion in the same frame.
            if (toBeDeleted)
            {
                level.particleEngine.GenerateExplosionsParticle(Position, 60, Color, false, 7f, 10, 7);
            }
        }
        public Ennemy006_kamikaze(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy006/Ennemy006_kamikaze0"], 1, 13, 13, 30, 2f, _scale, player, defenseFactor, spawnDelay)
        {
            collisionsCharacter = false;
            collisionsGameObject = true;
            powerCost = 0;
            isScoreCounted = false;
            unmovable = true;

            // The two long-running Avancer and Regarder entries come first, then the timed
            // Avancer(500, 500, true, true), then the two ways of dying: MourirQuandProcheDe with
            // a value of 50, and collision.
            lstComportementMovable.Add(new Avancer(1999999999, 1000, false, false));
            lstComportementMovable.Add(new Regarder(player, 1999999999, 1000, false, false));
            lstComportementMovable.Add(new Avancer(500, 500, true, true));
            lstComportementMovable.Add(new MourirQuandProcheDe(level.player, level.particleEngine, 50));
            lstComportementMovable.Add(new MourirQuandCollision());

            // The sleep runs on a pool thread. The continuation is scheduled on the
            // synchronization context that is current when the constructor runs, so the texture
            // swap after 1000 ms happens on that context's thread.
            // FromCurrentSynchronizationContext throws if there is no current context.
            Task.Factory.StartNew(() =>
            {
                // Put a thread sleep 1000 miliseconds
                System.Threading.Thread.Sleep(1000);
            }).ContinueWith(t =>
            {
                Texture = Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy006/Ennemy006_kamikaze1"];

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }
        public override Ennemy Clone()
        {
            // Because the clone goes through the constructor, it starts its own one-second texture
            // timer and keeps the first texture until that timer fires.
            Ennemy ennemyClone = new Ennemy006_kamikaze(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemyClone.subEnnemies.Clear();
            ennemyClone.lstComportementMovable.Clear();

            //On fait pointer les 2 listes sur null afin de définir le type des listes à la classe
            ennemyClone.subEnnemies = null;
            ennemyClone.lstComportementMovable = null;

            ennemyClone.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            // Only behaviours are copied; the clone's sub-enemy list stays empty.
            ennemyClone.subEnnemies = new System.Collections.Generic.List<Ennemy>();

            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                ennemyClone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return ennemyClone;
        }
    }
}
