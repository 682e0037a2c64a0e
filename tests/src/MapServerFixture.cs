// Starts the map server stand-in (stubs/servers) once per test run on 127.0.0.1:18080, or reuses one already listening there.
// Use it as IClassFixture<MapServerFixture>, or call MapServerFixture.Ensure().
using System.Net.Sockets;
using MapServers;

namespace Tests
{
	public class MapServerFixture
	{
		static MapServer server;
		public const string Url = "http://127.0.0.1:18080";

		public MapServerFixture() => Ensure();

		public static void Ensure()
		{
			lock (typeof(MapServerFixture))
			{
				if (server != null) return;
				try { using (new TcpClient("127.0.0.1", MapServer.DefaultPort)) return; }
				catch (SocketException) { }
				server = MapServer.Start();
			}
		}
	}
}
