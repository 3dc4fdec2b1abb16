/*
 * A temporary, harmless game object: the constructor zeroes its damage range, flags it for a light
 * and takes its color from the helper. Each frame, after the base update, it measures unpaused
 * time since the current wave started and marks itself for deletion two seconds after its spawn
 * delay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using System.Collections.Generic;


namespace PjtJeu.Classe.GameObjects
{
    public class Apparition : GameObject
    {
        public int spawnDelay;

        public Apparition(Level level, ContentManager content, Texture2D _texture, int totalAnimationFrames, int frameWidth, int frameHeight, Vector2 _scale) :
            base(level, content, _texture, totalAnimationFrames, frameWidth, frameHeight, 0, _scale, 0)
        {
            degat.minValue = 0;
            degat.maxValue = 0;
            isLightAdded = true;
            Color = Helper.GetApparitionColor();
        }

        public override GameObject Clone()
        {
            Apparition temp = new Apparition(level, content, Texture, totalFrames, frameWidth, frameHeight, Scale);
            temp.Position = Position;
            temp.spawnDelay = spawnDelay;
            // The new list copies only the references, so the clone shares its behaviour objects
            // with this instance, whereas Canard clones each behaviour.
            temp.lstComportementMovable = new List<ComportementMovable>(lstComportementMovable);
            temp.degat = degat.Clone();

            return temp;
        }
        
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            
            // Subtracting the paused total keeps pauses from counting; with spawnDelay 1000,
            // deletion is requested once more than 3000 ms of unpaused wave time have passed.
            if (gameTime.TotalGameTime.TotalMilliseconds -World.totalPausedGame - level.Vague.waveStartingTime > spawnDelay + 2000)
            {
                toBeDeleted = true;
            }
        }
    }
}
