// Stand-in for the Unity engine's WWW: a real HTTP request through HttpClient (GET, or POST of the form's fields), and WaitForSeconds.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField (string fieldName, string value) { fields[fieldName] = value; }
	}

	public class WWW {
		/// <summary>
		/// Requests give up after 10 seconds; Unity's WWW sets no timeout of its own.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		string failure;

		public WWW (string url) : this(url, null) { }

		public WWW (string url, WWWForm form) {
			request = Fetch(url, form);
		}

		async Task<string> Fetch (string url, WWWForm form) {
			try {
				HttpResponseMessage reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				if (!reply.IsSuccessStatusCode) {
					failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
				return await reply.Content.ReadAsStringAsync();
			} catch (System.Exception e) {
				failure = e.Message;
				return "";
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? request.Result : ""; } }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
