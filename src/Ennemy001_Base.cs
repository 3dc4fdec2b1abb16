/*
 * Defines a large enemy that wanders toward random points while carrying eight cannon sub-enemies.
 * Each cannon faces the player. Each cannon also has a ComposerEnnemy behaviour built from its
 * parent and an x/y offset, and a PrendreSanteParent behaviour built from its parent. Each cannon
 * fires from three independently randomised Shoot behaviours. Cloning the base rebuilds it through
 * its constructor, so the clone gets brand-new cannons tied to the clone. Only the base's movement
 * behaviours are copied over from the original.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System.Collections.Generic;

namespace PjtJeu.Classe
{
    /// <summary>
    /// Base body of the enemy; its 5000 health and 50x70 size are passed to Ennemy.
    /// </summary>
    public class Ennemy001_Base : Ennemy
    {
        public Ennemy001_Base(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy001/Ennemy001_base"], 1, 50, 70, 5000, 1, _scale, player, defenseFactor, spawnDelay)
        {
            // Uses this enemy's own vitesseDeplacement, which the base constructor has already set
            // by this point.
            this.lstComportementMovable.Add(new AvancerVersPointAleatoire(false, 5, this.vitesseDeplacement, 0.4));

            /* CANONS */
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, -12, -24, 1, spawnDelay));
            // The offsets cover every pairing of x = ±12 with y = ±9 and ±24, giving a symmetric
            // layout of eight cannons around the body.
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, -12, -9, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, 12, -24, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, 12, -9, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, 12, 24, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, 12, 9, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, -12, 24, 1, spawnDelay));
            this.subEnnemies.Add(new Ennemy001_Canon(level, content, 999999, new Vector2(1, 1), player, this, -12, 9, 1, spawnDelay));
            // Power cost of the whole enemy; the cannons are part of it rather than bought
            // separately.
            this.powerCost = 200;
        }
        public override Ennemy Clone()
        {
            // The constructor call creates new cannons whose parentEnnemy is b, so the cannons are
            // not copied from this instance.
            Ennemy b = new Ennemy001_Base(level, content, this.Scale, level.player, defFactor, spawnDelay);
            // The constructor's default behaviours are dropped so b ends up with copies of this
            // instance's behaviours, not both sets.
            b.lstComportementMovable.Clear();

            b.lstComportementMovable = null;
            b.lstComportementMovable = new List<ComportementMovable>();

            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                b.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }

            return b;
        }
    }
    /// <summary>
    /// Cannon attached to a parent enemy; it gets 999999 health and a speed of 0 from its creator.
    /// </summary>
    public class Ennemy001_Canon : Ennemy
    {
        /// <summary>
        /// Enemy this cannon was built around; it is passed to the ComposerEnnemy and
        /// PrendreSanteParent behaviours.
        /// </summary>
        public Ennemy parentEnnemy;
        public Ennemy001_Canon(Level level, ContentManager content, int _sante, Vector2 _scale, Player player, Ennemy _parentEnnemy, int _xOffset, int _yOffset, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy001/Ennemy001_canon"], 1, 14, 14, _sante, 0, _scale, player, defenseFactor, spawnDelay)
        {
            // Collisions are off for this cannon with both game objects and characters.
            this.collisionsGameObject = false;
            this.collisionsCharacter = false;
            this.parentEnnemy = _parentEnnemy;
            // Offsets are stored on the Ennemy fields and then handed to ComposerEnnemy below.
            this.xOffset = _xOffset;
            this.yOffset = _yOffset;

            this.lstComportementMovable.Add(new Regarder(player));
            this.lstComportementMovable.Add(new ComposerEnnemy(this.parentEnnemy, this.xOffset, this.yOffset));
            this.lstComportementMovable.Add(new PrendreSanteParent(this.parentEnnemy));

            // A single bullet template is shared by all three Shoot behaviours of this cannon.
            Ammunition ammo = new Balle(level, content,
                                    Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy001/shoot"],
                                    1, 10, 10, 3.5f, new Vector2(1, 1), 2);
            ammo.Color = this.shootColor;
            // Cannon bullets hit harder than DefaultEnnemy's, with damage drawn between 70 and
            // 100.
            ammo.degat.minValue = 70;
            ammo.degat.maxValue = 100;
            ammo.lstComportementMovable = new List<ComportementMovable>()
                   {
                       new Avancer(),
                       new MourirQuandCollision(),
                   };

            // Each Shoot draws its own reload time (between 1500 and 2500), angle offset (between
            // -15 and 15 degrees, converted to radians) and timing values. This means the three
            // shots, and the cannons among themselves, fire out of step.
            this.lstComportementMovable.Add(new Shoot(level.player, ammo,
                new GestionRechargement(Helper.Random.Next(1500, 2500), 1, 1),
                (float)Helper.DegreeToRadian(Helper.Random.Next(-15, 15)),
                Helper.Random.Next(1500, 2500), Helper.Random.Next(0, 100), false, false));
            this.lstComportementMovable.Add(new Shoot(level.player, ammo,
            new GestionRechargement(Helper.Random.Next(1500, 2500), 1, 1),
            (float)Helper.DegreeToRadian(Helper.Random.Next(-15, 15)),
            Helper.Random.Next(1500, 2500), Helper.Random.Next(0, 100), false, false));
            this.lstComportementMovable.Add(new Shoot(level.player, ammo,
            new GestionRechargement(Helper.Random.Next(1500, 2500), 1, 1),
            (float)Helper.DegreeToRadian(Helper.Random.Next(-15, 15)),
            Helper.Random.Next(1500, 2500), Helper.Random.Next(0, 100), false, false));
        }
        public override Ennemy Clone()
        {
            // The clone keeps the same parent reference, offsets and maximum health, so it
            // attaches to the same parent as the original.
            Ennemy c = new Ennemy001_Canon(level, content, (int)this.sante.santeMax, this.Scale, level.player, this.parentEnnemy, this.xOffset, this.yOffset, defFactor, spawnDelay);

            // The list is replaced, so the random Shoot behaviours from the constructor are
            // discarded in favour of copies of this cannon's own.
            c.lstComportementMovable = new List<ComportementMovable>();

            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                c.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return c;
        }
    }
}
