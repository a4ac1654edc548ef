/*
 * Two saved-game read options: cache or network, or network only.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum DataSource
	{
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}
}
