/// <summary>
/// Holds the string identifiers for achievements, leaderboards and one event as compile-time
/// constants. Other code can then name each one by a field instead of repeating the literal. Const
/// values are copied into the calling code when it is compiled.
/// </summary>
public static class GPGSIds
{
	public const string achievement_more_and_more_green_lights = "ACHIEVEMENT_ID_PLACEHOLDER_1";
	public const string achievement_world_manager = "ACHIEVEMENT_ID_PLACEHOLDER_2";
	public const string achievement_first_green_lights = "ACHIEVEMENT_ID_PLACEHOLDER_3";
	public const string leaderboard_high_score_normal_mode = "LEADERBOARD_ID_PLACEHOLDER_1";
	public const string event_france_first_ = "EVENT_ID_PLACEHOLDER_1";
	public const string leaderboard_high_score_daily_challenge = "LEADERBOARD_ID_PLACEHOLDER_2";
	public const string achievement_hurricanes_survivor = "ACHIEVEMENT_ID_PLACEHOLDER_4";
	public const string achievement_more_green_lights = "ACHIEVEMENT_ID_PLACEHOLDER_5";
}
