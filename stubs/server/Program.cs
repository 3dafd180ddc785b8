// Plain stand-in of the game's servers (HTTP services and the SmartFox server), not the real ones:
// an HttpListener on 127.0.0.1 that answers a request for /a/b/c with responses/a/b/c.json, else 404.
// Static sample files only; ${HOST} and ${PORT} in a file become this server's address, ${NOW} its clock (epoch ms).
// It checks no token: a request that carries one is answered as a signed-in player's.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer
{
	public const string Host = "127.0.0.1";

	private readonly HttpListener mListener = new HttpListener();
	private readonly string mResponsesDir;
	private Thread mThread;

	public int Port { get; private set; }

	public string ResponsesDir
	{
		get { return mResponsesDir; }
	}

	// Files under overridesDir, where there, answer before those of the responses folder.
	private readonly string mOverridesDir;

	public GameServer(int port, string responsesDir = null, string overridesDir = null)
	{
		Port = port;
		mResponsesDir = responsesDir ?? FindResponsesDir();
		mOverridesDir = overridesDir;
		mListener.Prefixes.Add("http://" + Host + ":" + port + "/");
	}

	// Next to the executable first (tests, dotnet run), then the source folder from the repo root
	// or from stubs/server.
	private static string FindResponsesDir()
	{
		string[] candidates = {
			Path.Combine(AppContext.BaseDirectory, "responses"),
			Path.Combine(Directory.GetCurrentDirectory(), "stubs", "server", "responses"),
			Path.Combine(Directory.GetCurrentDirectory(), "responses")
		};
		foreach (string dir in candidates)
		{
			if (Directory.Exists(dir))
			{
				return dir;
			}
		}
		return candidates[0];
	}

	public void Start()
	{
		mListener.Start();
		mThread = new Thread(Listen);
		mThread.IsBackground = true;
		mThread.Start();
	}

	public void Stop()
	{
		if (mListener.IsListening)
		{
			mListener.Stop();
		}
		mListener.Close();
	}

	private void Listen()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = mListener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			catch (InvalidOperationException)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => Answer(context));
		}
	}

	private void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		HttpListenerResponse response = context.Response;
		string path = request.Url.AbsolutePath;
		try
		{
			// The answer depends on the path alone, except that a request carrying a session token
			// (a returning player) gets <path>.session.json where that file exists.
			string sent = new StreamReader(request.InputStream).ReadToEnd();

			string file = FileOf(path);
			if (file != null && sent.Contains("\"garsaVikToken\"") && File.Exists(Path.ChangeExtension(file, ".session.json")))
			{
				file = Path.ChangeExtension(file, ".session.json");
			}
			if (file != null && File.Exists(file))
			{
				string text = File.ReadAllText(file).Replace("${HOST}", Host).Replace("${PORT}", Port.ToString()).Replace("${NOW}", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
				byte[] body = Encoding.UTF8.GetBytes(text);
				response.StatusCode = 200;
				response.ContentType = "application/json";
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			else
			{
				response.StatusCode = 404;
			}
			// What the client sent follows the status, so a job's values can be seen in the log.
			Console.WriteLine(request.HttpMethod + " " + path + " -> " + response.StatusCode + (sent.Length > 0 ? " " + sent : ""));
		}
		catch (Exception ex)
		{
			Console.WriteLine(request.HttpMethod + " " + path + " -> failed: " + ex.Message);
		}
		finally
		{
			response.Close();
		}
	}

	// "/a/b/c" -> <responses>/a/b/c.json; null for "/" and for paths leaving the folder.
	private string FileOf(string urlPath)
	{
		string relative = Uri.UnescapeDataString(urlPath).Trim('/');
		if (relative.Length == 0)
		{
			return null;
		}
		string[] parts = relative.Split('/');
		foreach (string part in parts)
		{
			if (part.Length == 0 || part == "." || part == "..")
			{
				return null;
			}
		}
		string own = mOverridesDir == null ? null : Path.Combine(mOverridesDir, Path.Combine(parts) + ".json");
		return own != null && File.Exists(own) ? own : Path.Combine(mResponsesDir, Path.Combine(parts) + ".json");
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		int port = 8080;
		if (args.Length > 0 && (!int.TryParse(args[0], out port) || port <= 0 || port > 65535))
		{
			Console.Error.WriteLine("usage: GameServer [port [overrides folder]]   (port 1-65535, default 8080)");
			return 2;
		}

		GameServer server = new GameServer(port, null, args.Length > 1 ? args[1] : null);
		server.Start();
		Console.WriteLine("Game server stand-in on http://" + GameServer.Host + ":" + port + "/ serving " + server.ResponsesDir);

		// Runs until a line is read (Enter) or the process is killed; when stdin is closed or
		// empty (ReadLine gives null at once), it waits forever.
		if (Console.ReadLine() == null)
		{
			Thread.Sleep(Timeout.Infinite);
		}
		server.Stop();
		return 0;
	}
}
