using GooglePlayGames.BasicApi.Multiplayer;
using System.Runtime.CompilerServices;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// shouldAutoAccept tells the handler whether to accept without asking the player.
	/// </summary>
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
