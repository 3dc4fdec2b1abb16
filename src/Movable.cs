/*
 * Entities that move get their new position each Update from a list of movement behaviours, then
 * record where they started and ended that frame in a ray. When the two ends differ, the cached
 * axis-aligned and rotated collision shapes are cleared, and GetRectangle and GetRotatedRectangle
 * rebuild them lazily on the next request, the rotated one from the plain one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PjtJeu.Classe
{
    public abstract class Movable : Entity
    {
        public float vitesseDeplacement;
        public List<ComportementMovable> lstComportementMovable;
        public Ray2D ray;
        public bool unmovable;
        public RotatedRectangle rotatedRectangle;
        public Rectangle? CollisionRectangle;

        /// <summary>
        /// True when the last Update ended at a different position than the one before it.
        /// </summary>
        public bool HasMoved
        {
            get => !ray.endPos.Equals(ray.startPos);
        }

        public Movable(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, float speed, Vector2 _scale)
            : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, _scale)
        {
            vitesseDeplacement = speed;
            lstComportementMovable = new List<ComportementMovable>();
            ray = new Ray2D(Position, Position);
        }

        public override void Update(GameTime gameTime)
        {
            // A ray at the origin on both ends is treated as unset and is reset to the current
            // Position, so the first frame does not count as a move from (0,0).
            if (ray.endPos == Vector2.Zero && ray.startPos == Vector2.Zero)
            {
                ray.endPos = Position;
                ray.startPos = Position;
            }

            // Det the new position of the entity thanks to its behvaiourMovable
            foreach (ComportementMovable comportement in lstComportementMovable)
                comportement.getNewPosition(this, gameTime);

            // Removal happens after the loop, since removing from a List while enumerating it with
            // foreach throws InvalidOperationException.
            lstComportementMovable.RemoveAll(x => x.toBeDeleted);

            // When all the behaviourMovable had been triggered, check if the entity effectively moved
            ray.startPos = ray.endPos;
            ray.endPos = Position;

            if (!ray.startPos.Equals(ray.endPos))
            {
                rotatedRectangle = null;
                CollisionRectangle = null;
            }
        }

        public Rectangle GetRectangle()
        {
            if (CollisionRectangle == null)
            {
                Rectangle rect = Source;
                // For example Position (100,50) and Origin (16,16) give a top-left of (84,34),
                // with the size taken from Source.
                rect.Location = Position.ToPoint() - Origin.ToPoint();
                CollisionRectangle = rect;

                return rect;
            }
            else
                return CollisionRectangle.Value;
        }

        public RotatedRectangle GetRotatedRectangle()
        {
            if (rotatedRectangle == null)
            {
                rotatedRectangle = new RotatedRectangle(GetRectangle(), Angle);
            }
            return rotatedRectangle;
        }
    }
}
