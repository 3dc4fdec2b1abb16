/*
 * Builds a snake-like enemy: a head that wanders and fires curving shots at the player, trailed by
 * a chain of ten segments. Each segment keeps a fixed distance from the one ahead and faces it.
 * The constructor builds the chain only when withChild is true, and it creates every segment with
 * withChild false, so segments never spawn chains of their own. Update watches each segment's
 * link: when the segment ahead is deleted, the follower drops its follow behaviours and becomes a
 * standalone shooter. Clone rebuilds the chain from clones and relinks each copy to the copy of
 * its original's leader.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using System.Collections.Generic;

namespace PjtJeu.Classe {
    public class Ennemy014 :Ennemy {

        /// <summary>
        /// Segment this one follows. It is null for the head and for a segment that went
        /// independent after its leader was deleted.
        /// </summary>
        public Ennemy014 parent = null;

        /// <summary>
        /// Marks that the one-time setup in the first Update has run.
        /// </summary>
        bool init = false;
        public Ennemy014(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay, bool withChild = true) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy014/base"], 1, 16, 25, 800, 2.5f, _scale, player, defenseFactor, spawnDelay) {
            collisionsCharacter = false;
            if(withChild) {
                // Only the head gets wander and shoot behaviours here; segments start with just
                // the follow behaviours added in the loop below.
                lstComportementMovable.Add(new AvancerVersPointAleatoire(true, 5, vitesseDeplacement, 2d));

                Ammunition projectile = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy014/shoot"], 1, 10, 10, 6f, new Vector2(1f, 1f), 5);
                projectile.Color = shootColor;
                projectile.degat.minValue = 1;
                projectile.degat.maxValue = 100;
                projectile.lstComportementMovable = new List<ComportementMovable> {
                    new Avancer(),
                    new MourirQuandCollision()
                };
                // The bullet carries three Rotation behaviours with steps of -0.1, 0.1 and -0.1,
                // each with its own timing values.
                projectile.lstComportementMovable.Add(new Rotation(-0.1f, 150, 300, true, true));
                projectile.lstComportementMovable.Add(new Rotation(0.1f, 300, 300, true, false));
                projectile.lstComportementMovable.Add(new Rotation(-0.1f, 300, 300, false, false));

                lstComportementMovable.Add(new ShootTarget(level.player, projectile, new Statistiques.GestionRechargement(700, 1, 1)));

                // lastParent moves down the chain, so segment i follows segment i-1 and the first
                // segment follows the head.
                Ennemy014 lastParent = this;
                int xOff = 0;
                int yOff = 0;
                for(int i = 0;i < 10;i++) {
                    Ennemy014 child = new Ennemy014(level, content, _scale, player, defenseFactor, spawnDelay, false);
                    child.parent = lastParent;
                    child.collisionsCharacter = false;
                    // The follow distance equals the head's frame height, the same step used for
                    // the spawn offsets below.
                    child.lstComportementMovable.Add(new ResterATelleDistanceStrict(lastParent, this.frameHeight));
                    child.lstComportementMovable.Add(new Regarder(lastParent));
                    subEnnemies.Add(child);
                    lastParent = child;
                    // Next(0, 2) returns 0 or 1, so each segment is placed one frame height
                    // further along X or further along Y than the previous one, never both. With a
                    // frame height of 25 and rolls 0, 1, 0, the first three offsets are (25,0),
                    // (25,25) and (50,25).
                    switch(Helper.Random.Next(0, 2)) {
                        case 0:
                            xOff += frameHeight;
                            break;
                        case 1:
                            yOff += frameHeight;
                            break;
                    }
                    child.xOffset = xOff;
                    child.yOffset = yOff;
                    child.Position = new Vector2(this.Position.X + child.xOffset, this.Position.Y + child.yOffset);
                    child.Angle = 90;
                    // The spawn sprite is moved to the same spot, so the appearance effect shows
                    // where the segment starts.
                    child.apparitionSprite.Position.X = this.Position.X + child.xOffset;
                    child.apparitionSprite.Position.Y = this.Position.Y + child.yOffset;
                }
            }
            // The cost of 180 holds only until the first Update, which sets it to 18.
            powerCost = 180;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            base.Update(gameTime);

            if(!init) {
                init = true;
                powerCost = 18;
            }

            if(parent != null) {
                // When the segment ahead is removed, this one swaps its follow behaviours for its
                // own wander and shoot set. Clearing parent afterwards makes the swap happen once.
                // Segments behind it keep following it, so killing a middle segment splits the
                // chain into a new shooting leader with the rest trailing it.
                if(parent.toBeDeleted) {
                    lstComportementMovable.Clear();

                    lstComportementMovable.Add(new AvancerVersPointAleatoire(true, 5, vitesseDeplacement, 2d));

                    Ammunition projectile = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy014/shoot"], 1, 10, 10, 6f, new Vector2(1f, 1f), 5);
                    projectile.Color = shootColor;
                    projectile.degat.minValue = 1;
                    projectile.degat.maxValue = 100;
                    projectile.lstComportementMovable = new List<ComportementMovable> {
                        new Avancer(),
                        new MourirQuandCollision()
                    };
                    // This is the same bullet as the head's, but with rotation steps of 0.05 and
                    // shorter timing values.
                    projectile.lstComportementMovable.Add(new Rotation(-0.05f, 50, 100, true, true));
                    projectile.lstComportementMovable.Add(new Rotation(0.05f, 100, 100, true, false));
                    projectile.lstComportementMovable.Add(new Rotation(-0.05f, 100, 100, false, false));

                    lstComportementMovable.Add(new ShootTarget(level.player, projectile, new Statistiques.GestionRechargement(700, 1, 1)));
                    parent = null;
                }
            }
        }

        /// <summary>
        /// The new enemy's own child list and behaviours are thrown away, and clones of this one's
        /// are put in their place, so the copy matches this instance's current state. Each cloned
        /// segment then follows the copy of the one its original follows.
        /// </summary>
        public override Ennemy Clone() {
            Ennemy ennemy = new Ennemy014(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemy.subEnnemies.Clear();
            ennemy.lstComportementMovable.Clear();
            ennemy.subEnnemies = null;
            ennemy.lstComportementMovable = null;
            ennemy.lstComportementMovable = new List<ComportementMovable>();
            ennemy.subEnnemies = new List<Ennemy>();
            // Each segment is copied by its own Clone, so the copy arrives with its own behaviour
            // copies but with parent still null.
            for(int i = 0;i < subEnnemies.Count;i++) {
                ennemy.subEnnemies.Add(subEnnemies[i].Clone());
            }
            for(int i = 0;i < lstComportementMovable.Count;i++) {
                ennemy.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            for(int i = 0;i < subEnnemies.Count;i++) {
                // Parents are remapped by index. A segment whose original followed subEnnemies[3]
                // gets ennemy.subEnnemies[3], and one that followed the head gets the new head.
                // Segments that had already gone independent keep a null parent.
                Ennemy014 original = (Ennemy014)subEnnemies[i], copie = (Ennemy014)ennemy.subEnnemies[i];
                if(original.parent == null)
                    continue;
                copie.parent = original.parent == this ? (Ennemy014)ennemy : (Ennemy014)ennemy.subEnnemies[subEnnemies.IndexOf(original.parent)];
                // Cloned behaviours still point at the original leader, so any behaviour whose
                // target is that leader is retargeted to the copied leader.
                foreach(ComportementMovable comportement in copie.lstComportementMovable)
                    if(comportement.target == original.parent) comportement.target = copie.parent;
            }
            return ennemy;
        }
    }
}
