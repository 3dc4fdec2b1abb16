using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Penumbra;

namespace PjtJeu.Classe.Menus
{
    /// <summary>
    /// GameJolt login box drawn over the main menu. The user name and the game token are typed
    /// through the window's text input; Tab or a click picks the field, Enter logs in and Escape
    /// cancels. A login that GameJolt refuses keeps the box open with a message.
    /// </summary>
    public class Form1
    {
        public bool IsOpen = true;
        public string nom = "";
        public string jeton = "";
        public string message = "";
        /// <summary>0 while the name is typed, 1 for the token.</summary>
        public int champActif;
        private GameWindow window;
        private Button valider;
        private Button annuler;
        private Rectangle cadre = new Rectangle(240, 150, 800, 420);
        private Rectangle champNom = new Rectangle(280, 255, 720, 40);
        private Rectangle champJeton = new Rectangle(280, 345, 720, 40);
        private KeyboardState kbOld;
        private MouseState mouseOld;

        public Form1(GameWindow window, ContentManager content, PenumbraComponent penumbra)
        {
            this.window = window;
            window.TextInput += Saisir;
            valider = new Button(Helper.getText("GamejoltButton1"), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra);
            valider.Position = new Vector2(280, 520);
            annuler = new Button(Helper.getText("GamejoltButton2"), null, content, null, 1, 50, 50, 1, new Vector2(1, 1), penumbra);
            annuler.Position = new Vector2(700, 520);
            // Keys still held from the menu click are not taken as presses.
            kbOld = Keyboard.GetState();
            mouseOld = Mouse.GetState();
        }

        /// <summary>
        /// Characters typed go to the active field; control characters other than backspace are
        /// left to Update.
        /// </summary>
        public void Saisir(object sender, TextInputEventArgs e)
        {
            if (e.Key == Keys.Back || e.Character == '\b')
            {
                if (champActif == 0 && nom.Length > 0)
                    nom = nom.Substring(0, nom.Length - 1);
                else if (champActif == 1 && jeton.Length > 0)
                    jeton = jeton.Substring(0, jeton.Length - 1);
            }
            else if (!char.IsControl(e.Character))
            {
                if (champActif == 0)
                    nom += e.Character;
                else
                    jeton += e.Character;
            }
        }

        public void Update(GameTime gameTime)
        {
            KeyboardState kb = Keyboard.GetState();
            MouseState mouse = Mouse.GetState();
            if (mouse.LeftButton == ButtonState.Pressed && mouseOld.LeftButton == ButtonState.Released)
            {
                if (champNom.Contains(mouse.Position))
                    champActif = 0;
                else if (champJeton.Contains(mouse.Position))
                    champActif = 1;
            }
            if (kb.IsKeyDown(Keys.Tab) && kbOld.IsKeyUp(Keys.Tab))
            {
                champActif = 1 - champActif;
            }
            if (valider.Update(gameTime, mouse) || (kb.IsKeyDown(Keys.Enter) && kbOld.IsKeyUp(Keys.Enter)))
            {
                Valider();
            }
            else if (annuler.Update(gameTime, mouse) || (kb.IsKeyDown(Keys.Escape) && kbOld.IsKeyUp(Keys.Escape)))
            {
                Helper.PlaySoundEffect(Helper.GetMenuRetour());
                Fermer();
            }
            kbOld = kb;
            mouseOld = mouse;
        }

        /// <summary>
        /// Logs in through GameJolt; on success the trophy and session clients are made and the
        /// box closes.
        /// </summary>
        public void Valider()
        {
            if (GameJoltAPI.Settings.Login(nom.Trim(), jeton.Trim()))
            {
                Helper.PlaySoundEffect(Helper.GetMenuSelection());
                Helper.tc = new GameJoltAPI.TrophyClient();
                Helper.sc = new GameJoltAPI.SessionClient();
                Fermer();
            }
            else
            {
                message = Helper.getText("GamejoltLabel4");
            }
        }

        public void Fermer()
        {
            window.TextInput -= Saisir;
            IsOpen = false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            SpriteFont small = Helper.spritefonts["Font/5x5_square_small"];
            SpriteFont tiny = Helper.spritefonts["Font/5x5_square_tiny"];
            Texture2D pixel = Helper.textures["rectangle"];
            spriteBatch.Draw(pixel, cadre, Color.Black);
            spriteBatch.DrawString(small, Helper.getText("GamejoltFenetre"), new Vector2(cadre.X + 40, cadre.Y + 20), Helper.GetPaletteMainColor());
            spriteBatch.DrawString(tiny, Helper.getText("GamejoltLabel1"), new Vector2(champNom.X, champNom.Y - 25), Helper.GetTextColor());
            spriteBatch.DrawString(tiny, Helper.getText("GamejoltLabel2"), new Vector2(champJeton.X, champJeton.Y - 25), Helper.GetTextColor());
            spriteBatch.Draw(pixel, champNom, (champActif == 0 ? Helper.GetPaletteMainColor() : Helper.GetTextColor()) * 0.3f);
            spriteBatch.Draw(pixel, champJeton, (champActif == 1 ? Helper.GetPaletteMainColor() : Helper.GetTextColor()) * 0.3f);
            spriteBatch.DrawString(small, nom, new Vector2(champNom.X + 10, champNom.Y + 8), Helper.GetTextColor());
            // The token is a password: it is shown masked.
            spriteBatch.DrawString(small, new string('*', jeton.Length), new Vector2(champJeton.X + 10, champJeton.Y + 8), Helper.GetTextColor());
            spriteBatch.DrawString(tiny, Helper.getText("GamejoltLabel3"), new Vector2(champJeton.X, champJeton.Y + 55), Helper.GetTextColor());
            spriteBatch.DrawString(tiny, Helper.getText("GamejoltLabel5"), new Vector2(champJeton.X, champJeton.Y + 75), Helper.GetTextColor());
            spriteBatch.DrawString(small, message, new Vector2(champJeton.X, champJeton.Y + 105), Color.Red);
            valider.Draw(spriteBatch);
            annuler.Draw(spriteBatch);
        }
    }
}
