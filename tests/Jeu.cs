using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using PjtJeu;
using PjtJeu.Classe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PjtJeu.Tests
{
    /// <summary>
    /// The game as Program starts it (Game1.Run), on its own thread, in a real window on the
    /// test's X display, with HOME in a temporary folder. Input goes through xdotool; test code
    /// that touches the game runs on the game thread, inside Game.Update.
    /// </summary>
    public sealed class Jeu : IDisposable
    {
        public Game1 Game;
        public string Home;
        private readonly Thread thread;
        private readonly ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();
        private Exception erreur;

        public Jeu()
        {
            Home = Path.Combine(Path.GetTempPath(), "pjtjeu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            // The desktop's browser, for xdg-open: it writes down the address it is given.
            string navigateur = Path.Combine(Home, "navigateur");
            File.WriteAllText(navigateur, "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/navigateur.txt\"\n");
            Process.Start("chmod", "+x " + navigateur).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", navigateur);
            var pret = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                try
                {
                    Game = new Game1();
                    Game.Window.Title = "PjtJeu";
                    Game.Components.Add(new Relais(Game, actions));
                    pret.Set();
                    Game.Run();
                }
                catch (Exception e)
                {
                    erreur = e;
                    pret.Set();
                }
            });
            thread.Start();
            Assert.True(pret.Wait(60000), "the game did not start");
            Assert.Null(erreur);
            Xdotool("search --sync --onlyvisible --name PjtJeu windowfocus --sync");
            Attendre(() => true);
        }

        public World World => (World)typeof(Game1).GetField("world", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);

        /// <summary>Clicks the button at that place in one of World's button lists.</summary>
        public void Clic(string liste, int index)
        {
            Clic(Sur(() => Champ<System.Collections.Generic.List<Classe.Menus.Button>>(World, liste)[index].Position));
        }

        /// <summary>
        /// "Play" from the main menu, up to the first wave. The intro screen lasts 300 drawn
        /// frames, a minute and more under software OpenGL, so its count is moved to its end.
        /// </summary>
        public Level LancerUnePartie()
        {
            Clic("MenuButtons", 0);
            Attendre(() => World.level != null);
            Level level = World.level;
            Sur(() => Fixer(level, "compteurStarting", 300));
            Attendre(() => level.currentState == Level.LevelState.IsPlaying && level.Vague.lstEnnemy.Count > 0, 60000);
            return level;
        }

        /// <summary>Escape, then "back to menu" in the pause menu.</summary>
        public void RetourAuMenu()
        {
            Touche("Escape");
            Attendre(() => World.IsPaused);
            Clic("MenuButtonsPause", 2);
            Attendre(() => World.level == null);
        }

        public static void Fixer(object objet, string nom, object valeur)
        {
            objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(objet, valeur);
        }

        public static T Champ<T>(object objet, string nom)
        {
            return (T)objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(objet);
        }

        /// <summary>Runs f on the game thread, between two updates, and returns its result.</summary>
        public T Sur<T>(Func<T> f)
        {
            T resultat = default;
            Exception ex = null;
            var fait = new ManualResetEventSlim();
            actions.Enqueue(() =>
            {
                try { resultat = f(); } catch (Exception e) { ex = e; }
                fait.Set();
            });
            Assert.True(fait.Wait(30000), "the game stopped updating");
            if (ex != null) throw new Exception("on the game thread", ex);
            return resultat;
        }

        public void Sur(Action a) => Sur(() => { a(); return 0; });

        public void Attendre(Func<bool> condition, int ms = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!Sur(condition))
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "condition not reached in time");
                Thread.Sleep(20);
            }
        }

        /// <summary>A click that lasts a few frames, as Button.Update needs to see the press.</summary>
        public void Clic(Vector2 position, int bouton = 1)
        {
            Souris((int)position.X + 10, (int)position.Y);
            Xdotool($"mousedown {bouton}");
            Thread.Sleep(400);
            Xdotool($"mouseup {bouton}");
            Thread.Sleep(400);
        }

        /// <summary>
        /// Puts the pointer there. SDL takes the position of an absolute move from xdotool only
        /// once a relative move follows it.
        /// </summary>
        public static void Souris(int x, int y)
        {
            Xdotool($"mousemove {x} {y} mousemove_relative 1 0 mousemove_relative -- -1 0");
            Thread.Sleep(300);
        }

        public void Touche(string touche, int ms = 400)
        {
            Xdotool("keydown " + touche);
            Thread.Sleep(ms);
            Xdotool("keyup " + touche);
            Thread.Sleep(400);
        }

        public static string Xdotool(string arguments)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true });
            string sortie = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return sortie;
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                actions.Enqueue(() => Game.Exit());
                thread.Join(20000);
            }
        }

        private class Relais : GameComponent
        {
            private readonly ConcurrentQueue<Action> actions;

            public Relais(Game game, ConcurrentQueue<Action> actions) : base(game)
            {
                this.actions = actions;
            }

            public override void Update(GameTime gameTime)
            {
                while (actions.TryDequeue(out Action a))
                    a();
            }
        }
    }

    // One game window at a time.
    [CollectionDefinition("jeu")]
    public class CollectionJeu : ICollectionFixture<Jeu>
    {
    }
}
