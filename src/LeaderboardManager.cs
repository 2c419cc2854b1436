/*
 * Static leaderboard call that only logs a not-implemented warning.
 */
using UnityEngine;
using System.Timers;

public class LeaderboardManager : MonoBehaviour
{
	public static void ShowLeaderboardUI()
	{
		Debug.LogWarning("Leaderboard > show leaderboard not implemented");
	}
}
