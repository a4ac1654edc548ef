/*
 * Three saved-game conflict strategies: longest playtime, original, or unmerged.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime,
		UseOriginal,
		UseUnmerged
	}
}
