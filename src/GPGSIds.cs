/*
 * Groups achievement identifiers as string constants so code can refer to each achievement by a
 * field name rather than a raw literal.
 */
using UnityEngine;

/// <summary>
/// Because every member is a const string, each value is compiled into the code that reads it, so
/// changing one means rebuilding those callers too.
/// </summary>
public static class GPGSIds 
{
	public const string achievement_birdie = "YOUR_ACHIEVEMENT_ID_BIRDIE";
	
	public const string achievement_normal_mode = "YOUR_ACHIEVEMENT_ID_NORMAL_MODE";
	
	public const string achievement_double_eagle = "YOUR_ACHIEVEMENT_ID_DOUBLE_EAGLE";
	
	public const string achievement_level_20 = "YOUR_ACHIEVEMENT_ID_LEVEL_20";
	
	public const string achievement_level_1 = "YOUR_ACHIEVEMENT_ID_LEVEL_1";
	
	public const string achievement_level_21 = "YOUR_ACHIEVEMENT_ID_LEVEL_21";
	
	public const string achievement_hard_mode = "YOUR_ACHIEVEMENT_ID_HARD_MODE";
	
	public const string achievement_3_stars = "YOUR_ACHIEVEMENT_ID_3_STARS";
	
	public const string achievement_level_5 = "YOUR_ACHIEVEMENT_ID_LEVEL_5";
	
	public const string achievement_hole_in_one = "YOUR_ACHIEVEMENT_ID_HOLE_IN_ONE";
	
	public const string achievement_new_game = "YOUR_ACHIEVEMENT_ID_NEW_GAME";
	
	public const string achievement_level_10 = "YOUR_ACHIEVEMENT_ID_LEVEL_10";
	
	public const string achievement_condor = "YOUR_ACHIEVEMENT_ID_CONDOR";
	
	public const string achievement_easy_mode = "YOUR_ACHIEVEMENT_ID_EASY_MODE";
	
	public const string achievement_eagle = "YOUR_ACHIEVEMENT_ID_EAGLE";
	
	public const string achievement_level_15 = "YOUR_ACHIEVEMENT_ID_LEVEL_15";
	
	public const string achievement_wow = "YOUR_ACHIEVEMENT_ID_WOW";
}
