/*
 * Base for enemy waves. A subclass fills lstEnnemy and lstApparition in generateEnnemies, and each
 * later query returns only the entries whose spawnDelay has passed since the wave started, with
 * paused time taken off. setStartingTime fixes that start once. getEnnemies and getGameObjects
 * also flag the wave for deletion once lstEnnemy is empty, and Update reacts to that flag by
 * clearing the level with explosions. GetEnnemies offers a power-filtered pool of enemy types, and
 * the two ambiance methods step the lighting one unit per call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe.GameObjects;
using System.Linq;

namespace PjtJeu.Classe
{
    public abstract class Vague
    {
        public List<Ennemy> lstEnnemy;
        /// <summary>
        /// Rebuilt by each getEnnemies call; it holds the members of lstEnnemy that are already due
        /// to appear.
        /// </summary>
        public List<Ennemy> lstDrawableEnnemy;
        public List<Apparition> lstApparition;
        /// <summary>
        /// Refreshed only by getEnnemies and getGameObjects, from whether lstEnnemy is empty;
        /// Update acts on the value left by the last of those calls.
        /// </summary>
        public bool toBeDeleted;
        /// <summary>
        /// -1 marks a wave whose start time has not been set yet.
        /// </summary>
        public double waveStartingTime;
        public bool pasDegat = true;
        protected int coutMinimal = 10;
        public Vague()
        {
            lstEnnemy = new List<Ennemy>();
            lstApparition = new List<Apparition>();
            lstDrawableEnnemy = new List<Ennemy>();
            waveStartingTime = -1;
        }
        /// <summary>
        /// Only the first call takes effect, so calling it every frame keeps the first start time.
        /// </summary>
        public void setStartingTime(double time)
        {
            if (waveStartingTime == -1)
            {
                waveStartingTime = time;
            }
        }

        public abstract void generateEnnemies(ContentManager content, Level level, int wavePower);
        public abstract Color GetColor();
        public abstract string GetName();
        public List<Ennemy> getEnnemies(GameTime elapsedTime)
        {
            toBeDeleted = lstEnnemy.Count == 0;

            // Elapsed wave time is total game milliseconds minus World.totalPausedGame minus the
            // start. Example: total 8000, paused 1000 and start 5000 give 2000, so an enemy with
            // spawnDelay 1500 is included and one with exactly 2000 is not, because the comparison
            // is strict.
            lstDrawableEnnemy = lstEnnemy.Where(x => x.spawnDelay < elapsedTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame - waveStartingTime).ToList();
            return lstDrawableEnnemy;
        }
        public List<Apparition> getGameObjects(GameTime elapsedTime)
        {
            toBeDeleted = lstEnnemy.Count == 0;
            // Same time filter as getEnnemies, but it returns a new list each call without storing
            // it.
            return lstApparition.Where(x => x.spawnDelay < elapsedTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame - waveStartingTime).ToList();
        }
        public virtual void Update(Level level, GameTime gameTime)
        {
            if (toBeDeleted)
            {
                // Every object currently in level.lstGameObject is flagged and gets an explosion
                // whose size argument is its frameHeight plus frameWidth.
                foreach (GameObject item in level.lstGameObject)
                {
                    item.toBeDeleted = true;
                    level.particleEngine.GenerateExplosionsParticle(item.Position, item.frameHeight + item.frameWidth, item.Color, false, 7f, 10, 7);
                }
            }
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {

        }

        /// <summary>
        /// Builds one instance of each listed enemy type at (1, 1), aimed at level.player and given
        /// the spawnDelay, then keeps those whose powerCost does not exceed powerMax. Every type is
        /// constructed, including the rejected ones. The result is empty if powerMax is below every
        /// cost.
        /// </summary>
        public virtual List<Ennemy> GetEnnemies(int powerMax, Level level, ContentManager content, int spawnDelay)
        {
            List<Ennemy> listEnn = new List<Ennemy>();

            Ennemy _ennemy = new DefaultEnnemy(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy001_Base(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy002(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy003_Base(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy004_Base(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy005(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy006(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy008(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy009(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy010(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy013(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy014(level, content, new Vector2(1), level.player, 1, spawnDelay, true);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy015(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy017(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy114(level, content, new Vector2(1), level.player, 1, spawnDelay,true);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy106(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);

            _ennemy = new Ennemy018(level, content, new Vector2(1), level.player, 1, spawnDelay);
            if (_ennemy.powerCost <= powerMax)
                listEnn.Add(_ennemy);
            return listEnn;
        }

        /// <summary>
        /// Change l'ambiance du moment vers la nuit, d'un cran par appel
        /// </summary>
        public void SetAmbianceNuit(Level level)
        {
            Color amb = level.penumbra.AmbientColor;
            // Only R is checked, so the colour darkens one unit per call until R reaches 1.
            // Example: R 3 goes to 2, then to 1, then stays.
            if (amb.R > 1)
            {
                amb.R -= 1;
                amb.G -= 1;
                amb.B -= 1;
                level.penumbra.AmbientColor = amb;
            }
        }

        /// <summary>
        /// Change l'ambiance du moment vers le jour, d'un cran par appel jusqu'à 127
        /// </summary>
        public void SetAmbianceJour(Level level)
        {
            Color amb = level.penumbra.AmbientColor;
            // Brightens one unit per call until R reaches 127. Example: from 125 it takes two
            // calls, then stops.
            if (amb.R < 127)
            {
                amb.R += 1;
                amb.G += 1;
                amb.B += 1;
                level.penumbra.AmbientColor = amb;
            }
        }
    }
}
