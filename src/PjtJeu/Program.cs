using System;

namespace PjtJeu
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Run blocks until the game exits, and the using block then disposes the game and its
            // graphics resources.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
