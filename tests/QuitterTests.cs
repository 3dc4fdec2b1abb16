/*
 * Starts a separate copy of the game with its own temporary home folder and clicks Quit. The game
 * must then exit with code 0 within 30 seconds. The finally block kills the process if it is still
 * running. This class is not in the "jeu" collection and does not use the shared game.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace PjtJeu.Tests
{
    public class QuitterTests
    {
        [Fact]
        public void QuitterFermeLeJeu()
        {
            var demarrage = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "PjtJeu.dll")) { WorkingDirectory = AppContext.BaseDirectory };
            // The new home keeps this process's saves apart from the shared game's.
            demarrage.Environment["HOME"] = Directory.CreateTempSubdirectory("pjtjeu-").FullName;
            using Process jeu = Process.Start(demarrage);
            try
            {
                // Waits until a visible window of this process exists, then gives it focus before
                // clicking.
                Jeu.Xdotool($"search --sync --onlyvisible --pid {jeu.Id} windowfocus --sync");
                Thread.Sleep(2000);
                // "Quit", the last menu button, at (100, 680).
                Jeu.Xdotool("mousemove 110 680 mousedown 1");
                Thread.Sleep(300);
                Jeu.Xdotool("mouseup 1");
                Assert.True(jeu.WaitForExit(30000));
                Assert.Equal(0, jeu.ExitCode);
            }
            finally
            {
                if (!jeu.HasExited)
                    jeu.Kill();
            }
        }
    }
}
