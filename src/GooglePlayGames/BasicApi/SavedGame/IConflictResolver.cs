/*
 * Resolves a saved-game conflict when handed the metadata to keep.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface IConflictResolver
	{
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}
}
