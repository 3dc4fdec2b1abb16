/*
 * Defines a spike that starts harmless and dark, counted as a non-enemy. After a random number of
 * updates it switches once to white, plays a sound, deals damage and counts as an enemy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.GameObjects;
using System;

namespace PjtJeu.Classe {
    public class Pique : GameObject {

        private int compteur = 0;
        /// <summary>
        /// Next(60, 120) gives a delay of 60 to 119 updates, drawn separately for each instance,
        /// clones included.
        /// </summary>
        private int limite = Helper.Random.Next(60,120);

        public Pique(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, Player player, int frameWidth, int frameHeight, float _speed, Vector2 _scale, int pushPower) : base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, _speed, _scale, pushPower) {
            this.Color = new Color(40, 40, 40, 255);
            isEnnemy = false;
            this.degat.minValue = 0;
            this.degat.maxValue = 0;
        }

        /// <summary>
        /// degat and Color are copied, but the counter, the limit and isEnnemy are not. A clone
        /// therefore starts its own delay from zero, even when this spike is already armed.
        /// </summary>
        public override GameObject Clone() {
            GameObject gameObject = new Pique(level, content, Texture, totalFrames, level.player, frameWidth, frameHeight, vitesseDeplacement, Scale, pushPower);
            gameObject.Color = this.Color;
            gameObject.degat = this.degat.Clone();
            gameObject.Angle = this.Angle;
            gameObject.lstComportementMovable.Clear();
            for(int i = 0;i < this.lstComportementMovable.Count;i++) {
                gameObject.lstComportementMovable.Add(lstComportementMovable[i].Clone());
            }
            return gameObject;
        }

        public override void Update(GameTime gameTime) {
            base.Update(gameTime);
            // The light is switched off on every update after base.Update, so the spike never
            // stays lit.
            if(this.light.Enabled) {
                this.light.Enabled = false;
            }
            // With limite 60, compteur climbs from 1 to 61 and the spike arms at 61. After that
            // compteur stays above limite, so this block is skipped for good.
            if(compteur <= limite) {
                compteur++;
                if(compteur > limite) {
                    this.degat.minValue = 10;
                    this.degat.maxValue = 50;
                    this.Color = Color.White;
                    Helper.PlaySoundEffect(Helper.GetPiquesSound(), true);
                    isEnnemy = true;
                }
            }
        }
    }
}
