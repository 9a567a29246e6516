// Stand-in for the Google Play Games achievements service: keeps each achievement's steps in memory.
using System;
using System.Collections.Generic;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			this.steps.TryGetValue(achievementID, out int done);
			this.steps[achievementID] = done + steps;
			callback(true);
		}
	}
}
