// Stand-in for the Google Play Games plug-in (sign-in and leaderboards), not the real service:
// the configuration the game builds before signing in, the leaderboard request enums and the
// answer LoadScores gives (see PlayGamesPlatform).
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Client settings; the game only builds the default ones.</summary>
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    public enum LeaderboardStart { TopScores, PlayerCentered }

    public enum LeaderboardCollection { Public }

    public enum LeaderboardTimeSpan { Daily, AllTime }

    /// <summary>The rows LoadScores found; Valid is false when none fits or nobody is signed in.</summary>
    public class LeaderboardScoreData
    {
        internal LeaderboardScoreData(IScore playerScore, IScore[] scores)
        {
            PlayerScore = playerScore;
            Scores = scores;
        }

        public bool Valid { get { return Scores.Length > 0; } }

        /// <summary>The signed-in player's row with its rank, or null when the player has none.</summary>
        public IScore PlayerScore { get; }

        /// <summary>The rows asked for, best first; never null.</summary>
        public IScore[] Scores { get; }
    }
}
