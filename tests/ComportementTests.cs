/*
 * Tests movable behaviours inside an Arene, a level that is already playing a classic wave. Each
 * test body is passed to jeu.Sur, so it runs on the game thread between two updates of the shared
 * game window. Each test builds a fresh Arene, adds its objects through lstGameObjectToBeAdded and
 * then either advances the level a given number of 60-per-second updates or calls a behaviour's
 * Agir once directly.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class ComportementTests
    {
        private readonly Jeu jeu;

        public ComportementTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        /// <summary>
        /// Builds a bullet that moves on its own through Avancer but is not yet in the level; the
        /// caller adds it through lstGameObjectToBeAdded, which takes effect on a later update.
        /// </summary>
        private static Balle Balle(Arene arene, Vector2 position, float angle)
        {
            var balle = new Balle(arene.Level, arene.Content, Helper.textures["Particle1"], 1, 6, 15, 7f, Vector2.One, position, 5);
            balle.Angle = angle;
            balle.lstComportementMovable.Add(new Avancer());
            return balle;
        }

        [Fact]
        public void UnTirMeurtQuandIlTouche()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                arene.Ennemi(new Vector2(303, 200));
                // The two bullets are identical except that only one gets MourirQuandCollision.
                // After 25 updates, about 417 ms, that one must be gone from the level while the
                // other remains, so meeting an enemy alone does not remove a bullet.
                Balle perce = Balle(arene, new Vector2(300, 300), 0);
                Balle meurt = Balle(arene, new Vector2(300, 300), 0);
                meurt.lstComportementMovable.Add(new MourirQuandCollision());
                arene.Level.lstGameObjectToBeAdded.Add(perce);
                arene.Level.lstGameObjectToBeAdded.Add(meurt);
                arene.Avancer(25);
                Assert.DoesNotContain(meurt, arene.Level.lstGameObject);
                Assert.Contains(perce, arene.Level.lstGameObject);
            });
        }

        [Fact]
        public void ShootAlliesTireDesClonesDuJoueurDepuisSonPorteur()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Balle modele = Balle(arene, Vector2.Zero, 0);
                // The template is marked as an enemy so the test can check that the shot comes out
                // with isEnnemy false.
                modele.isEnnemy = true;
                arene.Joueur.lstComportementMovable.Add(new ShootAllies(arene.Joueur, modele, new GestionRechargement(10000, 100, 1), 0, 0, true, false, MathHelper.PiOver2, true, true));
                arene.Avancer(2);
                // Single() also checks that exactly one shot exists after 2 updates: the 10000
                // reload allows no second shot in that time.
                GameObject tir = arene.Level.lstGameObject.Single();
                Assert.NotSame(modele, tir);
                Assert.False(tir.isEnnemy);
                // With the carrier-based options set, the shot's angle is the player's angle plus
                // the PiOver2 given, and its position is within 10 of the player.
                Assert.Equal(arene.Joueur.Angle + MathHelper.PiOver2, tir.Angle, 3);
                Assert.True(Vector2.Distance(arene.Joueur.Position, tir.Position) < 10);
                // The template's own position when the carrier's is not asked for.
                modele.Position = new Vector2(5, 5);
                // The first ShootAllies stays on the player, so Last() is taken as this second
                // behaviour's shot. Its angle must be the 1f given, and its Y below 20 shows it
                // starts at the template's (5,5), not at the player.
                arene.Joueur.lstComportementMovable.Add(new ShootAllies(arene.Joueur, modele, new GestionRechargement(10000, 100, 1), 0, 0, true, false, 1f, false, false));
                arene.Avancer(1);
                GameObject second = arene.Level.lstGameObject.Last();
                Assert.Equal(1f, second.Angle, 3);
                Assert.True(second.Position.Y < 20);
            });
        }

        [Fact]
        public void ShootAlliesWhenCollidingTireLaOuLeTirTouche()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                arene.Ennemi(new Vector2(303, 200));
                Balle balle = Balle(arene, new Vector2(300, 300), 0);
                var flamme = new Flamme(arene.Level, arene.Content, 4, 50, 50, 0, Vector2.One, Vector2.Zero, 120);
                // Put at index 0, ahead of the Avancer added by Balle and the MourirQuandCollision
                // added next.
                balle.lstComportementMovable.Insert(0, new ShootAlliesWhenColliding(arene.Joueur, flamme, new GestionRechargement(1, 1, 1)));
                balle.lstComportementMovable.Add(new MourirQuandCollision());
                arene.Level.lstGameObjectToBeAdded.Add(balle);
                arene.Avancer(25);
                Flamme posee = arene.Level.lstGameObject.OfType<Flamme>().Single();
                // The flame must appear within 25 of the enemy at (303,200), not at the template's
                // own Vector2.Zero or at the bullet's start, which is 100 away.
                Assert.True(Vector2.Distance(posee.Position, new Vector2(303, 200)) < 25, posee.Position.ToString());
            });
        }

        [Fact]
        public void ResterATelleDistanceStrictEmmeneLesSousEnnemisDuMemePas()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                arene.Joueur.Position = new Vector2(300, 200);
                Ennemy meneur = new DefaultEnnemy(arene.Level, arene.Content, Vector2.One, arene.Joueur, 1, 0) { Position = new Vector2(300, 260) };
                Ennemy suiveur = new DefaultEnnemy(arene.Level, arene.Content, Vector2.One, arene.Joueur, 1, 0) { Position = new Vector2(300, 300) };
                meneur.subEnnemies.Add(suiveur);
                // The leader starts 60 from the player at (300,200), so reaching 100 takes a
                // 40-unit step; the follower starts 40 below the leader and stays 40 from it only
                // if it took the same step, for example to (300,300) and (300,340).
                new ResterATelleDistanceStrict(arene.Joueur, 100, true).Agir(meneur, arene.Temps);
                Assert.Equal(100, Vector2.Distance(meneur.Position, arene.Joueur.Position), 2);
                Assert.Equal(40, Vector2.Distance(meneur.Position, suiveur.Position), 2);
            });
        }

        [Fact]
        public void SupprimerMovableApresPeriodeRetireSonPorteurALaFin()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Balle balle = Balle(arene, new Vector2(300, 300), 0);
                // Removes Avancer, so the bullet stands still and only the timer can take it out
                // of the level.
                balle.lstComportementMovable.Clear();
                // Arene has already run one update, so the start is about 1,000,016 ms, truncated
                // by the int cast.
                balle.lstComportementMovable.Add(new SupprimerMovableApresPeriode((int)arene.Temps.TotalGameTime.TotalMilliseconds, 1000));
                arene.Level.lstGameObjectToBeAdded.Add(balle);
                // 50 updates is about 833 ms, short of the 1000 ms lifetime; the 20 further
                // updates bring it to about 1167 ms, past it.
                arene.Avancer(50);
                Assert.Contains(balle, arene.Level.lstGameObject);
                arene.Avancer(20);
                Assert.DoesNotContain(balle, arene.Level.lstGameObject);
            });
        }
    }
}
