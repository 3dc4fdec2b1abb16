/*
 * Runs a timed wave whose duration grows by one second per wave number. Enemies are scheduled
 * every 2.5 s until a spawn delay passes that duration, and the candidates come from this class's
 * own list instead of the inherited one. Update accumulates elapsed game time and, once the
 * duration is exceeded, kills and flags every listed enemy without counting it for score. Draw
 * overlays the remaining time as mm:ss at the top centre, so dureeVague is shared by the
 * generation cutoff, Update and Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PjtJeu.Classe.Vagues;
using PjtJeu.Classe.GameObjects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace PjtJeu.Classe.Vagues
{
    public class VagueChrono : Vague
    {
        /// <summary>
        /// Milliseconds of game time accumulated by Update since the wave was built.
        /// </summary>
        private double timeElapsed;
        private double dureeVague;
        public VagueChrono(int waveNumber)
            : base()
        {
            this.timeElapsed = 0.0d;
            // Duration in milliseconds, so wave 5 gives 20000.
            this.dureeVague = 15000 + 1000 * waveNumber;
        }

        /// <summary>
        /// Instantiates one of each of 16 enemy types with the given spawn delay and keeps only
        /// those whose powerCost fits powerMax. Every candidate is constructed on each call,
        /// including the ones discarded.
        /// </summary>
        public override List<Ennemy> GetEnnemies(int powerMax, Level level,ContentManager content, int spawnDelay)
        {
            List<Ennemy> availableEnnemies = new List<Ennemy>();

            Ennemy tmpEnnemy = new DefaultEnnemy(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy001_Base(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy002(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);


            tmpEnnemy = new Ennemy003_Base(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy004_Base(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy005(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy006(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy008(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy009(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy010(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy013(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            // Ennemy014 and Ennemy114 take an extra true argument that the other candidates do
            // not.
            tmpEnnemy = new Ennemy014(level, content, new Vector2(1, 1), level.player, 1, spawnDelay, true);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy017(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy114(level, content, new Vector2(1, 1), level.player, 1, spawnDelay, true);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy106(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy018(level, content, new Vector2(1, 1), level.player, 1, spawnDelay);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);
            
            return availableEnnemies;
        }

        public override void generateEnnemies(ContentManager content, Level level, int wavePower)
        {
            // The budget is never reduced here. Every iteration therefore sees the same candidate
            // set, and the number of enemies depends only on time.
            int currentPower = wavePower;

            bool powerLeft = true;

            int indice = 0;

            while (powerLeft)
            {
                Ennemy newEnnemy = null;

                // Enemies are 2500 ms apart. With the extra 1000, enemy index 7 spawns at 20500 to
                // 21499 ms.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 2500 * indice;
                spawnDelay += 1000;

                List<Ennemy> availableEnnemies = GetEnnemies(currentPower, level, content, spawnDelay);

                newEnnemy = availableEnnemies[Helper.Random.Next(0, availableEnnemies.Count)];

                lstEnnemy.Add(newEnnemy);

                int xPos = Helper.Random.Next(Helper.GetWindowWidth() - Helper.GetWindowWidth() / 20 - newEnnemy.frameWidth * 2) +
                    newEnnemy.frameWidth + Helper.GetWindowWidth() / 20;

                int yPos = Helper.Random.Next(Helper.GetWindowHeight() - Helper.GetWindowHeight() / 20 - newEnnemy.frameHeight * 2) +
                    newEnnemy.frameHeight + Helper.GetWindowHeight() / 20;

                newEnnemy.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                newEnnemy.apparitionSprite.Angle = newEnnemy.Angle;

                newEnnemy.Position = new Vector2(xPos, yPos);
                newEnnemy.apparitionSprite.Position = new Vector2(xPos, yPos);
                // The apparition sprite starts 2000 ms before the enemy itself.
                newEnnemy.apparitionSprite.spawnDelay = spawnDelay - 2000;
                lstApparition.Add(newEnnemy.apparitionSprite);


                if (newEnnemy.subEnnemies != null)
                {
                    foreach (Ennemy ennemy in newEnnemy.subEnnemies)
                    {
                        ennemy.Position = new Vector2(xPos + ennemy.xOffset, yPos + ennemy.yOffset);
                        lstEnnemy.Add(ennemy);
                        ennemy.apparitionSprite.Position = new Vector2(xPos + ennemy.xOffset, yPos + ennemy.yOffset);
                        // Sub-enemies keep their own spawnDelay, shifted the same 2000 ms, instead
                        // of the delay computed for their parent.
                        ennemy.apparitionSprite.spawnDelay = ennemy.spawnDelay - 2000;
                        lstApparition.Add(ennemy.apparitionSprite);
                    }
                }

                // This is tested after the enemy is added, so the first enemy past the duration is
                // still kept. For wave 5 (20000 ms), indices 0 to 6 stay within the duration and
                // index 7 ends the loop, giving 8 main enemies.
                if (spawnDelay > dureeVague)
                    powerLeft = false;

                indice++;
            }
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            // Under palette 4 the wave colour is white, whatever the wave type.
            return Color.Peru;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Chrono");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            // The daytime ambiance is reapplied on each frame before the timer advances.
            this.SetAmbianceJour(level);
            this.timeElapsed = this.timeElapsed + gameTime.ElapsedGameTime.TotalMilliseconds;

            // This runs on every frame after the deadline, not just once.
            if (this.timeElapsed > this.dureeVague)
            {
                foreach (Ennemy ennemy in this.lstEnnemy)
                {
                    // The time-out ends the wave by force. Each enemy has isScoreCounted cleared
                    // before its health is cut by 99999999, and is then flagged toBeDeleted.
                    ennemy.isScoreCounted = false;
                    ennemy.modifySante(-99999999);
                    ennemy.toBeDeleted = true;
                }
            }


        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);

            SpriteFont font = Helper.spritefonts["Font/5x5_square_medium"];
            // Remaining time: 20000 - 7500 = 12500 ms is shown as 00:12, because only whole
            // minutes and seconds are formatted.
            TimeSpan timeLeft = TimeSpan.FromMilliseconds(this.dureeVague - this.timeElapsed);
            string texteTempsRestant = string.Format("{0:D2}:{1:D2}", timeLeft.Minutes, timeLeft.Seconds);
            // The text is centred horizontally by subtracting half its measured width, and sits
            // half a text height below the top edge.
            spritebatch.DrawString(font, texteTempsRestant, new Vector2(Helper.GetWindowWidth()/2 - font.MeasureString(texteTempsRestant).X/2, font.MeasureString(texteTempsRestant).Y/2), Helper.GetTextColor());
           
        }
    }

   
}
