// Stand-in for the game's server. Not the real server: it answers each API path the client calls
// with a fixed JSON reply kept in data/<group>/<name>.php.json (a world whose base_url ends in a
// folder of data/ has its own replies and includes there first), and an rpcoderError reply for a
// path it has no file for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIn
{
	public sealed class GameServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly Thread thread;
		readonly string dataDir;

		public int Port { get; private set; }
		/// <summary>"http://127.0.0.1:port": the URL to put in the client's base_url setting.</summary>
		public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
		/// <summary>When set, gets one line per request: the method, the path, the body and whether a data file answered it.</summary>
		public Action<string> Log { get; set; }

		/// <summary>Starts serving on 127.0.0.1:port (0: a free port, see Port) from the data files built into this assembly.</summary>
		public static GameServer Start(int port) { return new GameServer(port, null); }

		/// <summary>Starts serving on 127.0.0.1:port from the data files under dataDir.</summary>
		public static GameServer Start(int port, string dataDir) { return new GameServer(port, dataDir); }

		GameServer(int port, string dataDir)
		{
			Port = port != 0 ? port : FreePort();
			this.dataDir = dataDir;
			listener.Prefixes.Add(BaseUrl + "/");
			listener.Start();
			thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		static int FreePort()
		{
			var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Dispose()
		{
			if (!listener.IsListening) return;
			listener.Stop();
			listener.Close();
			thread.Join(2000);
		}

		void Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				try { Answer(context); }
				catch (Exception e) { var log = Log; if (log != null) log("error: " + e.Message); }
			}
		}

		void Answer(HttpListenerContext context)
		{
			string body;
			using (var reader = new StreamReader(context.Request.InputStream)) body = reader.ReadToEnd();
			var path = context.Request.Url.AbsolutePath;
			var text = Reply(path);
			var log = Log;
			if (log != null) log(context.Request.HttpMethod + " " + path + " " + body + (text.StartsWith("{\"rpcoderError\"", StringComparison.Ordinal) ? " -> no data file" : ""));
			var bytes = Encoding.UTF8.GetBytes(text);
			var response = context.Response;
			response.StatusCode = 200;
			response.ContentType = "application/json; charset=utf-8";
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}

		/// <summary>
		/// The reply for a request path. The client posts to "&lt;base&gt;/api/&lt;group&gt;/&lt;name&gt;.php";
		/// the last two segments pick the file, so any prefix is served. A path whose first segment is
		/// a folder of data/ (a world's own base_url, "/world2/api/...") is answered from that folder's
		/// file first, then from data/ (its includes likewise, see Fill).
		/// </summary>
		public string Reply(string path)
		{
			var parts = path.Trim('/').Split('/');
			string text = null;
			if (parts.Length >= 2 && parts[parts.Length - 1].EndsWith(".php", StringComparison.Ordinal))
			{
				var name = parts[parts.Length - 2] + "/" + parts[parts.Length - 1] + ".json";
				if (parts.Length > 2) text = Read(parts[0] + "/" + name);
				text = text ?? Read(name);
			}
			if (text == null)
				return "{\"rpcoderError\":{\"errorType\":\"RESTART\",\"message\":\"The stand-in server has no reply for " + path.Replace("\"", "") + "\"}}";
			return Fill(text, 0, parts.Length > 2 ? parts[0] + "/" : null);
		}

		static readonly Regex Include = new Regex("\"\\{include:([\\w/]+)\\}\"");
		static readonly Regex Now = new Regex("\\{now(?:([+-])(\\d+))?\\}");

		/// <summary>
		/// Puts the shared parts ("{include:name}" → data/include/name.json, for a path under a folder
		/// of data/ that folder's include/name.json first), the server's own URL ({base}) and the
		/// current time ({now}, {now+seconds}, {now-seconds}) into a data file's text.
		/// </summary>
		string Fill(string text, int depth, string folder)
		{
			text = Include.Replace(text, m =>
			{
				if (depth >= 4) return "null";
				var name = "include/" + m.Groups[1].Value + ".json";
				return Fill((folder != null ? Read(folder + name) : null) ?? Read(name) ?? "null", depth + 1, folder);
			});
			if (depth > 0) return text;
			text = text.Replace("{base}", BaseUrl);
			var now = DateTime.Now;
			return Now.Replace(text, m =>
			{
				var t = now;
				if (m.Groups[1].Success)
				{
					var seconds = int.Parse(m.Groups[2].Value);
					t = now.AddSeconds(m.Groups[1].Value == "-" ? -seconds : seconds);
				}
				return t.ToString("yyyy-MM-dd HH:mm:ss");
			});
		}

		string Read(string name)
		{
			if (dataDir != null)
			{
				var file = Path.Combine(dataDir, name);
				return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : null;
			}
			string resource;
			if (!Resources.TryGetValue("data/" + name, out resource)) return null;
			using (var stream = typeof(GameServer).Assembly.GetManifestResourceStream(resource))
			using (var reader = new StreamReader(stream, Encoding.UTF8)) return reader.ReadToEnd();
		}

		// The built-in data files by their path with '/' (the resource names carry the build
		// machine's separator).
		static readonly Dictionary<string, string> Resources = LoadResourceNames();

		static Dictionary<string, string> LoadResourceNames()
		{
			var names = new Dictionary<string, string>();
			foreach (var resource in typeof(GameServer).Assembly.GetManifestResourceNames()) names[resource.Replace('\\', '/')] = resource;
			return names;
		}
	}
}
