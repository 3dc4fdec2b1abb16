/*
 * Defines a shield piece tied to a parent enemy at a fixed offset, with collisions against
 * characters and game objects turned on. PrendreSanteParent, TournerAutours and Regarder all take
 * the parent as their target, and MourirQuandProcheDe takes the player. Update adds a small
 * explosion when the piece is marked for deletion, and Clone rebuilds it with the same parent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.Comportement;

namespace PjtJeu.Classe
{
    public class Ennemy012_Shield : Ennemy
    {
        private Ennemy parentEnnemy;
        /// <summary>
        /// Replaced by the constructor's _distance and kept so that Clone can pass it on.
        /// </summary>
        private int distance = 20;
        public Ennemy012_Shield(Level level, ContentManager content, int _sante, float _vitesseDeplacement, Vector2 _scale, Player player, Ennemy _parentEnnemy, int _xOffset, int _yOffset, float defenseFactor, int spawnDelay, int _distance)
            : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette)+"/Ennemy012/Shield012"], 1, 15, 10, _sante, _vitesseDeplacement, _scale, player, defenseFactor, spawnDelay)
        {
            unmovable = true;
            xOffset = _xOffset;
            yOffset = _yOffset;
            parentEnnemy = _parentEnnemy;
            collisionsCharacter = true;
            collisionsGameObject = true;
            distance = _distance;
            lstComportementMovable.Add(new PrendreSanteParent(parentEnnemy));
            lstComportementMovable.Add(new TournerAutours(parentEnnemy));
            lstComportementMovable.Add(new MourirQuandProcheDe(level.player, level.particleEngine, 35, 15));
            lstComportementMovable.Add(new Regarder(parentEnnemy));
        }

        /// <summary>
        /// clone l'ennemi
        /// </summary>
        /// <returns> l'ennemi cloné </returns>
        public override Ennemy Clone()
        {
            // The clone shares the same parentEnnemy reference rather than a copy, and its health
            // argument is santeMax cast to int. The constructor's behaviour list is then replaced
            // by clones of this instance's behaviours.
            Ennemy cloned = new Ennemy012_Shield(level, content, (int)sante.santeMax, vitesseDeplacement, Scale, level.player,this.parentEnnemy, xOffset, yOffset, defFactor, spawnDelay, distance);


            cloned.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();

            for (int i = 0; i < lstComportementMovable.Count; i++)
            {
                cloned.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return cloned;
        }

        /// <summary>
        /// Met a jour la logique de l'ennemi
        /// </summary>
        /// <param name="gameTime">temps depuis la dernière màj</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (toBeDeleted)
            {
                // The explosion size frameHeight*frameHeight grows with the square of the sprite
                // height.
                level.particleEngine.GenerateExplosionsParticle(this.Position, frameHeight * frameHeight, Color, false, 7.0f, 10, 7);
            }

        }
    }
}
