/*
 * Builds a wave from the full power budget, but raises the stopping cost to a quarter of that
 * budget, capped at 250. When more than three candidates are affordable, it picks from the last
 * two thirds of the list. Enemies are spaced 1200 ms apart, placed and angled at random, and get
 * queued apparition sprites. Update reapplies the daytime ambiance.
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
    public class VagueLourd : Vague
    {
        public VagueLourd()
            : base()
        {
            
        }

        public override void generateEnnemies(ContentManager content, Level level, int wavePower)
        {
            int currentPower = wavePower;

            bool powerLeft = true;
            // This overwrites the inherited coutMinimal, so the loop stops sooner. wavePower 600
            // gives 150, while 2000 would give 500 and is capped at 250.
            coutMinimal = wavePower/ 4;
            coutMinimal = coutMinimal >= 250 ? 250: coutMinimal;
            int indice = 0;

            while (powerLeft)
            {
                Ennemy newEnnemy = null;

                // Enemies are 1200 ms apart after a base of 3000 to 3999 ms.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 1200 * indice;
                spawnDelay += 1000;

                List<Ennemy> availableEnnemies = GetEnnemies(currentPower, level, content, spawnDelay);

                // With more than three candidates the first third is skipped: 9 candidates gives
                // Next(3, 9), so indices 3 to 8. With three or fewer candidates, any index can be
                // drawn.
                newEnnemy = availableEnnemies[Helper.Random.Next(availableEnnemies.Count>3? availableEnnemies.Count/3: 0, availableEnnemies.Count)];
                lstEnnemy.Add(newEnnemy);

                int xPos = Helper.Random.Next(Helper.GetWindowWidth() - Helper.GetWindowWidth() / 20 - newEnnemy.frameWidth * 2) +
                    newEnnemy.frameWidth + Helper.GetWindowWidth() / 20;

                int yPos = Helper.Random.Next(Helper.GetWindowHeight() - Helper.GetWindowHeight() / 20 - newEnnemy.frameHeight * 2) +
                    newEnnemy.frameHeight + Helper.GetWindowHeight() / 20;

                newEnnemy.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                newEnnemy.apparitionSprite.Angle = newEnnemy.Angle;

                newEnnemy.Position = new Vector2(xPos, yPos);
                newEnnemy.apparitionSprite.Position = new Vector2(xPos, yPos);
                newEnnemy.apparitionSprite.spawnDelay = spawnDelay - 2000;
                lstApparition.Add(newEnnemy.apparitionSprite);

                // Cost is charged as powerCost / 1.3, truncated, and the loop ends once the
                // remaining budget falls under the raised coutMinimal.
                currentPower -= (int)(newEnnemy.powerCost / 1.3);

                if (newEnnemy.subEnnemies != null)
                {
                    foreach (Ennemy ennemy in newEnnemy.subEnnemies)
                    {
                        ennemy.Position = new Vector2(xPos + ennemy.xOffset, yPos + ennemy.yOffset);
                        lstEnnemy.Add(ennemy);
                        ennemy.apparitionSprite.Position = new Vector2(xPos + ennemy.xOffset, yPos + ennemy.yOffset);
                        ennemy.apparitionSprite.spawnDelay = ennemy.spawnDelay - 2000;
                        lstApparition.Add(ennemy.apparitionSprite);
                    }
                }

                indice++;

                if (currentPower < this.coutMinimal)
                    powerLeft = false;
            }
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            return Color.Brown;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Lourd");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            this.SetAmbianceJour(level);
        }
    }
}
