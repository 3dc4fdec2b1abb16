using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PjtJeu.Classe.GameObjects
{
    /// <summary>
    /// Fire patch left where a bullet hits ("Trainee de feu"): it burns what stands in it at
    /// every end of the damage cooldown, never pushes (Helper.Intersect), and goes out after
    /// dureeDeVie ms.
    /// </summary>
    public class Flamme : Ammunition
    {
        public int dureeDeVie = 3000;
        private double tempsDebut = -1;

        public Flamme(Level level, ContentManager content, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale, Vector2 position, int pushPower)
            : base(level, content, Helper.textures["GameObject/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/flamme"], totalAnimationFrames, frameWidth, frameHeight, speed, _scale, pushPower)
        {
            Position = position;
            degat.minValue = 5;
            degat.maxValue = 15;
            delaiEntreDegats = 500;
            soundShoot = Helper.GetFlammeShootSound();
            soundImpact = Helper.GetFlammeImpactSound();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (tempsDebut == -1)
            {
                tempsDebut = tempsActuel;
            }
            // The flame fades over the last third of its life.
            float restant = (float)(dureeDeVie - (tempsActuel - tempsDebut)) / dureeDeVie;
            Color = Color * MathHelper.Clamp(restant * 3, 0, 1);
            if (restant <= 0)
            {
                toBeDeleted = true;
            }
        }
    }
}
