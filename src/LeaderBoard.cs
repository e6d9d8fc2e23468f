/*
 * Sums the first fifty entries of RamboState.scores once at startup, then on click reports that
 * total, cast to int, to the leaderboard and opens the leaderboard screen, signing the user in
 * first when needed.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour {

	float score = 0f;
	void Start ()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();

		// Assumes RamboState.scores holds at least fifty entries.
		for (int i = 0; i < 50; i++)
		{
			score = score + RamboState.scores[i];
		}
	}

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (!(Social.localUser.authenticated)) {
			// If sign-in fails, no score is reported and the leaderboard stays closed.
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Social.ReportScore ((int)score, "YOUR_LEADERBOARD_ID", (bool success1) => {
						;
					});
					Social.ShowLeaderboardUI();

				}
			});

		} else {
				

			Social.ReportScore ((int)score, "YOUR_LEADERBOARD_ID", (bool success1) => {
				;
			});
				Social.ShowLeaderboardUI();
		}				

	}

}
