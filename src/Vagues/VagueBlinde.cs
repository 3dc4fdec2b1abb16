/*
 * Builds a wave from a quarter of the given power budget, drawing random affordable enemies until
 * the remaining budget drops under coutMinimal. Each enemy gets a random in-window position, a
 * random angle, defFactor 0.25 and a queued apparition sprite set 2000 ms ahead of its spawn
 * delay, and its sub-enemies are placed at their offsets around it. Update reapplies the daytime
 * ambiance on every frame after the base update.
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
    public class VagueBlinde : Vague
    {
        public VagueBlinde()
            : base()
        {
            
        }

        public override void generateEnnemies(ContentManager content, Level level, int wavePower)
        {
            // Only a quarter of the budget is spent here, so wavePower 800 gives 200 to share out.
            int currentPower = wavePower/4;

            bool powerLeft = true;

            int indice = 0;

            while (powerLeft)
            {
                Ennemy newEnnemy = null;

                // Delays step by 800 ms per enemy. With the extra 1000, enemy index 2 spawns at
                // 4600 to 5599 ms.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 800 * indice;
                spawnDelay += 1000;

                List<Ennemy> availableEnnemies = GetEnnemies(currentPower, level, content, spawnDelay);

                newEnnemy = availableEnnemies[Helper.Random.Next(0, availableEnnemies.Count)];

                lstEnnemy.Add(newEnnemy);

                // Random.Next excludes its bound, so x lands in [frameWidth + width/20, width -
                // frameWidth - 1]. For width 800 and frame 32, that is 72 to 767.
                int xPos = Helper.Random.Next(Helper.GetWindowWidth() - Helper.GetWindowWidth() / 20 - newEnnemy.frameWidth * 2) +
                    newEnnemy.frameWidth + Helper.GetWindowWidth() / 20;

                int yPos = Helper.Random.Next(Helper.GetWindowHeight() - Helper.GetWindowHeight() / 20 - newEnnemy.frameHeight * 2) +
                    newEnnemy.frameHeight + Helper.GetWindowHeight() / 20;

                newEnnemy.defFactor = 0.25f;
                newEnnemy.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                newEnnemy.apparitionSprite.Angle = newEnnemy.Angle;

                newEnnemy.Position = new Vector2(xPos, yPos);
                newEnnemy.apparitionSprite.Position = new Vector2(xPos, yPos);
                newEnnemy.apparitionSprite.spawnDelay = spawnDelay - 2000;
                lstApparition.Add(newEnnemy.apparitionSprite);

                // Each pick costs its powerCost divided by 1.3, truncated, so cost 130 removes
                // 100.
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

                // The check comes after the add, so at least one main enemy is always generated.
                if (currentPower < this.coutMinimal)
                    powerLeft = false;

                indice++;
            }
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            return Color.Gray;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Blinde");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);

            this.SetAmbianceJour(level);
        }
    }
}
