/*
 * Defines a spinning enemy that fires five bullets 72° apart. One bullet template is configured
 * once and cloned for each of the five Shoot behaviours. Clone rebuilds the enemy and deep-copies
 * its lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
    public class Ennemy010 : Ennemy
    {
        public Ennemy010(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy010/Ennemy010"], 1, 20, 20, 1000, 1f, _scale, player, defenseFactor, spawnDelay)
        {
            // Rotation
            lstComportementMovable.Add(new TourneSurLuiMeme(.01f));

            powerCost = 75;

            Ammunition ammo = new Balle(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy010/shoot"], 1, 10, 10, 3.5f, Vector2.One, 3);
            ammo.Color = shootColor;
            // This list replaces whatever Balle set up. It holds collision death, five Avancer
            // entries with identical arguments and a final Avancer(500, 500, true, true).
            ammo.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>()
            {
                new MourirQuandCollision(), new Avancer(1999999999, 2000, false, false), new Avancer(1999999999, 2000, false, false),
                new Avancer(1999999999, 2000, false, false), new Avancer(1999999999, 2000, false, false), new Avancer(1999999999, 2000, false, false), new Avancer(500, 500, true, true)
            };
            // These assignments come after construction and override whatever the Balle
            // constructor stored. The damage range becomes 30 to 100.
            ammo.vitesseDeplacement = 3f;
            ammo.degat.minValue = 30;
            ammo.degat.maxValue = 100;

            // The angle step is in degrees: i = 0 to 4 gives 0°, 72°, 144°, 216° and 288°.
            // DegreeToRadian converts each to radians before the float cast, and 5 × 72 = 360
            // closes the circle.
            double ecartAngle = 72;
            for (int i = 0; i < 5; i++)
            {
                // ammo.Clone() is taken after every template setting above, so each Shoot receives
                // its own object instead of sharing one.
                lstComportementMovable.Add(new Shoot(player, ammo.Clone(), new GestionRechargement(4500, 200, 5), (float)Helper.DegreeToRadian(ecartAngle) * i));
            }
        }
        public override Ennemy Clone()
        {
            // Clearing drops the six behaviours the constructor just added (one rotation and five
            // shots) before the source's behaviours are copied in.
            Ennemy ennemyClone = new Ennemy010(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            ennemyClone.subEnnemies.Clear();
            ennemyClone.lstComportementMovable.Clear();

            //On fait pointer les 2 listes sur null afin de définir le type des listes à la classe
            ennemyClone.subEnnemies = null;
            ennemyClone.lstComportementMovable = null;

            ennemyClone.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();
            ennemyClone.subEnnemies = new System.Collections.Generic.List<Ennemy>();

            for (int i = 0; i < this.subEnnemies.Count; i++)
            {
                ennemyClone.subEnnemies.Add(this.subEnnemies[i].Clone());
            }
            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                ennemyClone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return ennemyClone;
        }
    }
}
