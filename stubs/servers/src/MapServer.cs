// Stand-in for the map servers: one HttpListener on 127.0.0.1 answering tiles (any path ending in
// /{z}/{x}/{y}.png), WMS 1.3.0 at /wms and WFS 2.0 at /wfs, every answer computed from the request.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MapServers
{
	public sealed class MapServer : IDisposable
	{
		public const int DefaultPort = 18080;
		readonly HttpListener listener = new HttpListener();
		public readonly int Port;
		public string Url => "http://127.0.0.1:" + Port;

		MapServer(int port)
		{
			Port = port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Loop);
		}

		/// <summary>Starts listening on 127.0.0.1:port; Dispose stops it.</summary>
		public static MapServer Start(int port = DefaultPort) => new MapServer(port);

		public void Dispose() => listener.Close();

		static void Main(string[] args)
		{
			using (var server = Start(args.Length > 0 ? int.Parse(args[0]) : DefaultPort))
			{
				Console.WriteLine("Map server stand-in listening on " + server.Url);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		async Task Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Handle(ctx));
			}
		}

		static readonly object gate = new object();

		void Handle(HttpListenerContext ctx)
		{
			var res = ctx.Response;
			try
			{
				var path = ctx.Request.Url.AbsolutePath;
				var q = ctx.Request.QueryString;
				Answer answer;
				lock (gate)
					answer = path.EndsWith(".png") ? Tiles.Tile(path)
						: path == "/wms" ? Wms.Answer(q, Url + "/wms")
						: path == "/wfs" ? Wfs.Answer(q, Url + "/wfs")
						: null;
				if (answer == null) { res.StatusCode = 404; res.Close(); return; }
				res.StatusCode = answer.Status;
				res.ContentType = answer.Type;
				res.ContentLength64 = answer.Body.Length;
				res.OutputStream.Write(answer.Body, 0, answer.Body.Length);
				res.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				res.Abort();
			}
		}
	}

	/// <summary>One answer: status, content type and body.</summary>
	sealed class Answer
	{
		public int Status = 200;
		public string Type;
		public byte[] Body;
		public Answer(string type, byte[] body) { Type = type; Body = body; }
		public static Answer Xml(System.Xml.Linq.XDocument doc, int status = 200)
		{
			var ms = new MemoryStream();
			using (var w = new StreamWriter(ms, new UTF8Encoding(false))) doc.Save(w);
			return new Answer("text/xml; charset=utf-8", ms.ToArray()) { Status = status };
		}
	}
}
