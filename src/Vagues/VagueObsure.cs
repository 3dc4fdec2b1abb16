/*
 * Runs a night-time wave with its own shorter candidate list and the usual budget loop. On each
 * frame it then dims or turns off the light of every enemy in lstEnnemy, depending on the palette.
 * GetEnnemies feeds generateEnnemies with affordable candidates, and generateEnnemies places them
 * and fills lstEnnemy and lstApparition. Update reads lstEnnemy to adjust the lights after the
 * base update.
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
    public class VagueObsure : Vague
    {
        public VagueObsure()
            : base()
        {
            
        }
        /// <summary>
        /// Builds one of each of 12 enemy types with the given spawn delay and keeps those whose
        /// powerCost does not exceed powerMax. The list order follows the construction order.
        /// </summary>
        public override List<Ennemy> GetEnnemies(int powerMax, Level level, ContentManager content, int spawnDelay)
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

            // Ennemy014 and Ennemy114 are the only candidates given an extra true argument.
            tmpEnnemy = new Ennemy014(level, content, new Vector2(1, 1), level.player, 1, spawnDelay, true);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            tmpEnnemy = new Ennemy114(level, content, new Vector2(1, 1), level.player, 1, spawnDelay,true);

            if (tmpEnnemy.powerCost <= powerMax)
                availableEnnemies.Add(tmpEnnemy);

            return availableEnnemies;
        }
        public override void generateEnnemies(ContentManager content, Level level, int wavePower)
        {
            // The full budget is used, and the inherited coutMinimal is left unchanged.
            int currentPower = wavePower;

            bool powerLeft = true;

            int indice = 0;

            while (powerLeft)
            {
                Ennemy newEnnemy = null;

                // Spawn delays rise by 1200 ms per enemy from a base of 3000 to 3999 ms, so index
                // 3 spawns at 6600 to 7599 ms.
                int spawnDelay = 2000 + Helper.Random.Next(0, 1000) + 1200 * indice;
                spawnDelay += 1000;

                List<Ennemy> availableEnnemies = GetEnnemies(currentPower, level, content, spawnDelay);

                // Random.Next(0, Count) gives every candidate an equal chance.
                newEnnemy = availableEnnemies[Helper.Random.Next(0, availableEnnemies.Count)];

                lstEnnemy.Add(newEnnemy);

                // x falls in [frameWidth + width/20, width - frameWidth - 1], and y follows the
                // same rule with the height.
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

                // The budget drops by powerCost / 1.3, truncated, so cost 65 removes 50.
                currentPower -= (int)(newEnnemy.powerCost / 1.3);

                if (newEnnemy.subEnnemies != null)
                {
                    // Sub-enemies are offset from the parent's position and keep their own
                    // spawnDelay, moved 2000 ms earlier for the apparition.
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

                // This is checked after an enemy is added, so the wave always has at least one
                // main enemy.
                if (currentPower < this.coutMinimal)
                    powerLeft = false;
            }
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            // The night ambiance and the light settings below are reapplied on each frame. Enemies
            // that enter lstEnnemy later, sub-enemies included, get the same treatment.
            this.SetAmbianceNuit(level);

            // Palette 2 keeps enemy lights on but shrinks their radius and intensity to 0.15; any
            // other palette disables them.
            if (Helper.palette == 2)
            {
                foreach (Ennemy ennemy in this.lstEnnemy)
                {
                    ennemy.light.Radius = 0.15f;
                    ennemy.light.Intensity = 0.15f;
                }
            }
            else
            {
                foreach (Ennemy ennemy in this.lstEnnemy)
                {
                    // Only Enabled is cleared here; radius and intensity keep whatever values they
                    // had.
                    ennemy.light.Enabled = false;
                }
            }
        }

        public override Color GetColor()
        {
            if (Helper.palette == 4)
                return Color.White;

            // Palette 4 overrides the wave colour with white.
            return Color.MediumPurple;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Obscure");
        }
    }
}
