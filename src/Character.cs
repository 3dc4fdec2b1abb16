/*
 * Shared base for characters with health: a Sante store, damage queued by SubitDegat and applied
 * once per Update with a floating number, the position clamped to the window, and a four-point
 * Penumbra hull rebuilt each frame from the rotated hitbox. Subclasses supply the death particles
 * and the damage-number color.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Statistiques;
using Microsoft.Xna.Framework.Input;
using Penumbra;

namespace PjtJeu.Classe
{
    //Classe des personnages du jeu -> Hérite de Movable
    public abstract class Character : Movable
    {
        public Sante sante;
        public bool collisionsGameObject;
        public bool collisionsCharacter;
        public Hull hull;
        public int damageTaken;
        public Character(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, int _sante, float _vitesseDeplacement, Vector2 _scale)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, _vitesseDeplacement, _scale)
        {
            collisionsGameObject = true;
            collisionsCharacter = true;
            sante = new Sante(_sante);
            hull = new Hull();
        }
        /// <summary>
        /// Adds _value (negative hurts) and caps health at santeMax. The toBeDeleted check makes
        /// death fire once, so a dead character hit again before removal makes no second particle
        /// burst.
        /// </summary>
        public virtual void modifySante(int _value)
        {
            sante.value += _value;
            if (sante.value > sante.santeMax)
            {
                sante.value = sante.santeMax;
            }
            if (sante.value <= 0 && !toBeDeleted)
            {
                GenerateDeadParticule();
                toBeDeleted = true;
            }
        }
        /// <summary>
        /// Only accumulates: several hits before the next Update show as one summed number. A null
        /// amount is ignored.
        /// </summary>
        public virtual void SubitDegat(int? degat)
        {
            if(degat != null)
                damageTaken += (int)degat;
        }
        /// <summary>
        /// A negative total is healing, shown as "+N" in the character's own color (-15 shows
        /// "+15"); positive totals use GetHurtColor. The text lands up to 10 pixels off the
        /// position on each axis, and the total is reset after being applied.
        /// </summary>
        private void AppliquerDegats()
        {
            if (damageTaken != 0)
            {
                FloatingText damageText = new FloatingText(level, damageTaken.ToString(), true);
                Random random = Helper.Random;
                Vector2 newPos = Position;
                newPos.X += (float)random.NextDouble() * 20 - 10;
                newPos.Y += (float)random.NextDouble() * 20 - 10;
                damageText.Position = newPos;
                if(damageTaken < 0)
                {
                    damageText.Text = (-damageTaken).ToString();
                    damageText.Color = this.Color;
                    damageText.Text = "+" + damageText.Text;
                }
                else
                    damageText.Color = GetHurtColor();
                level.AddFloatingText(damageText);
                modifySante(-damageTaken);
                damageTaken = 0;
            }
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            AppliquerDegats();
            
            // The position itself is clamped to [0, width] by [0, height] of the window, not the
            // hitbox.
            if (Position.X < 0)
            {
                Position.X = 0;
            }
            if (Position.X > Helper.GetWindowWidth())
            {
                Position.X = Helper.GetWindowWidth();
            }
            if (Position.Y < 0)
            {
                Position.Y = 0;
            }
            if (Position.Y > Helper.GetWindowHeight())
            {
                Position.Y = Helper.GetWindowHeight();
            }
            
            // Points are the midpoints of the rotated rectangle's four edges, a diamond inside it,
            // cleared and rebuilt every frame.
            hull.Points.Clear();
            hull.Points.Add((GetRotatedRectangle().LowerLeftCorner + GetRotatedRectangle().LowerRightCorner) / 2);
            hull.Points.Add((GetRotatedRectangle().LowerLeftCorner + GetRotatedRectangle().UpperLeftCorner) / 2);
            hull.Points.Add((GetRotatedRectangle().UpperLeftCorner + GetRotatedRectangle().UpperRightCorner) / 2);
            hull.Points.Add((GetRotatedRectangle().UpperRightCorner + GetRotatedRectangle().LowerRightCorner) / 2);
        }
        public abstract void GenerateDeadParticule();
        protected abstract Color GetHurtColor();
    }
}
