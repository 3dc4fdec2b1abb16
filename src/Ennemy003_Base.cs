/*
 * Builds a two-part enemy: a core that faces and follows the player and fires a two-bullet fan,
 * and two shield sub-enemies. Each shield keeps a reference to its core, and all of its behaviours
 * point at that core: it draws health from the core, circles it, keeps a distance of 30 and faces
 * it. The core's Clone keeps the two shields its constructor just made, which are already bound to
 * the new core, and only swaps the behaviour list. The shield's Clone reuses the same parent
 * reference the original shield holds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System.Collections.Generic;

namespace PjtJeu.Classe
{
    #region Ennemy003_Base
    public class Ennemy003_Base : Ennemy
    {
        /// <summary>
        /// Health 800 and speed 1, going by the slots Ennemy003_Bouclier fills with _sante and
        /// _vitesseDeplacement.
        /// </summary>
        public Ennemy003_Base(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base (level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy003/base"], 1, 20, 20, 800, 1, _scale, player, defenseFactor, spawnDelay)
        {
            this.lstComportementMovable.Add(new Regarder(player));
            this.lstComportementMovable.Add(new Suivre(player, true));

            // Each shield gets 10000 health and twice the core's movement speed, read from the
            // field the base constructor just set. It gets a defence factor of 0 instead of the
            // caller's value. Its x offset is -20 or +20, so the two shields start on opposite
            // sides.
            this.subEnnemies.Add(new Ennemy003_Bouclier(level, content, 10000, vitesseDeplacement * 2, new Vector2(1.0f, 1.0f), player, this, -20, 0, 0, spawnDelay));
            this.subEnnemies.Add(new Ennemy003_Bouclier(level, content, 10000, vitesseDeplacement * 2, new Vector2(1.0f, 1.0f), player, this, 20, 0, 0, spawnDelay));

            Ammunition fBalle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy003/shoot"], 1, 10, 10, 3.5f, new Vector2(1.0f, 1.0f), 3);
            fBalle1.Color = shootColor;
            fBalle1.degat.minValue = 50;
            fBalle1.degat.maxValue = 80;
            fBalle1.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };

            // There are two Shoot behaviours, each with its own template and a 1500 reload
            // setting. One is tilted +25 degrees and the other -25 degrees, converted to radians,
            // so the shots fan out to either side. Each hit deals 50 to 80.
            this.lstComportementMovable.Add(new Shoot(player, fBalle1, new GestionRechargement(1500, 1, 1), (float)Helper.DegreeToRadian(25)));

            Ammunition fBalle2 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy003/shoot"], 1, 10, 10, 3.5f, new Vector2(1.0f, 1.0f), 3);
            fBalle2.Color = shootColor;
            fBalle2.degat.minValue = 50;
            fBalle2.degat.maxValue = 80;
            fBalle2.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };

            this.lstComportementMovable.Add(new Shoot(player, fBalle2, new GestionRechargement(1500, 1, 1), (float)Helper.DegreeToRadian(-25)));

            this.powerCost = 50;
        }

        public override Ennemy Clone()
        {
            // Sub-enemies are not copied here. The clone keeps the two shields created by its own
            // constructor, whose parent is the clone.
            Ennemy clone = new Ennemy003_Base(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay);
            clone.lstComportementMovable.Clear();
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
    #endregion

    #region Enemy003_Bouclier
    /// <summary>
    /// A shield with no weapon. It collides with game objects but not with characters, and every
    /// behaviour added in its constructor targets parentEnnemy.
    /// </summary>
    public class Ennemy003_Bouclier : Ennemy
    {
        private Ennemy parentEnnemy;

        public Ennemy003_Bouclier(Level level, ContentManager content, int _sante, float _vitesseDeplacement, Vector2 _scale, Player player, Ennemy _parentEnnemy, int _xOffset, int _yOffset, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy003/shield"], 1, 15, 10, _sante, _vitesseDeplacement, _scale, player, defenseFactor, spawnDelay)
        {
            this.xOffset = _xOffset;
            this.yOffset = _yOffset;

            this.parentEnnemy = _parentEnnemy;
            this.collisionsCharacter = false;
            this.collisionsGameObject = true;

            this.lstComportementMovable.Add(new Comportement.PrendreSanteParent(this.parentEnnemy));
            this.lstComportementMovable.Add(new TournerAutours(this.parentEnnemy, 1));
            this.lstComportementMovable.Add(new ResterATelleDistance(parentEnnemy, 30));
            this.lstComportementMovable.Add(new Regarder(this.parentEnnemy));
        }

        public override Ennemy Clone()
        {
            // The clone starts at this shield's maximum health, not its current health, and is
            // tied to the same parentEnnemy as this shield.
            Ennemy clone = new Ennemy003_Bouclier(this.level, this.content, (int)this.sante.santeMax, this.vitesseDeplacement, this.Scale, this.level.player, this.parentEnnemy, this.xOffset, this.yOffset, this.defFactor, this.spawnDelay);

            // Replaces the constructor's behaviour list with the results of Clone() on each of
            // this shield's behaviours.
            clone.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
    #endregion
}
