/*
 * Defines five pieces of a multi-part boss, each a 31x31 enemy with 20000 health and a power cost
 * of 750. Pieces 2 to 5 ignore the defense factor they are given and start at 0. On every Update,
 * each of these pieces checks its parent and raises its factor to 1 once that parent is flagged
 * for deletion. Piece 1 has no parent and keeps the factor it was given. Ennemy016_6 links the
 * pieces as 2→1, 3→2, 4→3 and 5→4.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PjtJeu.Classe;
using PjtJeu.Classe.Comportement;
using PjtJeu.Classe.ComportementMovables;
using PjtJeu.Classe.GameObjects;
using PjtJeu.Classe.Statistiques;

namespace PjtJeu.Classe
{
	public class Ennemy016_5 : Ennemy
	{
		/// <summary>
		/// Must be set before the first Update, which reads parent.toBeDeleted without a null
		/// check.
		/// </summary>
		public Ennemy parent;
		public Ennemy016_5(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base5"], 1, 31, 31, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
		{
			this.powerCost = 750;
			// Overrides the defenseFactor argument; only the parent check below ever changes this
			// value.
			this.defFactor = 0;
		}
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

			// Once the parent is flagged the factor becomes 1 and nothing here sets it back.
			if (parent.toBeDeleted)
			{
				defFactor = 1f;
			}
        }
		public override Ennemy Clone()
		{
			// The clone is not given a parent, so one must be assigned before its first Update.
			return new Ennemy016_5(level, content, this.Scale, level.player, defFactor, spawnDelay);
		}
	}
	public class Ennemy016_4 : Ennemy
	{
		public Ennemy parent;
		public Ennemy016_4(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base4"], 1, 31, 31, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
		{
			this.powerCost = 750;
			this.defFactor = 0;
		}
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			if (parent.toBeDeleted)
			{
				defFactor = 1f;
			}
		}
		public override Ennemy Clone()
		{
			return new Ennemy016_4(level, content, this.Scale, level.player, defFactor, spawnDelay);
		}
	}
	public class Ennemy016_3 : Ennemy
	{
		public Ennemy parent;
		public Ennemy016_3(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base3"], 1, 31, 31, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
		{
			this.powerCost = 750;
			this.defFactor = 0;
		}
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			if (parent.toBeDeleted)
			{
				defFactor = 1f;
			}
		}
		public override Ennemy Clone()
		{
			return new Ennemy016_3(level, content, this.Scale, level.player, defFactor, spawnDelay);
		}
	}
	public class Ennemy016_2 : Ennemy
	{
		/// <summary>
		/// Same as the other linked pieces; Ennemy016_6 points its parent at Ennemy016_1.
		/// </summary>
		public Ennemy parent;
		public Ennemy016_2(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base2"], 1, 31, 31, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
		{
			this.powerCost = 750;
			this.defFactor = 0;
		}
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			if (parent.toBeDeleted)
			{
				defFactor = 1f;
			}
		}
		public override Ennemy Clone()
		{
			return new Ennemy016_2(level, content, this.Scale, level.player, defFactor, spawnDelay);
		}
	}
	public class Ennemy016_1 : Ennemy
	{

		/// <summary>
		/// The head of the chain: it has no parent, and its defFactor comes straight from the
		/// argument (Ennemy016_6 passes 1).
		/// </summary>
		public Ennemy016_1(Level level, ContentManager content, Vector2 _scale, Player player, float defenseFactor, int spawnDelay) : base(level, content, Helper.textures["Ennemies/Palette" + Helper.GetPaletteSprite(Helper.palette) + "/Ennemy016/base1"], 1, 31, 31, 20000, 0.1f, _scale, player, defenseFactor, spawnDelay)
		{
			this.powerCost = 750;
		}
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
		}
		public override Ennemy Clone()
		{
			return new Ennemy016_1(level, content, this.Scale, level.player, defFactor, spawnDelay);
		}
	}
}
