/*
 * Tests geometry and interface helpers directly, with no game window: RotatedRectangle overlap,
 * Ray2D crossing, Quadtree lookup by quarter and ProgressBar fill width. Unlike the other test
 * classes, this one carries no "jeu" collection, so it takes no Jeu fixture and no test here runs
 * on the game thread.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using PjtJeu.Dispositifs;
using Xunit;

namespace PjtJeu.Tests
{
    public class CollisionTests
    {
        [Fact]
        public void LesBoitesTourneesSeTouchentSeulementQuandEllesSeChevauchent()
        {
            // Bar a spans x 0 to 100 and y 0 to 4; the upright 4 by 40 box spans x 40 to 44 and y
            // -20 to 20, so it crosses the bar, while the box starting at x 200 begins past the
            // bar's end at 100.
            var a = new RotatedRectangle(new Rectangle(0, 0, 100, 4), 0);
            Assert.True(a.Intersects(new RotatedRectangle(new Rectangle(40, -20, 4, 40), 0)));
            Assert.False(a.Intersects(new RotatedRectangle(new Rectangle(200, 0, 100, 4), 0)));
            // Side by side and flat they overlap; both turned a quarter they are two parallel
            // upright bars 30 apart.
            var b = new RotatedRectangle(new Rectangle(30, 0, 100, 4), 0);
            Assert.True(a.Intersects(b));
            Assert.False(new RotatedRectangle(new Rectangle(0, 0, 100, 4), MathHelper.PiOver2).Intersects(new RotatedRectangle(new Rectangle(30, 0, 100, 4), MathHelper.PiOver2)));
            // A bar turned 45 degrees reaches a box that its unturned shape misses.
            var c = new RotatedRectangle(new Rectangle(0, 48, 100, 4), MathHelper.PiOver4);
            Assert.True(c.Intersects(new RotatedRectangle(new Rectangle(80, 80, 10, 10), 0)));
            // Unturned, the bar spans y 48 to 52 and the box spans y 80 to 90, so the two cannot
            // meet; the assert above passes only because turning the bar lets it reach y 80.
            Assert.False(new RotatedRectangle(new Rectangle(0, 48, 100, 4), 0).Intersects(new RotatedRectangle(new Rectangle(80, 80, 10, 10), 0)));
        }

        [Fact]
        public void DeuxRayonsSurUneMemeLigneSeCroisentSeulementSIlsSeChevauchent()
        {
            // The segment runs from (0,0) to (10,0); each case below checks one kind of second
            // segment against it.
            var rayon = new Ray2D(new Vector2(0, 0), new Vector2(10, 0));
            // On the same line: 5 to 15 overlaps 5 to 10 and counts, while 20 to 30 leaves a gap
            // and does not.
            Assert.True(rayon.Intersects(new Ray2D(new Vector2(5, 0), new Vector2(15, 0))));
            Assert.False(rayon.Intersects(new Ray2D(new Vector2(20, 0), new Vector2(30, 0))));
            // Zero-length segments are points: (4,0) lies on the segment and counts, while (40,0)
            // lies on the same line but off the segment.
            Assert.True(rayon.Intersects(new Ray2D(new Vector2(4, 0), new Vector2(4, 0))));
            Assert.False(rayon.Intersects(new Ray2D(new Vector2(40, 0), new Vector2(40, 0))));
            // A vertical segment from (5,-5) to (5,5) crosses at (5,0), strictly inside both
            // segments.
            Assert.True(rayon.Intersects(new Ray2D(new Vector2(5, -5), new Vector2(5, 5))));
        }

        /// <summary>
        /// Bare Movable built with null for its first three arguments, so it needs no loaded
        /// content or level; instances differ only in position.
        /// </summary>
        private class Boite : Movable
        {
            public Boite(Vector2 position) : base(null, null, null, 1, 10, 10, 0, Vector2.One)
            {
                Position = position;
            }
        }

        [Fact]
        public void LArbreRetrouveUnObjetDansSonQuart()
        {
            var arbre = new Quadtree(0, new RotatedRectangle(new Rectangle(0, 0, 1280, 720), 0));
            // The tree is split once before any insert, so the two boxes fall into separate
            // quarters of the 1280 by 720 area: (100,100) into the top-left one and (1100,600)
            // into the bottom-right one.
            arbre.split();
            var enHautAGauche = new Boite(new Vector2(100, 100));
            var enBasADroite = new Boite(new Vector2(1100, 600));
            arbre.insert(enHautAGauche, true);
            arbre.insert(enBasADroite, true);

            // The query box at (120,110) lies in the top-left quarter, so the lookup should return
            // that quarter's box and leave out the far one.
            List<Movable> voisins = arbre.retrieve(new Boite(new Vector2(120, 110)));
            Assert.Contains(enHautAGauche, voisins);
            Assert.DoesNotContain(enBasADroite, voisins);
        }

        [Fact]
        public void LaBarreSeRemplitSelonLaValeur()
        {
            var barre = new ProgressBar(new Rectangle(10, 10, 200, 25)) { minimum = 0, maximum = 1000, borderThicknessOuter = 1 };
            barre.value = 1000;
            barre.UpdateRectangles();
            // The width at the maximum value is the reference; the private fillRectangle field is
            // read by reflection through Jeu.Champ.
            int pleine = Jeu.Champ<Rectangle>(barre, "fillRectangle").Width;
            barre.value = 250;
            barre.UpdateRectangles();
            // 250 is a quarter of the 0 to 1000 range; for example, with a full width of 198 the
            // expected width is 49, and the test accepts 48 to 50 to allow for integer rounding.
            Assert.InRange(Jeu.Champ<Rectangle>(barre, "fillRectangle").Width, pleine / 4 - 1, pleine / 4 + 1);
            barre.value = -5;
            barre.UpdateRectangles();
            // A value below minimum must give an empty fill, not a negative width.
            Assert.Equal(0, Jeu.Champ<Rectangle>(barre, "fillRectangle").Width);
        }
    }
}
