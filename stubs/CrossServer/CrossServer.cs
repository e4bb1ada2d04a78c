// Small working replacement for the cross-promotion server that the game asks for a banner of
// another game. It answers any host name on its port, so a game run with
// http_proxy=http://127.0.0.1:PORT reaches it at its own URL:
//   GET /cross/?title=T&platform=P&lang=L   "imageUrl|link" of the first game of catalog.txt other than T
//   GET /banners/<file>                      the image from banners/
// catalog.txt has one game a line: title|image file|Android store link|iOS store link.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

public class CrossServer {

	private readonly HttpListener listener = new HttpListener ();
	private readonly string folder;

	public CrossServer (int port, string folder) {
		this.folder = folder;
		listener.Prefixes.Add ("http://*:" + port + "/");
	}

	public static void Main (string[] args) {
		if (args.Length < 1) {
			Console.Error.WriteLine ("usage: CrossServer PORT [FOLDER with catalog.txt and banners/]");
			Environment.Exit (2);
		}
		CrossServer server = new CrossServer (int.Parse (args [0]), args.Length > 1 ? args [1] : AppContext.BaseDirectory);
		server.Start ();
		Console.WriteLine ("Cross-promotion server on port " + args [0] + "; stop it with Ctrl+C.");
		System.Threading.Thread.Sleep (System.Threading.Timeout.Infinite);
	}

	public void Start () {
		listener.Start ();
		listener.BeginGetContext (onRequest, null);
	}

	public void Stop () {
		listener.Close ();
	}

	private void onRequest (IAsyncResult result) {
		HttpListenerContext context;
		try {
			context = listener.EndGetContext (result);
			listener.BeginGetContext (onRequest, null);
		} catch (Exception) {
			return;		// stopped
		}
		using (HttpListenerResponse response = context.Response) {
			string path = context.Request.Url.AbsolutePath;
			byte[] body;
			if (path == "/cross/") {
				body = Encoding.UTF8.GetBytes (banner (context.Request));
				response.ContentType = "text/plain; charset=utf-8";
			} else if (path.StartsWith ("/banners/") && File.Exists (bannerFile (path))) {
				body = File.ReadAllBytes (bannerFile (path));
				response.ContentType = path.EndsWith (".png") ? "image/png" : "image/jpeg";
			} else {
				response.StatusCode = 404;
				body = new byte[0];
			}
			response.OutputStream.Write (body, 0, body.Length);
		}
	}

	// "imageUrl|link" for a game other than the asking one, or nothing where there is none
	private string banner (HttpListenerRequest request) {
		string title = request.QueryString ["title"];
		bool ios = request.QueryString ["platform"] == "ios";
		string[] pick = File.ReadAllLines (Path.Combine (folder, "catalog.txt"))
			.Where (line => line.Trim ().Length > 0)
			.Select (line => line.Split ('|'))
			.FirstOrDefault (game => game [0] != title);
		if (pick == null) {
			return string.Empty;
		}
		return "http://" + request.UserHostName + "/banners/" + pick [1] + "|" + (ios ? pick [3] : pick [2]);
	}

	private string bannerFile (string path) {
		return Path.Combine (folder, "banners", Path.GetFileName (path));
	}
}
