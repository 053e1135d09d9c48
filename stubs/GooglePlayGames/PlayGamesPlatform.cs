// Stand-in for the Google Play Games plug-in (sign-in and leaderboards), not the real service:
// one local player signs in (unless a test sets SignInRefused) and the leaderboards live in memory
// for the run. Scores reported through Social are kept with the player and the UTC date; LoadScores
// answers from them and ShowLeaderboardUI prints the board to standard output (the screen the
// service would show). The sign-in answer comes on the next frame, as after the service's sign-in
// screen; the other callbacks run at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        static readonly Dictionary<string, List<Score>> boards = new Dictionary<string, List<Score>>();

        /// <summary>Test switch: when true, sign-in fails.</summary>
        public static bool SignInRefused;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        /// <summary>Makes this platform the one behind UnityEngine.Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>For tests: empties the boards, signs the player out and lets sign-in succeed again.</summary>
        public static void Reset()
        {
            boards.Clear();
            NextFrame.waiting.Clear();
            Instance.player.authenticated = false;
            SignInRefused = false;
        }

        readonly LocalPlayer player = new LocalPlayer();

        public ILocalUser localUser { get { return player; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = player.authenticated && !string.IsNullOrEmpty(board);
            if (ok)
            {
                if (!boards.TryGetValue(board, out List<Score> list)) boards[board] = list = new List<Score>();
                list.Add(new Score(player.id, score, DateTime.UtcNow));
            }
            Log(ok ? "score " + score + " reported to " + board : "score " + score + " not reported: not signed in");
            callback?.Invoke(ok);
        }

        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            List<Score> rows = player.authenticated ? Rows(board, timeSpan) : new List<Score>();
            Score mine = rows.FirstOrDefault(r => r.userID == player.id);
            int first = 0;
            if (start == LeaderboardStart.PlayerCentered)
                first = mine == null ? rows.Count : Math.Max(0, mine.rank - 1 - (rowCount - 1) / 2);
            IScore[] scores = rows.Skip(first).Take(Math.Max(rowCount, 0)).ToArray<IScore>();
            callback?.Invoke(new LeaderboardScoreData(mine, scores));
        }

        /// <summary>Prints every board.</summary>
        public void ShowLeaderboardUI()
        {
            if (!player.authenticated) { Console.WriteLine("Leaderboards: not signed in to Google Play Games."); return; }
            if (boards.Count == 0) Console.WriteLine("Leaderboards: no score yet.");
            foreach (string board in boards.Keys.OrderBy(k => k, StringComparer.Ordinal)) ShowLeaderboardUI(board);
        }

        /// <summary>Prints one board, all-time rows best first.</summary>
        public void ShowLeaderboardUI(string board)
        {
            if (!player.authenticated) { Console.WriteLine("Leaderboards: not signed in to Google Play Games."); return; }
            List<Score> rows = Rows(board, LeaderboardTimeSpan.AllTime);
            var text = new System.Text.StringBuilder("Leaderboard " + board + ":");
            if (rows.Count == 0) text.Append(" no score yet.");
            foreach (Score r in rows)
                text.Append("\n  " + r.rank + ". " + r.userID + " " + r.formattedValue + " ("
                    + r.date.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + " UTC)");
            Console.WriteLine(text.ToString());
        }

        /// <summary>Each player's best score on the board within the time span, best first, ranked.</summary>
        static List<Score> Rows(string board, LeaderboardTimeSpan timeSpan)
        {
            if (board == null || !boards.TryGetValue(board, out List<Score> all)) return new List<Score>();
            DateTime today = DateTime.UtcNow.Date;
            List<Score> rows = all
                .Where(s => timeSpan == LeaderboardTimeSpan.AllTime || s.date.Date == today)
                .GroupBy(s => s.userID)
                .Select(g => g.OrderByDescending(s => s.value).ThenBy(s => s.date).First())
                .OrderByDescending(s => s.value).ThenBy(s => s.date)
                .Select(s => new Score(s.userID, s.value, s.date))
                .ToList();
            for (int i = 0; i < rows.Count; i++) rows[i].rank = i + 1;
            return rows;
        }

        static void Log(string message)
        {
            if (DebugLogEnabled) Debug.Log("[Play Games] " + message);
        }

        class LocalPlayer : ILocalUser
        {
            public bool authenticated { get; set; }
            public string id { get { return "local_player"; } }
            public string userName { get { return "Player"; } }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = !SignInRefused;
                Log(authenticated ? "signed in as " + userName : "sign-in refused");
                bool answer = authenticated;
                NextFrame.Run(() => callback?.Invoke(answer));
            }
        }

        /// <summary>Runs actions on the next frame, on an object kept across scene loads.</summary>
        class NextFrame : MonoBehaviour
        {
            static NextFrame instance;
            internal static readonly List<Action> waiting = new List<Action>();

            internal static void Run(Action action)
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("PlayGamesHelperObject");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<NextFrame>();
                }
                waiting.Add(action);
            }

            void Update()
            {
                List<Action> now = waiting.ToList();
                waiting.Clear();
                foreach (Action action in now) action();
            }
        }

        class Score : IScore
        {
            public Score(string userID, long value, DateTime date)
            {
                this.userID = userID;
                this.value = value;
                this.date = date;
            }

            public string userID { get; }
            public long value { get; }
            public string formattedValue { get { return value.ToString(CultureInfo.InvariantCulture); } }
            public DateTime date { get; }
            public int rank { get; set; }
        }
    }
}
