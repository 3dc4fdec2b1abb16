/*
 * Line-of-sight segment between two points with two hit tests: against an axis-aligned rectangle
 * by rasterizing the segment into pixels, and against another segment by solving both line
 * equations with determinants.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Classe
{
    //Class de rayon de vison utilisé pour les détection des ennemies
    public class Ray2D
    {
        public Vector2 startPos;
        public Vector2 endPos;

        public Ray2D(Vector2 startPos, Vector2 endPos)
        {
            this.startPos = startPos;
            this.endPos = endPos;
        }

        /// <summary>
        /// Truncates to ints, walks the pixels from BresenhamLine and returns the first inside the
        /// rectangle. The walk starts at the end with the smaller main-axis coordinate, not
        /// necessarily startPos. Vector2.Zero means no hit, including any segment that reaches a
        /// negative coordinate.
        /// </summary>
        public Vector2 Intersects(Microsoft.Xna.Framework.Rectangle rectangle)
        {
            var Start = new Point((int)startPos.X, (int)startPos.Y);
            var End = new Point((int)endPos.X, (int)endPos.Y);
            var points = BresenhamLine(Start, End);
            foreach (Point p in points)
                if (rectangle.Contains(p))
                    return new Vector2(p.X, p.Y);

            return Vector2.Zero;
        }

        /// <summary>
        /// Segment crossing test. t1 and t2 are the positions along this ray and along r2D. A
        /// crossing counts only when both are in [0, 1], so touching endpoints counts too. det 0
        /// means the rays are parallel; on one line they cross where they overlap.
        /// </summary>
        public bool Intersects(Ray2D r2D)
        {
            Vector2 p, q, r, s;
            Vector2 pq, rs;
            float t1 = 0, t2 = 0;
            p = this.startPos;
            q = this.endPos;
            r = r2D.startPos;
            s = r2D.endPos;

            pq.X = q.X - p.X;
            pq.Y = q.Y - p.Y;

            rs.X = s.X - r.X;
            rs.Y = s.Y - r.Y;


            if (p == q && r == s)
            {
                return false;
            }
            else
            {
                // det is the cross product of the two directions; det1 and det2 are the numerators
                // of t1 and t2.
                var det = pq.X * rs.Y - pq.Y * rs.X;
                var det1 = (p.Y - r.Y) * rs.X - (p.X - r.X) * rs.Y;
                var det2 = (p.Y - r.Y) * pq.X - (p.X - r.X) * pq.Y;
                if (det == 0.0f)
                {
                    if (det1 == 0.0f && det2 == 0.0f)
                    {
                        // On one line: they cross only where their spans along it overlap.
                        Vector2 d = pq != Vector2.Zero ? pq : rs;
                        // Projects both onto d: this segment covers [0, a], the other [b, c] in
                        // either order. Example: (0,0)-(2,0) against (1,0)-(3,0) gives a 4, b 2, c
                        // 6, overlap 2 to 4, so true.
                        float a = Vector2.Dot(pq, d), b = Vector2.Dot(r - p, d), c = Vector2.Dot(s - p, d);
                        return Math.Max(Math.Min(0, a), Math.Min(b, c)) <= Math.Min(Math.Max(0, a), Math.Max(b, c));
                    }
                    else
                    {
                        return false;
                    }
                }
                t1 = det1 / det;
                t2 = det2 / det;
                if (0.0f <= t1 && 1.0f >= t1 && 0.0f <= t2 && 1.0f >= t2)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        private void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }
        List<Point> BresenhamLine(Point p0, Point p1)
        {
            return BresenhamLine(p0.X, p0.Y, p1.X, p1.Y);
        }
        List<Point> BresenhamLine(int x0, int y0, int x1, int y1)
        {
            List<Point> returnList = new List<Point>();
            // Steep lines swap x and y so x is the axis stepped once per pixel; points are swapped
            // back when added.
            bool steep = Math.Abs(y1 - y0) > Math.Abs(x1 - x0);
            
            if (steep) { Swap<int>(ref x0, ref y0); Swap<int>(ref x1, ref y1); }
            // Orders the ends by x, which reverses the walk when the first point lies further
            // along x.
            if (x0 > x1) { Swap<int>(ref x0, ref x1); Swap<int>(ref y0, ref y1); }
            int dx = x1 - x0;
            int dy = Math.Abs(y1 - y0);
            int error = 0; int ystep; int y = y0;
            if (y0 < y1) ystep = 1; else ystep = -1;
            for (int x = x0; x <= x1; x++)
            {
                if (x < 0 || y < 0)
                    return new List<Point>();
                if (steep) returnList.Add(new Point(y, x)); else returnList.Add(new Point(x, y));
                error += dy;
                // error gains dy per step and y moves once twice the error reaches dx. Example:
                // (0,0) to (4,2) gives (0,0), (1,1), (2,1), (3,2), (4,2).
                if (2 * error >= dx)
                { y += ystep; error -= dx; }
            }
            return returnList;
        }

    }
}
