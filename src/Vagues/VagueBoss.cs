/*
 * Builds a boss wave: one boss, chosen by bossNumber, placed at the window centre with a random
 * facing, plus any sub-enemies it carries at fixed offsets. Every enemy goes into lstEnnemy and
 * its spawn sprite into lstApparition, and each sprite gets a spawn delay 2000 ms shorter than its
 * enemy's. Update keeps the day ambience and stops the music while the level shows its modifier
 * screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace PjtJeu.Classe.Vagues
{
    public class VagueBoss : Vague
    {
        public int bossNumber;
        public VagueBoss(int bossNumber)
        {
            this.bossNumber = bossNumber;

        }
        public override void generateEnnemies(Microsoft.Xna.Framework.Content.ContentManager content, Level level, int wavePower)
        {
            Ennemy ennemyFinal = null;
            // The spawn delay comes to 3000 ms here, so the boss's spawn sprite gets 1000 ms.
            int delay = 2000;
            delay += 1000;
            switch (this.bossNumber)
            {
                case 1:
                    ennemyFinal = new Ennemy007(level, content, new Vector2(1, 1), level.player, 1, delay);
                    break;
                case 2:
                    ennemyFinal = new Ennemy012(level, content, new Vector2(1, 1), level.player, 1, delay);
                    break;
                case 3:
                    ennemyFinal = new Ennemy016_6(level, content, new Vector2(1, 1), level.player, 1, delay);
                    break;
                case 4:
                    ennemyFinal = new Ennemy011(level, content, new Vector2(1, 1), level.player, 1, delay, 8);
                    break;
            }
            this.lstEnnemy.Add(ennemyFinal);
            int x = Helper.GetWindowWidth() / 2;
            int y = Helper.GetWindowHeight() / 2;
            ennemyFinal.Angle = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
            ennemyFinal.apparitionSprite.Angle = ennemyFinal.Angle;
            ennemyFinal.Position = new Vector2(x, y);
            // The sprite position is set only while it is still zero, so a position already set on
            // the sprite is kept.
            if(ennemyFinal.apparitionSprite.Position == Vector2.Zero) ennemyFinal.apparitionSprite.Position = new Vector2(x, y);
            ennemyFinal.apparitionSprite.spawnDelay = delay - 2000;
            this.lstApparition.Add(ennemyFinal.apparitionSprite);
            if (ennemyFinal.subEnnemies != null)
                foreach (Ennemy en in ennemyFinal.subEnnemies)
                {
                    // Offsets are relative to the centre: with an 800×600 window and an xOffset of
                    // 50, the sub-enemy sits at (450, 300).
                    en.Position = new Vector2(x + en.xOffset, y + en.yOffset);
                    this.lstEnnemy.Add(en);
                    if (en.apparitionSprite.Position == Vector2.Zero) en.apparitionSprite.Position = new Vector2(x + en.xOffset, y + en.yOffset);
                    // Sub-enemies time their sprites from their own spawnDelay, not from the
                    // boss's delay.
                    en.apparitionSprite.spawnDelay = en.spawnDelay - 2000;
                    this.lstApparition.Add(en.apparitionSprite);
                }
        }

        public override Microsoft.Xna.Framework.Color GetColor()
        {
            // Palette 4 shows the wave in white instead of yellow.
            if (Helper.palette == 4)
            {
                return Color.White;
            }
            return Color.Yellow;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Boss");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            this.SetAmbianceJour(level);
            if (level.currentState == Level.LevelState.IsDisplayingModificator)
            {
                MediaPlayer.Stop();
            }
        }
    }
}
