// Stand-in for the Unity engine's UnityEngine.UI text and the UnityEngine.SocialPlatforms namespace.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SocialPlatforms {

	// Only named by a using directive.
	public interface ISocialPlatform {
	}
}
