/*
 * Generates a normal power-budgeted wave and, once the budget is spent, scatters a batch of Mur
 * enemies at random positions and angles. The walls go into lstEnnemy with no apparition sprite.
 * Update empties lstEnnemy as soon as every remaining entry is a Mur, so walls alone never keep
 * the list non-empty.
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
    public class VagueMur : Vague
    {
        public VagueMur()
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

                // Enemies come 1200 ms apart, and each apparition sprite is set 2000 ms ahead of
                // its enemy.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 1200 * indice;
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

                // Each pick reduces the budget by powerCost / 1.3, truncated.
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

                // This block sits inside the loop but runs only on its last iteration, so walls
                // are added exactly once, after every budgeted enemy.
                if (!powerLeft)
                {
                    // Same count rule as the spike traps, e.g. wave 10 gives up to 20 walls. The
                    // count is drawn once; from wave 60 on both bounds are 35.
                    int nb_mur = 15 + level.actualWaveNumber / 2;
                    if (nb_mur > 35)
                        nb_mur = 35;

                    // The lower bound grows with the wave too: wave 20 gives Next(15, 25).
                    int nombre = Helper.Random.Next(Math.Min(5 + level.actualWaveNumber / 2, nb_mur), nb_mur);
                    for (int i = 0; i < nombre; i++)
                    {
                        // Walls use the last picked enemy's frame size as their margin and skip
                        // the width/20 inset, so they can sit closer to the edges than enemies.
                        xPos = Helper.Random.Next(Helper.GetWindowWidth() - newEnnemy.frameWidth * 2) +
                        newEnnemy.frameWidth;
                        yPos = Helper.Random.Next(Helper.GetWindowHeight() - newEnnemy.frameHeight * 2) +
                    newEnnemy.frameHeight;
                        // Walls are built with 0 as both trailing arguments, unlike the 1 and
                        // spawn delay given to budgeted enemies.
                        Ennemy mur = new Mur(level, content, new Vector2(1, 1), level.player, 0, 0);
                        mur.Position = new Vector2(xPos, yPos);
                        mur.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                        lstEnnemy.Add(mur);
                    }
                }
            }

            
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            return Color.DarkRed;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Mur");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            this.SetAmbianceJour(level);
            // The flag starts true and is cleared at the first non-wall entry found.
            bool seulementDesMurs = true;
            if (this.lstEnnemy != null && this.lstEnnemy.Count != 0)
            {
                foreach (Ennemy ennemy in this.lstEnnemy)
                {
                    // This is an exact type comparison, so a subclass of Mur counts as a non-wall.
                    if (ennemy.GetType() != typeof(Mur))
                    {
                        seulementDesMurs = false;
                        break;
                    }
                }
                // Clearing drops the remaining walls too. An already empty list is skipped by the
                // check above.
                if (seulementDesMurs)
                    this.lstEnnemy.Clear();
            }
           
        }
    }
}
