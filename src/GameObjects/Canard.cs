/*
 * A projectile with three movement behaviours attached in its constructor and a damage range that
 * scales with its horizontal scale. After the base update, whenever the object is flagged for
 * deletion, it spawns explosion particles whose colors depend on the current palette. Clone builds
 * a fresh instance, copies the visual and damage state, and replaces the default behaviours with
 * clones of this instance's behaviours.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;

namespace PjtJeu.Classe.GameObjects
{
    public class Canard : Ammunition
    {
        public Canard(Level level, ContentManager content, Vector2 _scale) :
            base(level, content, Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/canard"], 3, 14, 20, 4, _scale, 25)
        {
            lstComportementMovable.Add(new Avancer());
            lstComportementMovable.Add(new RegarderEnnemyProche(level, 0, 2.5));
            lstComportementMovable.Add(new MourirQuandCollision());
            soundShoot = Helper.GetDuckShootSound();
            // Damage is proportional to scale X, so a scale of 2 gives a range of 100 to 200.
            degat.minValue = 50 * _scale.X;
            degat.maxValue = 100 * _scale.X;
        }

        public override void Update(GameTime gameTime)
        {
            
            base.Update(gameTime);
            if (toBeDeleted == true)
            {
                // Palette 4 gets a single black burst of 100 particles; every other palette gets a
                // yellow burst of 100 plus a red burst of 50.
                if (Helper.palette == 4)
                {
                    level.particleEngine.GenerateExplosionsParticle(Position,
                    100, Color.Black, false, 7, 10, 7);
                }
                else
                {
                    level.particleEngine.GenerateExplosionsParticle(Position,
                    100, Color.Yellow, false, 7, 10, 7);
                    level.particleEngine.GenerateExplosionsParticle(Position,
                    50, Color.Red, false, 7, 10, 7);
                }
            }
        }
        public override GameObject Clone()
        {
            GameObject temp = new Canard(level, content, Scale);
            temp.Color = Color;
            temp.degat = degat.Clone();
            temp.Angle = Angle;
            temp.Position = Position;
            // The constructor already added its own default behaviours, and clearing them keeps
            // the copies below from sitting alongside duplicates.
            temp.lstComportementMovable.Clear();
            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                temp.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }

            return temp;
        }
    }
}
