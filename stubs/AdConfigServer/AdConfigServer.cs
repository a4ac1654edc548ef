// Stand-in for the ad-config server that dataFetchScript asks: answers each /getdata/ request with the comma-separated codes given on the command line. The host reaches it through HTTP_PROXY.
using System;
using System.Net;
using System.Text;

public static class AdConfigServer {

	// AdConfigServer CODES PORT, such as: AdConfigServer 1,3,2,0,6 8080
	public static void Main (string[] args) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://+:" + args[1] + "/");
		listener.Start();
		Console.WriteLine("ad-config server answering " + args[0] + " on port " + args[1]);
		while (true) {
			HttpListenerContext context = listener.GetContext();
			bool known = context.Request.Url.AbsolutePath.StartsWith("/getdata/");
			byte[] body = Encoding.UTF8.GetBytes(known ? args[0] : "not found");
			Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url + (known ? " -> " + args[0] : " -> 404"));
			context.Response.StatusCode = known ? 200 : 404;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
