// Stand-in for the GameJolt trophy, score and sign-in service: no network; it checks a login locally and prints what the game sends.
using System;

namespace GameJoltAPI
{
    public static class Settings
    {
        public static string GameID;
        public static string GameKey;
        public static string Username;
        public static string UserToken;
        public static bool Validated;

        /// <summary>Logs the user in; an empty name or token is refused.</summary>
        public static bool Login(string username, string token)
        {
            Validated = !string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(token);
            Username = Validated ? username : null;
            UserToken = Validated ? token : null;
            return Validated;
        }
    }

    public class TrophyClient
    {
        public void AchieveTrophy(string id)
        {
            Console.WriteLine("GameJolt: trophy " + id + " achieved by " + Settings.Username);
        }

        public void SendScore(string score, string sort)
        {
            Console.WriteLine("GameJolt: score " + score + " (sort " + sort + ") sent for " + Settings.Username);
        }
    }

    public class SessionClient
    {
    }
}
