/*
 * Wraps Google Play Games sign-in and leaderboard queries for an all-time normal-mode board and a
 * daily-challenge board, caching results in static fields that the UI screens read back. Callers
 * go through authenticateToGooglePlay, which activates the platform if not yet signed in and then
 * hands off to doWhatWasRequestedAfterConnexion. That dispatcher either chains fetchScore into
 * fetchScoreOfTheDay for the mode-selection screen, asks the victory canvas to post its score, or
 * checks the daily board's date. LoadScores is asynchronous, so screens are refreshed from inside
 * the callbacks rather than from the fetch methods' return values.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EnergyWarsGooglePlayGamesStaticScript : MonoBehaviour
{
	/// <summary>
	/// Becomes true only in a successful sign-in callback. While it is false, each
	/// authenticateToGooglePlay call rebuilds the configuration and activates the platform again.
	/// </summary>
	public static bool beenauthenticatehedalready;

	public static string worldsHighestScore = string.Empty;

	public static string worldsBestScoreOfTheDay = string.Empty;

	public static int meilleurScoreJoueur;

	public static string WorldRangDuJoueur = string.Empty;

	public static string WorldRangDuJoueurOfTheDay = string.Empty;

	public static void showleaderboardnormal()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_high_score_normal_mode);
	}

	public static void showleaderboardDaily()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_high_score_daily_challenge);
	}

	/// <summary>
	/// Only one request is acted on per call, chosen by the priority order in
	/// doWhatWasRequestedAfterConnexion.
	/// </summary>
	public static void authenticateToGooglePlay(bool showLeaderboardJustAfterOnVictoryScreen = false, bool showleaderboardOnModeSelectionScreen = false, canvasVictoryOrDefeatScreenScript canvasvictory = null, difficultyScreenScript difficultyScreenPanel = null, bool checkDateWeekAfter = false)
	{
		if (!beenauthenticatehedalready)
		{
			GooglePlayGames.BasicApi.PlayGamesClientConfiguration config2 = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
			GooglePlayGames.PlayGamesPlatform.InitializeInstance(config2);
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate(delegate(bool success)
			{
				if (success)
				{
					beenauthenticatehedalready = true;
					doWhatWasRequestedAfterConnexion(showLeaderboardJustAfterOnVictoryScreen, showleaderboardOnModeSelectionScreen, canvasvictory, difficultyScreenPanel, checkDateWeekAfter);
				}
				else
				{
					beenauthenticatehedalready = false;
					// On a failed sign-in the panel is dereferenced, so difficultyScreenPanel must
					// be non-null whenever this flag is true.
					if (showleaderboardOnModeSelectionScreen)
					{
						difficultyScreenPanel.changeTexteBoutonHighScore(false);
					}
				}
			});
		}
		else
		{
			doWhatWasRequestedAfterConnexion(showLeaderboardJustAfterOnVictoryScreen, showleaderboardOnModeSelectionScreen, canvasvictory, difficultyScreenPanel, checkDateWeekAfter);
		}
	}

	public static int fetchScoreJoueurModeNormal()
	{
		UnityEngine.Debug.Log("fetchScoreJoueurModeNormal");
		// Player-centered with a row count of 1 asks only for the signed-in player's own entry and
		// rank.
		GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_high_score_normal_mode, GooglePlayGames.BasicApi.LeaderboardStart.PlayerCentered, 1, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.AllTime, delegate(GooglePlayGames.BasicApi.LeaderboardScoreData data)
		{
			if (data.Valid)
			{
				WorldRangDuJoueur = data.PlayerScore.rank.ToString();
				// int.Parse needs formattedValue to be plain integer text.
				meilleurScoreJoueur = int.Parse(data.PlayerScore.formattedValue);
			}
			else
			{
				WorldRangDuJoueur = "-";
				meilleurScoreJoueur = 0;
			}
		});
		// The callback fills the fields when results arrive. The value returned here is whatever
		// an earlier fetch cached.
		return meilleurScoreJoueur;
	}

	public static string fetchScore(bool victoryPanelbool = false, canvasVictoryOrDefeatScreenScript victorypanelScript = null, bool modesSelectionPanel = false, difficultyScreenScript modesSelectionScript = null)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_high_score_normal_mode, GooglePlayGames.BasicApi.LeaderboardStart.TopScores, 1, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.AllTime, delegate(GooglePlayGames.BasicApi.LeaderboardScoreData data)
		{
			// An empty top-scores list caches "0" as the world record.
			if (data.Scores.Length > 0)
			{
				worldsHighestScore = data.Scores[0].formattedValue;
			}
			else
			{
				worldsHighestScore = "0";
			}
			if (victoryPanelbool)
			{
				if (victorypanelScript != null)
				{
					victorypanelScript.displayBestScore_AndRankPlayer();
				}
			}
			else if (modesSelectionPanel && modesSelectionScript != null)
			{
				// For the mode-selection screen the all-time fetch chains into the daily fetch.
				// The screen is notified only after both have finished.
				fetchScoreOfTheDay(modesSelectionScript: modesSelectionScript, modesSelectionPanel: true);
			}
		});
		return worldsHighestScore;
	}

	public static string fetchScoreOfTheDay(bool victoryPanelbool = false, canvasVictoryOrDefeatScreenScript victorypanelScript = null, bool modesSelectionPanel = false, difficultyScreenScript modesSelectionScript = null)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_high_score_daily_challenge, GooglePlayGames.BasicApi.LeaderboardStart.TopScores, 1, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.Daily, delegate(GooglePlayGames.BasicApi.LeaderboardScoreData data)
		{
			if (data.Scores.Length > 0)
			{
				worldsBestScoreOfTheDay = data.Scores[0].formattedValue;
			}
			else
			{
				// An empty daily board caches "1", not "0".
				worldsBestScoreOfTheDay = "1";
			}
			if (victoryPanelbool)
			{
				if (victorypanelScript != null)
				{
					victorypanelScript.displayBestScore_AndRankPlayer();
				}
			}
			else if (modesSelectionPanel && modesSelectionScript != null)
			{
				// Passing true tells the screen that both world scores are now cached.
				modesSelectionScript.changeTexteBoutonHighScore(true);
			}
		});
		return worldsBestScoreOfTheDay;
	}

	public static void fetchBestSocreOfThisWeekToGetDate(difficultyScreenScript difficultyScreenPanel)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_high_score_daily_challenge, GooglePlayGames.BasicApi.LeaderboardStart.TopScores, 1, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.Daily, delegate(GooglePlayGames.BasicApi.LeaderboardScoreData data)
		{
			if (data.Scores.Length > 0)
			{
				// Gets the age of the top daily entry. Days truncates, so 23 hours gives 0 and
				// takes the exact branch, while 25 hours gives 1 and takes the inexact branch.
				TimeSpan timeSpan = DateTime.UtcNow - data.Scores[0].date;
				if (timeSpan.Days < 1)
				{
					worldsBestScoreOfTheDay = data.Scores[0].formattedValue;
					difficultyScreenPanel.dateJoueurExacte(data.Scores[0].formattedValue, data.Scores[0].date.Month, data.Scores[0].date.Day);
				}
				else
				{
					difficultyScreenPanel.dateJoueurInexacte();
				}
			}
			else
			{
				// When the daily board is empty, a score of 1 is reported and the query is re-run
				// so the new entry supplies a date. If the report fails, the panel gets no
				// callback.
				Social.ReportScore(1L, GPGSIds.leaderboard_high_score_daily_challenge, delegate(bool success)
				{
					if (success)
					{
						fetchBestSocreOfThisWeekToGetDate(difficultyScreenPanel);
					}
				});
			}
		});
	}

	/// <summary>
	/// The order of checks is the map-screen flag first, then a non-null victory canvas, then the
	/// date check. showLeaderboardJustAfterOnVictoryScreen is not read here.
	/// </summary>
	public static void doWhatWasRequestedAfterConnexion(bool showLeaderboardJustAfterOnVictoryScreen, bool showleaderboardJustAfterOnMapScreen, canvasVictoryOrDefeatScreenScript canvasvictory, difficultyScreenScript difficultyScreenPanel, bool checkDate)
	{
		if (showleaderboardJustAfterOnMapScreen)
		{
			fetchScore(modesSelectionPanel: true, modesSelectionScript: difficultyScreenPanel);
		}
		else if (canvasvictory != null)
		{
			canvasvictory.PostScore();
		}
		else if (checkDate)
		{
			// When reached through authenticateToGooglePlay's success path this flag is already
			// true. A direct call while signed out re-enters authentication with only the date
			// check requested.
			if (beenauthenticatehedalready)
			{
				fetchBestSocreOfThisWeekToGetDate(difficultyScreenPanel);
			}
			else
			{
				authenticateToGooglePlay(showLeaderboardJustAfterOnVictoryScreen: false, showleaderboardOnModeSelectionScreen: false, null, difficultyScreenPanel, checkDateWeekAfter: true);
			}
		}
	}
}
