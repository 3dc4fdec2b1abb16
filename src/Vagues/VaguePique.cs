/*
 * Generates a normal power-budgeted wave and, after the last enemy, scatters spike traps over the
 * level as plain game objects rather than enemies. The traps live in level.lstGameObject, not
 * lstEnnemy. For that reason Update removes them from the level's object lists once lstEnnemy is
 * empty.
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
    public class VaguePique : Vague
    {
        public VaguePique()
            : base()
        {
            
        }

        public override void generateEnnemies(ContentManager content, Level level, int wavePower)
        {
            int currentPower = wavePower;

            bool powerLeft = true;

            int indice = 0;

            while (powerLeft)
            {
                Ennemy newEnnemy = null;

                // Enemies are 1500 ms apart after a base of 3000 to 3999 ms, so index 2 spawns at
                // 6000 to 6999 ms.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 1500 * indice;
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
                newEnnemy.apparitionSprite.spawnDelay = spawnDelay - 2000;
                lstApparition.Add(newEnnemy.apparitionSprite);

                // Each enemy costs powerCost / 1.3, truncated, against the budget.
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

                if (currentPower < this.coutMinimal)
                    powerLeft = false;

                indice++;

                // This runs only on the iteration that ends the loop, so traps are placed once,
                // after every enemy.
                if (!powerLeft)
                {
                    // Wave 10 gives nb_piege 20 and a lower bound of 10, so Random.Next(10, 20)
                    // draws 10 to 19 traps.
                    int nb_piege = 15 + level.actualWaveNumber / 2;
                    if (nb_piege > 35)
                        nb_piege = 35;

                    // The count is drawn once. The lower bound is held at nb_piege, so from wave
                    // 60 on both bounds are 35.
                    int nombre = Helper.Random.Next(Math.Min(5 + level.actualWaveNumber / 2, nb_piege), nb_piege);
                    for (int i = 0; i < nombre; i++)
                    {
                        // The margins come from the last chosen enemy's frame size, without the
                        // width/20 inset used for enemies.
                        xPos = Helper.Random.Next(Helper.GetWindowWidth() - newEnnemy.frameWidth * 2) +
                        newEnnemy.frameWidth;
                        yPos = Helper.Random.Next(Helper.GetWindowHeight() - newEnnemy.frameHeight * 2) +
                    newEnnemy.frameHeight;
                        // Two of the constructor values are drawn independently as multiples of 9,
                        // from 9 to 81.
                        Pique pique = new Pique(level, content, Helper.textures["GameObject/Pique"], 1, level.player, Helper.Random.Next(1, 10) * 9, Helper.Random.Next(1, 10) * 9, 0f, new Vector2(1, 1), 0);
                        pique.Position = new Vector2(xPos, yPos);
                        pique.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                        // The trap is added straight to the level's object list, so no apparition
                        // sprite is queued and it never enters lstEnnemy.
                        level.lstGameObject.Add(pique);
                    }
                }
            }

            
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            return Color.Silver;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Pique");
        }
        

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            // The daytime ambiance is reapplied on each frame after the base update.
            this.SetAmbianceJour(level);
            // Once no enemy is left, traps are removed on every frame from both lstGameObject and
            // lstGameObjectToBeAdded, so traps still waiting there are dropped too.
            if (this.lstEnnemy.Count == 0)
            {
                // The exact-type test leaves subclasses of Pique in place.
                level.lstGameObject.RemoveAll(x => x.GetType() == typeof(Pique));
                level.lstGameObjectToBeAdded.RemoveAll(x => x.GetType() == typeof(Pique));
            }
                
        }
    }
}
