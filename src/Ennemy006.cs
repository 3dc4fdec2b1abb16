/*
 * Defines a stationary enemy that keeps releasing kamikaze enemies. The constructor marks it
 * unmovable and adds a single Spawn behaviour. Its template is an Ennemy006_kamikaze built with
 * unit scale, defense factor 1 and no spawn delay. Clone rebuilds the enemy and copies its
 * behaviour list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
    public class Ennemy006 : Ennemy
    {
        public Ennemy006(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette"+Helper.GetPaletteSprite(Helper.palette)+"/Ennemy006/Ennemy006"], 1, 29, 29, 2250, 1f, _scale, player, defenseFactor, spawnDelay)
        {
            powerCost = 140;
            unmovable = true;
            lstComportementMovable.Add(new Spawn(player, new Ennemy006_kamikaze(level, content, new Vector2(1, 1), player, 1f, 0), new GestionRechargement(2000, 5, 1)));
        }
        public override Ennemy Clone()
        {
            Ennemy ennemyClone = new Ennemy006(level, content, this.Scale, level.player, this.defFactor, this.spawnDelay);
            // The constructor's Spawn behaviour is cleared so the copied list replaces it instead
            // of adding a second spawner. subEnnemies is left as the constructor created it.
            ennemyClone.lstComportementMovable.Clear();

            //On fait pointer la liste sur null afin de définir le type de la liste à la classe
            ennemyClone.lstComportementMovable = null;

            ennemyClone.lstComportementMovable = new System.Collections.Generic.List<ComportementMovable>();

            for (int i = 0; i < this.lstComportementMovable.Count; i++)
            {
                ennemyClone.lstComportementMovable.Add(this.lstComportementMovable[i].Clone());
            }
            return ennemyClone;
        }
    }
}
