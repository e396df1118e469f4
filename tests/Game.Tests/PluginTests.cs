/*
 * Checks that the plugin API types can be used as plain values: enum names and numbers, the
 * version constants, and delegates called directly.
 */
using System;
using GoogleMobileAds.Api;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using Xunit;

public class PluginTests {
	/// <summary>
	/// Records whatever metadata the conflict callback chooses, so the test can see which argument
	/// was passed on.
	/// </summary>
	class Resolver : IConflictResolver {
		public ISavedGameMetadata chosen;
		public void ChooseMetadata(ISavedGameMetadata chosenMetadata) => chosen = chosenMetadata;
	}

	[Fact]
	public void PluginEnumsDelegatesAndVersionCanBeUsed() {
		Assert.Equal(new[] { "Top", "Bottom", "TopLeft", "TopRight", "BottomLeft", "BottomRight" }, Enum.GetNames<AdPosition>());
		Assert.Equal(2, (int)Gender.Female);
		Assert.Equal(-4, (int)SavedGameRequestStatus.BadInputError);
		Assert.Equal(2, (int)SelectUIStatus.UserClosedUI);
		Assert.Equal(DataSource.ReadNetworkOnly, (DataSource)1);
		Assert.Equal(ConflictResolutionStrategy.UseUnmerged, (ConflictResolutionStrategy)2);
		Assert.Equal(PluginVersion.VersionKeyU5, PluginVersion.VersionKey);
		Assert.Equal("0.9.15", PluginVersion.VersionString);
		bool launched = false, accepted = false;
		// Each flag is set only for a non-null argument with the auto flag true.
		MatchDelegate match = (m, autoLaunch) => launched = m != null && autoLaunch;
		InvitationReceivedDelegate invitation = (i, autoAccept) => accepted = i != null && autoAccept;
		match(new TurnBasedMatch(), true);
		invitation(new Invitation(), true);
		Assert.True(launched && accepted);
		Resolver resolver = new Resolver();
		ConflictCallback conflict = (r, original, originalData, unmerged, unmergedData) => r.ChooseMetadata(unmerged);
		// The callback picks the unmerged metadata, passed as null here, so the resolver ends up
		// holding null.
		conflict(resolver, null, new byte[0], null, new byte[0]);
		Assert.Null(resolver.chosen);
	}
}
