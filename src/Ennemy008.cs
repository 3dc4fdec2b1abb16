/*
 * Builds a small spinning enemy with a 63 by 63 disc sub-enemy at offset (0, 0). The core stacks a
 * spin, a proximity behaviour tied to the player and the level's particle engine, a collision
 * behaviour and a fast Shoot. The disc spins with the same value, is pinned to the core through
 * ComposerEnnemy and takes its health from it. Clone rebuilds each part through its constructor,
 * so the disc made there is bound to the new core, and then copies the behaviour list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;
using System.Collections.Generic;

namespace PjtJeu.Classe
{
    #region Ennemy008
    public class Ennemy008 : Ennemy
    {
        public Ennemy008(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy008/Ennemy008_base"], 1, 13, 13, 200, 2, _scale, player, defenseFactor, spawnDelay)
        {
            // The core and the disc both pass 0.08 to TourneSurLuiMeme.
            this.lstComportementMovable.Add(new Comportement.TourneSurLuiMeme(0.08f));
            this.lstComportementMovable.Add(new MourirQuandProcheDe(level.player, level.particleEngine, 100, 40));
            this.lstComportementMovable.Add(new Comportement.MourirQuandCollision());


            Ammunition fBalle1 = new Balle(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy008/shoot"], 1, 10, 10, 4.5f, new Vector2(1.0f, 1.0f), 15);
            fBalle1.Color = shootColor;
            fBalle1.lstComportementMovable = new List<ComportementMovable>() { { new Avancer() }, { new Comportement.MourirQuandCollision() } };

            // Its reload setting of 200 is the shortest among these enemies. Bullets travel at
            // 4.5, and the damage range set just below is 20 to 100.
            this.lstComportementMovable.Add(new Shoot(player, fBalle1, new GestionRechargement(200, 1, 1)));
            fBalle1.degat.minValue = 20;
            fBalle1.degat.maxValue = 100;

            // The disc gets 999999 health and offset (0, 0) from the core.
            this.subEnnemies.Add(new Ennemy008_disque(level, content, 999999, new Vector2(1, 1), player, this, 0, 0, 1, spawnDelay));

            this.powerCost = 35;
        }

        public override Ennemy Clone()
        {
            Ennemy clone = new Ennemy008(this.level, this.content, this.Scale, this.level.player, this.defFactor, this.spawnDelay);
            clone.lstComportementMovable.Clear();
            clone.lstComportementMovable = null;

            clone.lstComportementMovable = new List<ComportementMovable>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
    #endregion

    #region Ennemy008_disque
    /// <summary>
    /// A sub-enemy with no hull, no collisions and zero speed. Its position comes from
    /// ComposerEnnemy and its health from PrendreSanteParent.
    /// </summary>
    public class Ennemy008_disque : Ennemy
    {
        public Ennemy parentEnnemy;

        public Ennemy008_disque(Level level, ContentManager content, int _sante, Vector2 _scale, Player player, Ennemy _parentEnnemy, int _xOffset, int _yOffset, float defenseFactor, int spawnDelay)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy008/Ennemy008_disque"], 1, 63, 63, _sante, 0, _scale, player, defenseFactor, spawnDelay)
        {
            this.parentEnnemy = _parentEnnemy;
            this.collisionsGameObject = false;
            this.collisionsCharacter = false;
            this.xOffset = _xOffset;
            this.yOffset = _yOffset;
            this.hull.Enabled = false;

            this.lstComportementMovable.Add(new Comportement.TourneSurLuiMeme(0.08f));
            this.lstComportementMovable.Add(new Comportement.ComposerEnnemy(parentEnnemy, xOffset, yOffset));
            this.lstComportementMovable.Add(new Comportement.PrendreSanteParent(parentEnnemy));
            // The disc has its own powerCost of 8, separate from the core's 35.
            this.powerCost = 8;
        }

        public override Ennemy Clone()
        {
            // The health passed in is santeMax, so the clone starts at full health. It keeps this
            // disc's parentEnnemy reference.
            Ennemy clone = new Ennemy008_disque(this.level, this.content, (int)this.sante.santeMax, this.Scale, this.level.player, this.parentEnnemy, this.xOffset, this.yOffset, this.defFactor, this.spawnDelay);

            clone.lstComportementMovable = new List<ComportementMovable>();
            // The disc has no sub-enemies of its own, so its clone gets a fresh empty list.
            clone.subEnnemies = new List<Ennemy>();
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
                clone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());

            return clone;
        }
    }
    #endregion
}
