/*
 * Base for movement behaviors that act on a Movable and can blink on and off: getNewPosition
 * switches the activated flag by game time minus World.totalPausedGame, and calls the subclass's
 * Agir only while active, otherwise returning self unchanged.
 */
using Microsoft.Xna.Framework;

namespace PjtJeu.Classe
{
    //Fonction permettant de gérer les comportename des mouvables
    public abstract class ComportementMovable
    {
        public Movable target;
        public int periodeOn;
        public int periodeOff;
        public bool activated;
        public bool once;
        public bool toBeDeleted;
        /// <summary>
        /// -1 means not started; the first getNewPosition call sets it to the current unpaused
        /// time.
        /// </summary>
        public double lastChanged = -1;
        public ComportementMovable(Movable _target)
        {
            target = _target;
            periodeOff = 0;
            periodeOn = 0;
            activated = true;
            once = false;
        }
        //Bles ennemies précis ont des comportements spécifiques
        public ComportementMovable(Movable _target, int _periodeOff, int _periodeOn, bool _startOn, bool _Once)
        {
            target = _target;
            periodeOff = _periodeOff;
            periodeOn = _periodeOn;
            activated = _startOn;
            once = _Once;
        }
        public Movable getNewPosition(Movable self, GameTime time)
        {
            if(lastChanged == -1)
            {
                lastChanged = time.TotalGameTime.TotalMilliseconds - World.totalPausedGame ;
            }
            // An inactive behavior turns on after periodeOn ms, an active one turns off after
            // periodeOff ms, and a period of 0 disables that switch. Example: periodeOff 2000,
            // periodeOn 500, starting on: on 2 s, off 0.5 s, repeat. With once set, the first
            // switch also flags it for deletion.
            if (!activated && periodeOn > 0)
                if (time.TotalGameTime.TotalMilliseconds - World.totalPausedGame > lastChanged + periodeOn)
                {
                    if (once)
                        toBeDeleted = true;
                    activated = !activated;
                    lastChanged = time.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
                }
            if (activated && periodeOff > 0)
                if (time.TotalGameTime.TotalMilliseconds - World.totalPausedGame > lastChanged + periodeOff)
                {
                    if (once)
                        toBeDeleted = true;
                    activated = !activated;
                    lastChanged = time.TotalGameTime.TotalMilliseconds - World.totalPausedGame;
                }
            if (activated)
                return Agir(self, time);
            else return self;
        }
        public abstract Movable Agir(Movable self, GameTime gameTime);
        public abstract ComportementMovable Clone();
    }
}
