/*
 * Stores itself as the shared instance on Awake and forwards step increments to Play Games,
 * logging each result.
 */
using UnityEngine;
using GooglePlayGames;

public class AchievementsManager : MonoBehaviour {
	public static AchievementsManager instance;

	void Awake() {
		instance = this;
	}

	public void IncrementAchievement(string id, int steps) {
		PlayGamesPlatform.Instance.IncrementAchievement(id, steps, success => Debug.Log("IncrementAchievement " + id + " " + success));
	}
}
