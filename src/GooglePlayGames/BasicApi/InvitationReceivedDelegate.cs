/*
 * Callback type taking a multiplayer Invitation plus a shouldAutoAccept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
