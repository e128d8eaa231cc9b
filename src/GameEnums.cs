using UnityEngine;

/// <summary>
/// PlayerPrefs key names shared by the screens.
/// </summary>
public class GameEnums
{
	public static string NoAdsDone = "NoAdsDone";
	public static string unlockdGuns = "unlockdGuns";
	public static string currentGunActive = "currentGunActive";
	public static string TotalUnlockedMissions = "TotalUnlockedMissions";
	public static string playerHealth = "playerHealth";
}
