/*
 * Defines a linked pair, Ennemy013 and its partner Ennemy013Sub, joined by a beam rebuilt on every
 * update. Each carries PrendreSanteParent aimed at the other, and Ennemy013 also orbits the
 * partner, stays 300 away from it and faces it. Ennemy013.Update replaces last frame's beam with a
 * new one sized and placed between the two, carries its damage state over and mirrors the
 * partner's angle. Update and Clone both read subEnnemies[0], so the partner must stay first in
 * that list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Comportement;

namespace PjtJeu.Classe
{
    public class Ennemy013Sub : Ennemy
    {
        /// <summary>
        /// Counts the early updates; it starts at 0 and stops rising at 10.
        /// </summary>
        private int compteur;
        public Ennemy013Sub(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy013/base"], 1, 20, 33, 2500, 1f, _scale, player, defenseFactor, spawnDelay)
        {
            this.lstComportementMovable.Add(new AvancerVersPointAleatoire(false, 80, vitesseDeplacement, 0.4));
            powerCost = 5;
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // For the first ten updates the partner steps 10 units per axis: forward while below
            // window size minus 150, back otherwise. Starting from (0, 0) in a wide window, it
            // ends at (100, 100).
            if (compteur < 10) {
                if (this.Position.X < Helper.GetWindowWidth() - 150){this.Position.X += 10;} 
                else{this.Position.X -= 10;}

                if (this.Position.Y < Helper.GetWindowHeight() - 150){this.Position.Y += 10;} 
                else{this.Position.Y -= 10;}

                compteur ++;
            }
        }

        /// <summary>
        /// Clone l'ennemi
        /// </summary>
        /// <returns>le clone</returns>
        public override Ennemy Clone()
        {
            // Sub-enemies and behaviours are copied by cloning, and targets aimed at the owning
            // Ennemy013 are left as they are; Ennemy013.Clone redirects them.
            Ennemy cloned = new Ennemy013Sub(level, content, Scale, level.player, defFactor, spawnDelay);

            cloned.subEnnemies.Clear();
            cloned.lstComportementMovable.Clear();
            cloned.subEnnemies = null;
            cloned.lstComportementMovable = null;
            cloned.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            cloned.subEnnemies = new System.Collections.Generic.List<Ennemy>();
            for (int i = 0; i < subEnnemies.Count; i++)
            {
                cloned.subEnnemies.Add(subEnnemies[i].Clone());
            }
            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return cloned;
        }
    }

    public class Ennemy013 : Ennemy 
    {
        /// <summary>
        /// Holds the beam placed on the level last frame. The constructor's placeholder is never
        /// added to the level by this code.
        /// </summary>
        private Balle ammunition;
        public Ennemy013(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy013/base"], 1, 20, 33, 2500, 1f, _scale, player, defenseFactor, spawnDelay)
        {

            Ennemy013Sub partenaire = new Ennemy013Sub(level, content, _scale, player, defenseFactor, spawnDelay);
            partenaire.lstComportementMovable.Add(new Regarder(this));
            partenaire.lstComportementMovable.Add(new PrendreSanteParent(this));
            // Each of the pair receives PrendreSanteParent targeting the other, so the link runs
            // both ways.
            lstComportementMovable.Add(new PrendreSanteParent(partenaire));
            lstComportementMovable.Add(new ComportementMovables.Avancer());
            lstComportementMovable.Add(new TournerAutours(partenaire));
            lstComportementMovable.Add(new ResterATelleDistance(partenaire, 300));
            lstComportementMovable.Add(new Regarder(partenaire));
            this.subEnnemies.Add(partenaire);

            // The placeholder's damage flags seed the first real beam in Update.
            ammunition = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy013/shoot"], 1, 12, 50, 0, new Vector2(1, 1), 1);

            powerCost = 130;
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Removing the previous beam before adding the new one keeps one beam per pair on the
            // level. Once toBeDeleted is set no new beam is added, so the beam disappears.
            level.lstGameObject.Remove(this.ammunition);

            if (!toBeDeleted) { 
                // The length argument is the distance between the two plus 30, and the position is
                // their midpoint. With this enemy at (100, 100) and the partner at (400, 500), the
                // distance of 500 gives 530 and the midpoint is (250, 300).
                Balle ammoShoot = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy013/shoot"], 1, 12, (int)Vector2.Distance(Position, subEnnemies[0].Position) + 30, 0, new Vector2(1, 1), 1);
                ammoShoot.Position = this.Position / 2 + subEnnemies[0].Position / 2;
                ammoShoot.Angle = this.Angle;
                ammoShoot.Color = this.shootColor;
                ammoShoot.isEnnemy = true;
                ammoShoot.soundImpact = Helper.GetEnnemyImpactSound();
                ammoShoot.soundShoot = Helper.GetEnnemyShootSound();
                // Updated once before its light is sized and before it joins lstGameObject.
                ammoShoot.Update(gameTime);
                ammoShoot.light.Scale = new Vector2(ammoShoot.frameWidth * 5, ammoShoot.frameHeight * 2);
                ammoShoot.degat.minValue = 20;
                ammoShoot.degat.maxValue = 50;
                // Taking canInflictDammage and lastInflictedDamage from the previous beam means
                // rebuilding the beam every frame does not reset its damage state.
                ammoShoot.canInflictDammage = ammunition.canInflictDammage;
                ammoShoot.lastInflictedDamage = ammunition.lastInflictedDamage;

                level.lstGameObject.Add(ammoShoot);

                ammunition = ammoShoot;
            }
            // Runs even after deletion is flagged, so the partner always mirrors this enemy's
            // angle.
            subEnnemies[0].Angle = -this.Angle;
        }

        /// <summary>
        /// clone l'ennemi
        /// </summary>
        /// <returns> l'ennemi cloné </returns>
        public override Ennemy Clone()
        {
            // Sub-enemies and behaviours are cloned from this instance, then pointed at the
            // cloned pair instead of the original one.
            Ennemy cloned = new Ennemy013(level, content, Scale, level.player, defFactor, spawnDelay);

            // Dropping the constructor-built partner and behaviours keeps the clone from holding
            // two partners; its ammunition field keeps the constructor's placeholder.
            cloned.subEnnemies.Clear();
            cloned.lstComportementMovable.Clear();
            cloned.subEnnemies = null;
            cloned.lstComportementMovable = null;
            cloned.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            cloned.subEnnemies = new System.Collections.Generic.List<Ennemy>();

            for (int i = 0; i < subEnnemies.Count; i++)
            {
                cloned.subEnnemies.Add(subEnnemies[i].Clone());
            }
            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            // Targets are compared by reference, against this instance's partner here and against
            // this instance below, so only behaviours aimed at the original pair change.
            foreach (ComportementMovable comportement in cloned.lstComportementMovable)
                if (comportement.target == subEnnemies[0]) comportement.target = cloned.subEnnemies[0];
            foreach (ComportementMovable comportement in cloned.subEnnemies[0].lstComportementMovable)
                if (comportement.target == this) comportement.target = cloned;
            return cloned;
        }
    }
}
