/*
 * Callback type taking a turn-based match plus a shouldAutoLaunch flag.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
