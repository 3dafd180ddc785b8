// Stand-in for Unity's UnityEngine.WWW (not the engine): real HTTP through HttpClient; GET, or POST when data is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		static readonly List<WWW> inFlight = new List<WWW>();

		readonly string requestUrl;
		volatile bool done;
		byte[] body = new byte[0];
		string errorText;
		Dictionary<string, string> headers = new Dictionary<string, string>();
		string headersString = "";
		Task task;
		System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			requestUrl = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				try { body = File.ReadAllBytes(new Uri(url).LocalPath); }
				catch (Exception e) { errorText = "Couldn't open file " + e.Message; }
				done = true;
				return;
			}
			HttpRequestMessage req;
			try
			{
				req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
			}
			catch (Exception)
			{
				errorText = "<url> malformed";
				done = true;
				return;
			}
			if (postData != null)
			{
				req.Content = new ByteArrayContent(postData);
				req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
					if (req.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
					if (req.Content != null)
					{
						req.Content.Headers.Remove(h.Key);
						req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
			}
			lock (inFlight) inFlight.Add(this);
			task = Send(req);
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage resp = await client.SendAsync(req, cancel.Token).ConfigureAwait(false))
				{
					byte[] data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					Dictionary<string, string> h = new Dictionary<string, string>();
					StringBuilder sb = new StringBuilder();
					string status = "HTTP/" + resp.Version.ToString(2) + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
					h["STATUS"] = status;
					sb.Append(status).Append("\r\n");
					foreach (KeyValuePair<string, IEnumerable<string>> x in resp.Headers) AddHeader(h, sb, x.Key, x.Value);
					foreach (KeyValuePair<string, IEnumerable<string>> x in resp.Content.Headers) AddHeader(h, sb, x.Key, x.Value);
					body = data;
					headers = h;
					headersString = sb.ToString();
					if (!resp.IsSuccessStatusCode) errorText = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (OperationCanceledException)
			{
				errorText = "Request aborted";
			}
			catch (HttpRequestException e)
			{
				errorText = e.InnerException != null ? "Cannot connect to destination host" : e.Message;
			}
			catch (Exception e)
			{
				errorText = e.Message;
			}
			finally
			{
				done = true;
				lock (inFlight) inFlight.Remove(this);
			}
		}

		static void AddHeader(Dictionary<string, string> h, StringBuilder sb, string key, IEnumerable<string> values)
		{
			string v = string.Join(", ", values);
			string k = key.ToUpperInvariant();
			string old;
			h[k] = h.TryGetValue(k, out old) ? old + ", " + v : v;
			sb.Append(key).Append(": ").Append(v).Append("\r\n");
		}

		// The player waits (in real time) on these while it runs frames.
		internal static Task[] Pending()
		{
			List<Task> tasks = new List<Task>();
			lock (inFlight)
				foreach (WWW w in inFlight)
					if (w.task != null) tasks.Add(w.task);
			return tasks.ToArray();
		}

		internal static void AbortAll()
		{
			WWW[] all;
			lock (inFlight) all = inFlight.ToArray();
			foreach (WWW w in all) w.Dispose();
		}

		public override bool keepWaiting { get { return !done; } }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress jumps from 0 straight to 1 when the request finishes, unlike Unity, which
		/// reports progress during the download.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public string url { get { return requestUrl; } }
		public string error { get { return done ? errorText : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public int bytesDownloaded { get { return done && body != null ? body.Length : 0; } }
		public string text
		{
			get
			{
				if (!done) return "";
				string s = Encoding.UTF8.GetString(body);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public Dictionary<string, string> responseHeaders { get { return done ? headers : new Dictionary<string, string>(); } }
		internal string responseHeadersString { get { return done ? headersString : ""; } }
		public ThreadPriority threadPriority { get; set; }
		public AssetBundle assetBundle { get { return done && errorText == null ? AssetBundle.FromText(text) : null; } }

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (done && tex != null) tex.LoadImage(body);
		}

		public void Dispose()
		{
			if (!done) cancel.Cancel();
		}

		// No cache: the bundle is downloaded (a JSON text naming its contents, see AssetBundle).
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
		{
			return new WWW(url);
		}
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace('+', ' ')); }
	}
}
