/*
 * Holds two static fields shared across scenes: an int array and a name string.
 */
using UnityEngine;

public class LevelsCheckUnlock : MonoBehaviour
{
    public static int[] unlocksLevels;
	public static string levelsUnlocked = "LevelsUnlocked";
}
