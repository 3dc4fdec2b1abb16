/*
 * Defines a short-lived enemy that Ennemy012 creates through its Spawn behaviours. It ignores
 * character collisions, costs no power and adds nothing to the score. Its behaviours chain several
 * Avancer entries with a Regarder on the player, and they end it near the player or on collision.
 * A background task waits one second and then swaps the texture to the second kamikaze frame.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using System.Threading.Tasks;
using PjtJeu.Classe.Comportement;

namespace PjtJeu.Classe
{
    public class Ennemy012_kamikaze : Ennemy
    {
        public Ennemy012_kamikaze(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy012/Kamikaze012_0"], 1, 13, 13, 80, 2.5f, _scale, player, defenseFactor, spawnDelay)
        {
            collisionsCharacter = false;
            collisionsGameObject = true;
            powerCost = 0;
            isScoreCounted = false;
            unmovable = true;
            // The first Avancer and the Regarder share the arguments 1999999999, 1000, false,
            // false; three identical Avancer(250, 250, true, true) entries follow.
            lstComportementMovable.Add(new ComportementMovables.Avancer(1999999999, 1000, false, false));
            lstComportementMovable.Add(new Regarder(player,1999999999,1000,false,false));
            lstComportementMovable.Add(new ComportementMovables.Avancer(250, 250, true, true));
            lstComportementMovable.Add(new ComportementMovables.Avancer(250, 250, true, true));
            lstComportementMovable.Add(new ComportementMovables.Avancer(250, 250, true, true));
            // Radius 35 around the player, the same as the shield's; MourirQuandCollision below
            // adds a second way for it to end.
            lstComportementMovable.Add(new MourirQuandProcheDe(level.player, level.particleEngine, 35));
            lstComportementMovable.Add(new MourirQuandCollision());
            // The one-second sleep runs on a pool thread. The continuation is scheduled on the
            // synchronization context current when the constructor runs, so the texture is changed
            // there. Every instance, including Spawn templates and clones, starts its own timer.
            Task.Factory.StartNew(() => Thread.Sleep(1000)).ContinueWith(t =>
            {
                this.Texture = Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy012/Kamikaze012_1"];
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        
        /// <summary>
        /// clone l'ennemi
        /// </summary>
        /// <returns> l'ennemi cloné </returns>
        public override Ennemy Clone()
        {
            Ennemy cloned = new Ennemy012_kamikaze(level, content, Scale, level.player, defFactor, spawnDelay);

            // The clone's subEnnemies and behaviour list become new empty lists; only behaviours
            // are copied back, so the clone has no sub-enemies.
            cloned.subEnnemies.Clear();
            cloned.lstComportementMovable.Clear();
            cloned.subEnnemies = null;
            cloned.lstComportementMovable = null;
            cloned.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            cloned.subEnnemies = new System.Collections.Generic.List<Ennemy>();

            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return cloned;
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (toBeDeleted)
            {
                // Fixed explosion size 60, far smaller than the boss's 10000.
                level.particleEngine.GenerateExplosionsParticle(this.Position, 60, this.Color, false, 7.0f, 10, 7);
            }
        }
    }
}
