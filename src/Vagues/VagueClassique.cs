/*
 * Fills a standard wave by drawing random enemies from GetEnnemies until the wave's power budget
 * falls below coutMinimal. Each enemy is placed at a random spot away from the window edges with a
 * random facing. Each pick joins lstEnnemy, its spawn sprite goes into lstApparition, and later
 * picks spawn later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Vagues
{
    public class VagueClassique : Vague
    {
        public VagueClassique() { }

        public override void generateEnnemies(Microsoft.Xna.Framework.Content.ContentManager content, Level level, int wavePower)
        {
            int currentPower = wavePower;
            bool powerLeft = true;
            int indice = 0;
            // The loop body runs at least once, even when wavePower already starts below
            // coutMinimal.
            while (powerLeft)
            {
                Ennemy ennemyFinal = null;
                // Delays are staggered by 1200 ms per pick: the pick with indice 2 gets 5400 ms
                // plus a random part, and its sprite gets 2000 ms less.
                int delay = 2000 + Helper.Random.Next(0, 1000) + (1200) * indice;
                delay += 1000;
                List<Ennemy> lstEnnemies = this.GetEnnemies(currentPower, level, content, delay);
                ennemyFinal = lstEnnemies[Helper.Random.Next(0, lstEnnemies.Count)];
                this.lstEnnemy.Add(ennemyFinal);
                // The margin keeps the whole frame inside the window: with an 800-pixel window and
                // 32-pixel frames, a draw over 696 is shifted by 72 (32 plus 800/20).
                int x = Helper.Random.Next(Helper.GetWindowWidth() - Helper.GetWindowWidth() / 20 - ennemyFinal.frameWidth * 2) + ennemyFinal.frameWidth + Helper.GetWindowWidth() / 20;
                int y = Helper.Random.Next(Helper.GetWindowHeight() - Helper.GetWindowHeight() / 20 - ennemyFinal.frameHeight * 2) + ennemyFinal.frameHeight + Helper.GetWindowHeight() / 20;
                ennemyFinal.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                ennemyFinal.apparitionSprite.Angle = ennemyFinal.Angle;
                ennemyFinal.Position = new Vector2(x, y);
                ennemyFinal.apparitionSprite.Position = new Vector2(x, y);
                ennemyFinal.apparitionSprite.spawnDelay = delay - 2000;
                this.lstApparition.Add(ennemyFinal.apparitionSprite);
                // Each enemy costs only its powerCost divided by 1.3, truncated, so a cost of 13
                // takes 10 from the budget and more enemies fit.
                currentPower -= (int)((ennemyFinal.powerCost / 1.3));
                if (ennemyFinal.subEnnemies != null)
                    foreach (Ennemy en in ennemyFinal.subEnnemies)
                    {
                        en.Position = new Vector2(x + en.xOffset, y + en.yOffset);
                        this.lstEnnemy.Add(en);
                        en.apparitionSprite.Position = new Vector2(x + en.xOffset, y + en.yOffset);
                        en.apparitionSprite.spawnDelay = en.spawnDelay - 2000;
                        this.lstApparition.Add(en.apparitionSprite);
                    }
                if (currentPower < coutMinimal)
                {
                    powerLeft = false;
                }
                indice++;
            }
        }

        public override Microsoft.Xna.Framework.Color GetColor()
        {
            return Color.White;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Classique");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            this.SetAmbianceJour(level);
        }

    }
}
