/*
 * Stand-in for the Google Play Games plug-in: the multiplayer types that the first commit's
 * delegates name, empty.
 */
namespace GooglePlayGames.BasicApi.Multiplayer {
	public class TurnBasedMatch {
	}

	public class Invitation {
	}
}
