/*
 * Holds two enemies. Ennemy114 is a head that wanders, fires two mirrored curving bullets and tows
 * a chain of six segments. Each segment is another Ennemy114 built without children that keeps a
 * fixed distance from the piece before it and faces it. When any segment or the head is flagged
 * for deletion, the head's Update turns every segment into an independent wandering shooter, and
 * this happens once. Ennemy015 has 3000 health and adds no behaviours in its constructor. On each
 * update it pushes a one-time facing turn toward itself onto every level object whose type name is
 * not Pique, scaled by distance.
 */
using Microsoft.Xna.Framework;

using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;

namespace PjtJeu.Classe
{
    public class Ennemy114 : Ennemy
    {
        /// <summary>
        /// True only on a head that still manages a linked chain. It is cleared after the breakup
        /// so the breakup runs once.
        /// </summary>
        private bool withChild;
        /// <summary>
        /// Set on the first Update so the powerCost change there runs only once.
        /// </summary>
        private bool init;
        public Ennemy114(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay, bool withChild = true)
            : base (level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy114/base"], 1, 16, 25, 1000, 2, _scale, player, defenseFactor, spawnDelay)
        {
            this.collisionsCharacter = false;
            this.withChild = withChild;

            // Segments are created with withChild false, so they skip this block and spawn no
            // chains of their own. Their behaviours come from the loop below and later from
            // Update.
            if (withChild)
            {
                this.lstComportementMovable.Add(new AvancerVersPointAleatoire(true, 5, this.vitesseDeplacement, 2.0));
                Ammunition fBalle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy114/shoot"], 1, 10, 10, 6f, new Vector2(1.0f, 1.0f), 5);
                fBalle1.Color = shootColor;
                fBalle1.degat.minValue = 25;
                fBalle1.degat.maxValue = 100;
                fBalle1.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };
                // These three Rotation entries shape the bullet's path. fBalle2 uses the same
                // settings with every rotation sign flipped, so the two shots mirror each other.
                fBalle1.lstComportementMovable.Add(new Rotation(-0.1f, 150, 300, true, true));
                fBalle1.lstComportementMovable.Add(new Rotation(0.1f, 300, 300, true, false));
                fBalle1.lstComportementMovable.Add(new Rotation(-0.1f, 300, 300, false, false));
                Ammunition fBalle2 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy114/shoot"], 1, 10, 10, 6f, new Vector2(1.0f, 1.0f), 5);
                fBalle2.Color = shootColor;
                fBalle2.degat.minValue = 25;
                fBalle2.degat.maxValue = 100;
                fBalle2.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };
                fBalle2.lstComportementMovable.Add(new Rotation(0.1f, 150, 300, true, true));
                fBalle2.lstComportementMovable.Add(new Rotation(-0.1f, 300, 300, true, false));
                fBalle2.lstComportementMovable.Add(new Rotation(0.1f, 300, 300, false, false));

                this.lstComportementMovable.Add(new ShootTarget(level.player, fBalle1, new GestionRechargement(800, 1, 1)));
                this.lstComportementMovable.Add(new ShootTarget(level.player, fBalle2, new GestionRechargement(800, 1, 1)));

                // parent walks down the chain. The first segment follows the head, and each later
                // segment follows the one made just before it.
                Ennemy parent = this;
                int xOff = 0;
                int yOff = 0;

                for (int i = 0; i < 6; i++)
                {
                    Ennemy segment = new Ennemy114(level, content, _scale, player, defenseFactor, spawnDelay, false);
                    segment.collisionsCharacter = false;
                    segment.lstComportementMovable.Add(new ResterATelleDistanceStrict(parent, frameHeight));
                    segment.lstComportementMovable.Add(new Regarder(parent));

                    this.subEnnemies.Add(segment);
                    parent = segment;

                    // Each step adds frameHeight to the x offset (case 0) or to the y offset (case
                    // 1), and offsets accumulate without resetting. With f = frameHeight, draws of
                    // 0, 1, 0 give offsets (f, 0), (f, f), (2f, f).
                    switch (Helper.Random.Next(0, 2))
                    {
                        case 0:
                            xOff += frameHeight;
                            break;

                        case 1:
                            yOff += frameHeight;
                            break;
                    }

                    segment.xOffset = xOff;
                    segment.yOffset = yOff;

                    // Places the segment and its apparition sprite at the head's position plus the
                    // accumulated offset, so it does not appear on top of the head.
                    segment.Position = new Vector2(this.Position.X + segment.xOffset, this.Position.Y + segment.yOffset);
                    segment.Angle = 90;
                    segment.apparitionSprite.Position.X = this.Position.X + segment.xOffset;
                    segment.apparitionSprite.Position.Y = this.Position.Y + segment.yOffset;
                }
            }

            this.powerCost = 350;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // This runs after base.Update. The constructor's powerCost of 350 holds until the
            // first update, then drops to 60 for any Ennemy114 whose Update runs.
            if(!init)
            {
                this.init = true;
                this.powerCost = 60;
            }

            if (this.withChild)
            {
                // Triggers as soon as any segment or the head itself is flagged for deletion.
                if (this.subEnnemies.Where(x=>x.toBeDeleted==true).Count() > 0 || this.toBeDeleted)
                {
                    foreach (Ennemy segment in this.subEnnemies)
                    {
                        // Each segment's follow-and-face behaviours are cleared. They are replaced
                        // by wandering at the head's movement speed and two mirrored ShootTarget
                        // behaviours built like the head's, but with a 500 reload setting instead
                        // of 800.
                        segment.lstComportementMovable.Clear();
                        segment.lstComportementMovable.Add(new AvancerVersPointAleatoire(true, 5, this.vitesseDeplacement, 2.0));

                        Ammunition fBalle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy114/shoot"], 1, 10, 10, 6f, new Vector2(1.0f, 1.0f), 5);
                        fBalle1.Color = shootColor;
                        fBalle1.degat.minValue = 25;
                        fBalle1.degat.maxValue = 100;
                        fBalle1.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };
                        fBalle1.lstComportementMovable.Add(new Rotation(-0.1f, 150, 300, true, true));
                        fBalle1.lstComportementMovable.Add(new Rotation(0.1f, 300, 300, true, false));
                        fBalle1.lstComportementMovable.Add(new Rotation(-0.1f, 300, 300, false, false));
                        Ammunition fBalle2 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy114/shoot"], 1, 10, 10, 6f, new Vector2(1.0f, 1.0f), 5);
                        fBalle2.Color = shootColor;
                        fBalle2.degat.minValue = 25;
                        fBalle2.degat.maxValue = 100;
                        fBalle2.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };
                        fBalle2.lstComportementMovable.Add(new Rotation(0.1f, 150, 300, true, true));
                        fBalle2.lstComportementMovable.Add(new Rotation(-0.1f, 300, 300, true, false));
                        fBalle2.lstComportementMovable.Add(new Rotation(0.1f, 300, 300, false, false));

                        segment.lstComportementMovable.Add(new ShootTarget(level.player, fBalle1, new GestionRechargement(500, 1, 1)));
                        segment.lstComportementMovable.Add(new ShootTarget(level.player, fBalle2, new GestionRechargement(500, 1, 1)));
                    }
                    // Stops the segments' behaviours from being rebuilt on later updates.
                    this.withChild = false;
                }
            }
        }

        public override Ennemy Clone()
        {
            // Passing true makes the constructor build six new, randomly laid-out segments. They
            // are discarded and replaced by clones of this head's current segment list, so the
            // clone copies this chain rather than rolling a new layout.
            Ennemy clone = new Ennemy114(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay, true);
            clone.subEnnemies.Clear();
            clone.lstComportementMovable.Clear();
            clone.subEnnemies = null;
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            clone.subEnnemies = new List<Ennemy>();
            for (int i = 0; i < this.subEnnemies.Count; i++)
                clone.subEnnemies.Add(this.subEnnemies[i].Clone());
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }

    #region Ennemy015

    /// <summary>
    /// A 3000-health enemy whose constructor adds no behaviours. Its whole effect comes from
    /// Update.
    /// </summary>
    public class Ennemy015 : Ennemy
    {
        public Ennemy015(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy015/base"], 1, 28, 28, 3000, 1, _scale, player, defenseFactor, spawnDelay)
        {
            this.powerCost = 300;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Objects are skipped only when their runtime type name is exactly Pique, compared as
            // a string and regardless of namespace.
            foreach(GameObject gameObject in this.level.lstGameObject)
            {
                if(gameObject.GetType().Name != "Pique")
                {
                    // The window diagonal is recomputed for each object. The third argument given
                    // to Regarder is (diagonale - distance) / (diagonale / 2). For an 800 by 600
                    // window the diagonal is 1000, so an object at distance 200 gets 1.6, one at
                    // 500 gets 1.0 and one at 1000 gets 0. Anything farther away gets a negative
                    // value.
                    double diagonale = Math.Sqrt(Helper.GetWindowHeight() * Helper.GetWindowHeight() + Helper.GetWindowWidth() * Helper.GetWindowWidth());
                    // A new Regarder is added to every object on each Update. With 1 ms periods and
                    // once set, it turns the object one time and is dropped on the next update.
                    gameObject.lstComportementMovable.Add(new Regarder(this, 0, (diagonale - Vector2.Distance(this.Position, gameObject.Position)) / (diagonale / 2), 1, 1, true, true));
                }
            }
        }

        public override Ennemy Clone()
        {
            // Clones sub-enemies and behaviours one by one, although the constructor adds neither.
            Ennemy clone = new Ennemy015(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay);
            clone.subEnnemies.Clear();
            clone.lstComportementMovable.Clear();
            clone.subEnnemies = null;
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            clone.subEnnemies = new List<Ennemy>();
            for (int i = 0; i < this.subEnnemies.Count; i++)
                clone.subEnnemies.Add(this.subEnnemies[i].Clone());
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }

    #endregion
}
