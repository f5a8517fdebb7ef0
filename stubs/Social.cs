// Stand-in for the platform's sign-in and leaderboard service behind UnityEngine.Social: a
// console line in place of the leaderboard screen.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard shown");
        }
    }
}
