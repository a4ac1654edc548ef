/*
 * Selection screen outcomes: 1 selected, 2 closed, errors from -1 to -4.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SelectUIStatus
	{
		SavedGameSelected = 1,
		UserClosedUI,
		InternalError = -1,
		TimeoutError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}
}
