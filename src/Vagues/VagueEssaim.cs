/*
 * Builds a swarm wave out of groups of four enemies laid out in one of several small grid
 * formations. Each round picks a formation, a shared random facing and a centre point. It then
 * fetches candidates from GetEnnemies four times and takes the same list position each time,
 * placing one enemy per formation slot along with its sub-enemies and spawn sprites. Each group is
 * paid for from a quarter of wavePower at the cost of a single enemy, and rounds continue until
 * the budget drops below coutMinimal.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe.Vagues
{
    public class VagueEssaim : Vague
    {
        /// <summary>
        /// Grid offsets, in frame units, for the group being built; the list is reused and cleared
        /// every round, so it holds only the current formation.
        /// </summary>
        List<Vector2> formation;
        public VagueEssaim()
        {
            formation = new List<Vector2>();
        }

        public override void generateEnnemies(Microsoft.Xna.Framework.Content.ContentManager content, Level level, int wavePower)
        {
            int currentPower = wavePower / 4;
            bool powerLeft = true;
            int indice = 0;
            while (powerLeft)
            {

                // Each formation has exactly four slots, matching the four passes of the placement
                // loop below; draws 0 and 1 both give the 2×2 square.
                formation.Clear();
                int ran = Helper.Random.Next(0, 10);
                switch (ran)
                {
                    case 0:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(1, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(1, 1));
                        break;
                    case 1:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(1, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(1, 1));
                        break;
                    case 2:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(0, 2));
                        formation.Add(new Vector2(0, -1));
                        break;
                    case 3:
                        formation.Add(new Vector2(-1, 0));
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(1, 0));
                        formation.Add(new Vector2(2, 0));
                        break;
                    case 4:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(1, 1));
                        formation.Add(new Vector2(2, 2));
                        formation.Add(new Vector2(-1, -1));
                        break;
                    case 5:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(1, 0));
                        formation.Add(new Vector2(-1, 0));
                        break;
                    case 6:
                        formation.Add(new Vector2(-1, 0));
                        formation.Add(new Vector2(-2, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(0, 2));
                        break;
                    case 7:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(0, -1));
                        formation.Add(new Vector2(2, 2));
                        break;
                    case 8:
                        formation.Add(new Vector2(0, 0));
                        formation.Add(new Vector2(0, 1));
                        formation.Add(new Vector2(1, 1));
                        formation.Add(new Vector2(2, 2));
                        break;
                    case 9:
                        formation.Add(new Vector2(-1, -1));
                        formation.Add(new Vector2(0, 2));
                        formation.Add(new Vector2(-2, 0));
                        formation.Add(new Vector2(0, -1));
                        break;
                }
                // indice / 5 groups the rounds in fives: rounds 0 to 4 share the base delay and
                // rounds 5 to 9 come 1200 ms later, each with its own random part.
                int delay = 2000 + Helper.Random.Next(0, 1000) + (1200) * (indice / 5) + 1000;
                // These edge-margin coordinates are replaced once the first enemy is known, using
                // its frame size.
                int x = Helper.Random.Next(Helper.GetWindowWidth() - Helper.GetWindowWidth() / 20) + Helper.GetWindowWidth() / 20;
                int y = Helper.Random.Next(Helper.GetWindowHeight() - Helper.GetWindowHeight() / 20) + Helper.GetWindowHeight() / 20;
                float ang = (float)Helper.DegreeToRadian(Helper.Random.Next(0, 360));
                Ennemy ennemyFinal = null;
                int numero = -1;
                for (int i = 0; i < 4; i++)
                {
                    List<Ennemy> lstEnnemies = this.GetEnnemies(currentPower, level, content, delay);
                    // With no candidates the group stops early; if that happens on slot 0, nothing
                    // is placed and no power is spent.
                    if (lstEnnemies.Count == 0)
                    {
                        break;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            // The index bound is the full count when there are more than three
                            // candidates; with one to three candidates it is Count / 3, which is
                            // 0, 0 or 1.
                            numero = Helper.Random.Next(0, (lstEnnemies.Count > 3 ? lstEnnemies.Count : lstEnnemies.Count / 3));
                            ennemyFinal = lstEnnemies[numero];
                            // The centre keeps two frames of margin: for an 800-pixel window and
                            // 32-pixel frames, a draw over 672 is shifted by 64.
                            x = Helper.Random.Next(Helper.GetWindowWidth() - ennemyFinal.frameWidth * 4) + ennemyFinal.frameWidth * 2;
                            y = Helper.Random.Next(Helper.GetWindowHeight() - ennemyFinal.frameHeight * 4) + ennemyFinal.frameHeight * 2;
                        }
                        // Every slot reads the same index, numero, from the list returned by that
                        // slot's own GetEnnemies call.
                        ennemyFinal = lstEnnemies[numero];
                        ennemyFinal.Angle = ang;
                        ennemyFinal.apparitionSprite.Angle = ennemyFinal.Angle;

                        // Slots are spaced one frame plus 5 pixels apart: with 32×32 frames, slot
                        // (1, 1) lands 37 pixels right of and below the centre, and slot (-1, 0)
                        // lands 37 pixels to the left.
                        ennemyFinal.Position = new Vector2(x + formation[i].X * (ennemyFinal.frameWidth + 5), y + formation[i].Y * (ennemyFinal.frameHeight + 5));
                        ennemyFinal.apparitionSprite.Position = new Vector2(ennemyFinal.Position.X, ennemyFinal.Position.Y);
                        // The shared delay means all four members appear together.
                        ennemyFinal.apparitionSprite.spawnDelay = delay - 2000;
                        this.lstEnnemy.Add(ennemyFinal);
                        this.lstApparition.Add(ennemyFinal.apparitionSprite);
                        if (ennemyFinal.subEnnemies != null)
                            foreach (Ennemy en in ennemyFinal.subEnnemies)
                            {
                                // Sub-enemies and their sprites are offset from the member's position.
                                en.Position = new Vector2(ennemyFinal.Position.X + en.xOffset, ennemyFinal.Position.Y + en.yOffset);
                                this.lstEnnemy.Add(en);
                                en.apparitionSprite.Position = new Vector2(en.Position.X, en.Position.Y);
                                en.apparitionSprite.spawnDelay = en.spawnDelay - 2000;
                                this.lstApparition.Add(en.apparitionSprite);
                            }
                    }
                }
                indice++;
                if (ennemyFinal != null)
                {
                    // The whole group of four is charged one member's powerCost, which is why the
                    // budget starts at wavePower / 4: a budget of 100 with a cost of 25 drops to
                    // 75, 50, 25 and 0 over four groups.
                    currentPower -= ennemyFinal.powerCost;
                }
                if (currentPower < coutMinimal)
                {
                    powerLeft = false;
                }
            }
        }

        public override Microsoft.Xna.Framework.Color GetColor()
        {
            // Palette 4 shows the wave in white instead of red.
            if (Helper.palette == 4)
            {
                return Color.White;
            }
            return Color.Red;
        }

        public override string GetName()
        {
            return Helper.getText("Vague_Essaim");
        }

        public override void Update(Level level, GameTime gameTime)
        {
            base.Update(level, gameTime);
            this.SetAmbianceJour(level);
        }
    }
}
