// Stand-in for the map servers: reads the data files of stubs/servers/data, embedded in mapserver.exe.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MapServers
{
	static class Data
	{
		/// <summary>The file's lines, without blank lines and # comments.</summary>
		public static IEnumerable<string> Lines(string file)
		{
			using (var r = new StreamReader(typeof(Data).Assembly.GetManifestResourceStream(file)))
				return r.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#').ToList();
		}
	}
}
