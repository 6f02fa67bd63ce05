// Plain stand-in for the Game Center leaderboards: kept across scene loads; a score is logged.
using UnityEngine;

public class GameCenterManager : MonoBehaviour {
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public void sendLeaderboard (long score, string leaderboardId) {
		Debug.Log("Game Center: " + score + " to " + leaderboardId);
	}
}
