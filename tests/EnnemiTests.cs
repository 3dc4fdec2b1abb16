/*
 * Tests enemies in an Arene on the game thread. It checks that health scales with the level's
 * difficulty, that a hit with no source leaves health full, that a stopped enemy's colour settles
 * on the enemy colour, and that clones keep their settings and point their targets at their own
 * copies rather than at the originals.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class EnnemiTests
    {
        private readonly Jeu jeu;

        public EnnemiTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void LaSanteSuitLaDifficulteEtUnCoupSansDegatsNeBlessePas()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Ennemy normal = arene.Ennemi(new Vector2(300, 300));
                arene.Level.difficultyModificator = 2.5f;
                // difficultyModificator is raised only after the first enemy exists, so the
                // difference shows that santeMax is set when an enemy is built; for example, 100
                // becomes 250, and the int cast drops any fraction.
                Ennemy difficile = arene.Ennemi(new Vector2(500, 300));
                Assert.Equal((int)(normal.sante.santeMax * 2.5f), difficile.sante.santeMax);

                // A Mur is built with 0 and 0 as its last two arguments and joins the wave's list
                // like any other enemy.
                Ennemy mur = new Mur(arene.Level, arene.Content, Vector2.One, arene.Joueur, 0, 0) { Position = new Vector2(900, 150) };
                arene.Level.Vague.lstEnnemy.Add(mur);
                // Both hits have a null source; after one update, neither enemy may have lost
                // health or thrown an exception.
                normal.SubitDegat(null);
                mur.SubitDegat(null);
                arene.Avancer(1);
                Assert.Equal(normal.sante.santeMax, normal.sante.value);
                Assert.Equal(mur.sante.santeMax, mur.sante.value);
            });
        }

        [Fact]
        public void LEnnemiQuiSArreteRetrouveSaCouleur()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                var fantome = new Ennemy009(arene.Level, arene.Content, Vector2.One, arene.Joueur, 1, 0) { Position = new Vector2(300, 300) };
                fantome.lstComportementMovable.Clear();
                Color cible = Helper.GetEnnemyColor();
                // One step short of the target on every channel.
                fantome.Color = new Color(Math.Max(0, cible.R - 1), Math.Max(0, cible.G - 1), Math.Max(0, cible.B - 1), cible.A - 1);
                for (int i = 0; i < 20; i++)
                    fantome.UpdateFrame(arene.Temps);
                Assert.Equal(cible, fantome.Color);
            });
        }

        [Fact]
        public void UnCloneGardeSesReglagesEtSesPropresLiens()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Level level = arene.Level;
                Player joueur = arene.Joueur;

                // The boss's kamikazes are clones of a template, made by Spawn.
                var modele = new Ennemy012_kamikaze(level, arene.Content, Vector2.One, joueur, 1, 0);
                Ennemy kamikaze = modele.Clone();
                // The clone's MourirQuandProcheDe keeps its explosion damage of 35, and both
                // behaviour clones below keep their speed and maxRot values, all read through
                // reflection.
                Assert.Equal(35, Jeu.Champ<int>(kamikaze.lstComportementMovable.OfType<MourirQuandProcheDe>().Single(), "degatExplosion"));
                Assert.Equal(2.5f, Jeu.Champ<float>(new TournerAutours(joueur, 2.5f).Clone(), "speed"));
                Assert.Equal(2d, Jeu.Champ<double>(new AvancerVersPointAleatoire(true, 5, 1f, 2d).Clone(), "maxRot"));

                modele.apparitionSprite.spawnDelay = 1500;
                modele.apparitionSprite.Position = new Vector2(40, 50);
                // The spawn marker's clone must still be an Apparition with the template's delay
                // and position.
                var marque = Assert.IsType<Apparition>(modele.apparitionSprite.Clone());
                Assert.Equal(1500, marque.spawnDelay);
                Assert.Equal(new Vector2(40, 50), marque.Position);

                // A copy has its own magazine, full, of the same size.
                GameTime Plus(int ms) => new GameTime(arene.Temps.TotalGameTime + TimeSpan.FromMilliseconds(ms), TimeSpan.Zero);
                var spawn = new Spawn(joueur, modele, new GestionRechargement(10000, 1, 2));
                // The original fires at 0 ms, and the copy then fires at 10 and 20 ms. If the two
                // shared one count, the copy would have only one shot left; the original firing
                // again at 30 ms shows its own count is also untouched by the copy.
                Assert.True(spawn.canShoot(Plus(0)));
                var copie = (Spawn)spawn.Clone();
                Assert.True(copie.canShoot(Plus(10)));
                Assert.True(copie.canShoot(Plus(20)));
                Assert.True(spawn.canShoot(Plus(30)));

                // The copy of a linked pair is linked to its own partner.
                Ennemy paire = new Ennemy013(level, arene.Content, Vector2.One, joueur, 1, 0).Clone();
                // Each behaviour of the copied pair that has a target points at the copy's own
                // sub-enemy, and each of the partner's behaviours points back at the copy.
                Assert.All(paire.lstComportementMovable.Where(c => c.target != null), c => Assert.Same(paire.subEnnemies[0], c.target));
                Assert.All(paire.subEnnemies[0].lstComportementMovable.Where(c => c.target != null), c => Assert.Same(paire, c.target));

                // Each segment of a copied snake follows the copied one ahead of it.
                Ennemy serpent = new Ennemy014(level, arene.Content, Vector2.One, joueur, 1, 0).Clone();
                Ennemy014 devant = (Ennemy014)serpent;
                // devant walks down the chain: each copied segment's parent and every behaviour
                // target must be the segment just ahead of it, starting from the copied head.
                foreach (Ennemy014 segment in serpent.subEnnemies)
                {
                    Assert.Same(devant, segment.parent);
                    Assert.All(segment.lstComportementMovable, c => Assert.Same(devant, c.target));
                    devant = segment;
                }
            });
        }
    }
}
