/*
 * Callback given a resolver plus two metadata entries, each with data bytes.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
