using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe.GameObjects
{
    /// <summary>
    /// Base of every projectile, hazard and spawn marker: it carries its damage, its sounds and a
    /// light that follows it, and it is removed once it has left the window.
    /// </summary>
    public class GameObject : Movable
    {
        public Degat degat;
        public bool isEnnemy;
        public int pushPower;
        public SoundEffect soundShoot;
        public SoundEffect soundImpact;
        public PointLight light;
        public bool isLightAdded;
        public bool particleEnabled = true;
        /// <summary>
        /// After a touch that hurts, the object cannot hurt again for delaiEntreDegats ms; every
        /// touch of that same update still hurts, so one shot can hit several characters at once.
        /// </summary>
        public bool canInflictDammage = true;
        public double lastInflictedDamage = -1000000;
        public int delaiEntreDegats = 250;
        protected double tempsActuel;

        public GameObject(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale, int pushPower)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, speed, _scale)
        {
            this.pushPower = pushPower;
            degat = new Degat(10, 20);
            isEnnemy = false;
            Color = Helper.GetPlayerGameObjectColor();
            soundShoot = Helper.GetPlayerShootSound();
            soundImpact = Helper.GetPlayerImpactSound();
            light = new PointLight();
            light.ShadowType = ShadowType.Illuminated;
            light.CastsShadows = false;
            light.Intensity = 1f;
            light.Scale = new Vector2(frameWidth * 3, frameHeight * 3);
        }

        /// <summary>
        /// The damage of this touch, or null while the cooldown runs or the damage cannot touch.
        /// </summary>
        public int? inflictDammage()
        {
            if (!canInflictDammage && lastInflictedDamage != tempsActuel)
            {
                return null;
            }
            int? dommage = degat.GetDommage();
            if (dommage.HasValue)
            {
                canInflictDammage = false;
                lastInflictedDamage = tempsActuel;
            }
            return dommage;
        }

        public override void Update(GameTime gameTime)
        {
            tempsActuel = gameTime.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
            if (!canInflictDammage && tempsActuel - lastInflictedDamage >= delaiEntreDegats)
            {
                canInflictDammage = true;
            }

            base.Update(gameTime);
            // The behaviours have seen the touches of the last collision pass; the next pass
            // sets it again.
            IsColliding = false;

            // Nothing else removes a shot that has left the window.
            int marge = System.Math.Max(frameWidth, frameHeight);
            if (Position.X < -marge || Position.Y < -marge || Position.X > Helper.GetWindowWidth() + marge || Position.Y > Helper.GetWindowHeight() + marge)
            {
                toBeDeleted = true;
            }

            light.Position = Position;
            light.Color = Color;
            level.penumbra.Lights.Add(light);
        }

        /// <summary>
        /// A copy with its own damage, light, behaviours and collision state.
        /// </summary>
        public virtual GameObject Clone()
        {
            GameObject clone = (GameObject)MemberwiseClone();
            clone.uniqueID = totalUniqueID++;
            clone.degat = degat.Clone();
            clone.light = new PointLight();
            clone.light.ShadowType = light.ShadowType;
            clone.light.CastsShadows = light.CastsShadows;
            clone.light.Intensity = light.Intensity;
            clone.light.Scale = light.Scale;
            clone.lstComportementMovable = lstComportementMovable.Select(x => x.Clone()).ToList();
            clone.ray = new Ray2D(Position, Position);
            clone.rotatedRectangle = null;
            clone.CollisionRectangle = null;
            return clone;
        }

        public void Dispose()
        {
            light.Dispose();
        }
    }
}
