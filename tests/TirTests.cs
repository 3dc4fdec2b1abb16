/*
 * Builds an Arene inside jeu.Sur, places enemies and objects directly, and advances it frame by
 * frame. The tests check that a player's shot hurts and pushes the enemy it hits, and that an
 * enemy's own behaviours hurt the player. They also check that a Balle hurts at most once per
 * delay, and that Flamme and Foudre hurt and then leave the level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using PjtJeu.Classe.GameObjects;
using Xunit;

namespace PjtJeu.Tests
{
    [Collection("jeu")]
    public class TirTests
    {
        private readonly Jeu jeu;

        public TirTests(Jeu jeu)
        {
            this.jeu = jeu;
        }

        [Fact]
        public void UnTirDuJoueurBlesseLEnnemiQuIlAtteint()
        {
            // The player aims at the mouse: straight up from its start.
            Jeu.Souris(640, 100);
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                // 3 px aside: a target exactly on the line of a shot counts as crossed by the ray test.
                Ennemy ennemi = arene.Ennemi(arene.Joueur.Position - new Vector2(-3, 150));
                arene.Avancer(2);
                float sante = ennemi.sante.value;
                // ShootSkill only returns the shots. They enter the level through its to-be-added
                // list, as the level's own objects do.
                List<GameObject> tirs = arene.Joueur.ShootSkill(arene.Level, arene.Content, 0, arene.Temps);
                Assert.NotEmpty(tirs);
                arene.Level.lstGameObjectToBeAdded.AddRange(tirs);
                arene.Avancer(60);
                Assert.True(ennemi.sante.value < sante);
                // The shot died on the hit and left the level.
                Assert.DoesNotContain(tirs[0], arene.Level.lstGameObject);
                // Pushed away from the shot, upwards.
                Assert.True(ennemi.Position.Y < arene.Joueur.Position.Y - 150);
            });
        }

        [Fact]
        public void UnTirEnnemiBlesseLeJoueur()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                // A plain enemy, with its own behaviours: it faces the player and shoots.
                Ennemy ennemi = new DefaultEnnemy(arene.Level, arene.Content, Vector2.One, arene.Joueur, 1, 0);
                ennemi.Position = arene.Joueur.Position - new Vector2(0, 300);
                arene.Level.Vague.lstEnnemy.Add(ennemi);
                float sante = arene.Joueur.sante.value;
                arene.Avancer(120);
                Assert.True(arene.Joueur.sante.value < sante);
            });
        }

        [Fact]
        public void UnObjetNeBlesseQuUneFoisParDelai()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                var balle = new Balle(arene.Level, arene.Content, Helper.textures["Particle1"], 1, 10, 10, 0, Vector2.One, new Vector2(100, 100), 0);
                balle.Update(arene.Temps);
                // Both calls come in the same update, so both hurt.
                Assert.NotNull(balle.inflictDammage());
                // Other characters touched in the same update are hurt too.
                Assert.NotNull(balle.inflictDammage());
                arene.Avancer(1);
                balle.Update(arene.Temps);
                // One frame later the Balle cannot hurt, but after 20 more frames it can again.
                // Its delay is therefore longer than one frame and at most 21 frames.
                Assert.Null(balle.inflictDammage());
                arene.Avancer(20);
                balle.Update(arene.Temps);
                Assert.NotNull(balle.inflictDammage());
            });
        }

        [Fact]
        public void LaFlammeEtLaFoudreBlessentLEnnemi()
        {
            jeu.Sur(() =>
            {
                var arene = new Arene(jeu);
                Ennemy brule = arene.Ennemi(new Vector2(300, 300));
                Ennemy foudroye = arene.Ennemi(new Vector2(900, 300));
                arene.Avancer(2);
                float sante = brule.sante.value;
                // The Flamme is placed on the burned enemy's position.
                var flamme = new Flamme(arene.Level, arene.Content, 4, 50, 50, 0, Vector2.One, new Vector2(300, 300), 120);
                arene.Level.lstGameObject.Add(flamme);
                arene.Avancer(2);
                float apresUneBrulure = brule.sante.value;
                Assert.True(apresUneBrulure < sante, apresUneBrulure + " " + sante);
                // It burns again once its delay is over, and does not push.
                arene.Avancer(40);
                Assert.True(brule.sante.value < apresUneBrulure);
                Assert.Equal(new Vector2(300, 300), brule.Position);
                // It goes out.
                arene.Avancer(200);
                Assert.DoesNotContain(flamme, arene.Level.lstGameObject);

                sante = foudroye.sante.value;
                // The Foudre runs from x = 700 to x = 1000 at the enemy's height, so its path
                // crosses the enemy at (900, 300). It is gone 42 frames after being added.
                var foudre = new Foudre(arene.Level, arene.Content, new Vector2(700, 300), new Vector2(1000, 300), 0, 20, 1, 30);
                arene.Level.lstGameObject.Add(foudre);
                arene.Avancer(2);
                Assert.True(foudroye.sante.value < sante);
                arene.Avancer(40);
                Assert.DoesNotContain(foudre, arene.Level.lstGameObject);
            });
        }
    }
}
