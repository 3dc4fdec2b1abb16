using Microsoft.Xna.Framework;
using System;

namespace PjtJeu.Classe
{
    /// <summary>
    /// A rectangle turned by an angle (radians) about its centre, the same way SpriteBatch turns a
    /// sprite drawn with its Origin at the centre. Corners and bounds are computed once, so build a
    /// new one when the rectangle or the angle changes.
    /// </summary>
    public class RotatedRectangle
    {
        private readonly Rectangle rectangle;

        // Unit directions of the turned width and height edges; each one is also the normal of
        // the other pair of edges, so they are the separating axes of this box.
        private readonly Vector2 axeLargeur;
        private readonly Vector2 axeHauteur;

        /// <summary>
        /// Axis-aligned bounds of the turned box. With a rotation of 0 they are the rectangle's
        /// Left, Right, Top and Bottom.
        /// </summary>
        public readonly float minX;
        public readonly float maxX;
        public readonly float minY;
        public readonly float maxY;

        // Corners in order upper-left, upper-right, lower-right, lower-left, so that two
        // neighbours in the array share an edge.
        private readonly Vector2[] corners;

        public RotatedRectangle(Rectangle rectangle, float rotation)
        {
            this.rectangle = rectangle;

            float cos = (float)Math.Cos(rotation);
            float sin = (float)Math.Sin(rotation);
            axeLargeur = new Vector2(cos, sin);
            axeHauteur = new Vector2(-sin, cos);
            Vector2 centre = new Vector2(rectangle.X + rectangle.Width / 2f, rectangle.Y + rectangle.Height / 2f);
            float demiLargeur = rectangle.Width / 2f;
            float demiHauteur = rectangle.Height / 2f;

            corners = new Vector2[4];
            corners[0] = Tourner(centre, -demiLargeur, -demiHauteur, cos, sin);
            corners[1] = Tourner(centre, demiLargeur, -demiHauteur, cos, sin);
            corners[2] = Tourner(centre, demiLargeur, demiHauteur, cos, sin);
            corners[3] = Tourner(centre, -demiLargeur, demiHauteur, cos, sin);

            minX = maxX = corners[0].X;
            minY = maxY = corners[0].Y;
            for (int i = 1; i < 4; i++)
            {
                minX = Math.Min(minX, corners[i].X);
                maxX = Math.Max(maxX, corners[i].X);
                minY = Math.Min(minY, corners[i].Y);
                maxY = Math.Max(maxY, corners[i].Y);
            }
        }

        /// <summary>
        /// Position and size of the rectangle before it is turned.
        /// </summary>
        public int X
        {
            get { return rectangle.X; }
        }

        public int Y
        {
            get { return rectangle.Y; }
        }

        public int Width
        {
            get { return rectangle.Width; }
        }

        public int Height
        {
            get { return rectangle.Height; }
        }

        /// <summary>
        /// The rectangle's corners after turning; each one follows its own corner of the sprite,
        /// so UpperLeftCorner is not always the highest or leftmost point.
        /// </summary>
        public Vector2 UpperLeftCorner
        {
            get { return corners[0]; }
        }

        public Vector2 UpperRightCorner
        {
            get { return corners[1]; }
        }

        public Vector2 LowerRightCorner
        {
            get { return corners[2]; }
        }

        public Vector2 LowerLeftCorner
        {
            get { return corners[3]; }
        }

        /// <summary>
        /// Separating axis test on the edge normals of both boxes. Boxes that only touch along an
        /// edge or a corner do not count, like Rectangle.Intersects.
        /// </summary>
        public bool Intersects(RotatedRectangle other)
        {
            // Cheap rejection first: turned boxes whose bounds do not overlap cannot overlap.
            if (other.minX >= maxX || other.maxX <= minX || other.minY >= maxY || other.maxY <= minY)
            {
                return false;
            }

            // Two axes per box are enough, since a rectangle's opposite edges are parallel.
            return Chevauche(other, axeLargeur) && Chevauche(other, axeHauteur)
                && Chevauche(other, other.axeLargeur) && Chevauche(other, other.axeHauteur);
        }

        /// <summary>
        /// True when both boxes' shadows on the axis overlap by more than a single point.
        /// </summary>
        private bool Chevauche(RotatedRectangle other, Vector2 axe)
        {
            float minA, maxA, minB, maxB;
            Projeter(corners, axe, out minA, out maxA);
            Projeter(other.corners, axe, out minB, out maxB);

            return minB < maxA && maxB > minA;
        }

        private static Vector2 Tourner(Vector2 centre, float x, float y, float cos, float sin)
        {
            // Screen y points down, so a positive angle turns clockwise on screen, as SpriteBatch.
            return new Vector2(centre.X + x * cos - y * sin, centre.Y + x * sin + y * cos);
        }

        private static void Projeter(Vector2[] points, Vector2 axe, out float min, out float max)
        {
            min = max = Vector2.Dot(points[0], axe);
            for (int i = 1; i < points.Length; i++)
            {
                float projection = Vector2.Dot(points[i], axe);
                if (projection < min)
                {
                    min = projection;
                }
                else if (projection > max)
                {
                    max = projection;
                }
            }
        }
    }
}
