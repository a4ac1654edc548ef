// Stand-in for the Google Play Games plug-in's types that the first commit's delegates and AppStateClient name; nothing calls them.
namespace GooglePlayGames.BasicApi.Multiplayer {

	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}

namespace GooglePlayGames.BasicApi {

	public interface OnStateLoadedListener {
	}
}
