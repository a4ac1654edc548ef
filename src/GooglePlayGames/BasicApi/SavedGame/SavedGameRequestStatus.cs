/*
 * Saved-game request outcomes: Success is 1, errors run from -1 to -4.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success = 1,
		TimeoutError = -1,
		InternalError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}
}
