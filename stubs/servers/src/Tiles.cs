// Stand-in for the map servers: the tile server. A path ending in /{z}/{x}/{y}.png answers a 256x256 PNG
// that shows its own z/x/y; a tile outside the grid of zoom z answers 404 (null).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;

namespace MapServers
{
	static class Tiles
	{
		static readonly Regex zxy = new Regex(@"/(-?\d+)/(-?\d+)/(-?\d+)\.png$");

		public static Answer Tile(string path)
		{
			var m = zxy.Match(path);
			if (!m.Success || !int.TryParse(m.Groups[1].Value, out int z) || !long.TryParse(m.Groups[2].Value, out long x)
				|| !long.TryParse(m.Groups[3].Value, out long y) || z < 0 || z > 30)
				return null;
			long n = 1L << z;
			if (x < 0 || y < 0 || x >= n || y >= n) return null;
			using (var bmp = new Bitmap(256, 256))
			using (var g = Graphics.FromImage(bmp))
			using (var font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold))
			{
				// A checkerboard of two tints, a border and a diagonal, so neighbours differ and no tile is one colour.
				g.Clear((x + y) % 2 == 0 ? Color.FromArgb(222, 235, 210) : Color.FromArgb(205, 222, 240));
				g.DrawRectangle(Pens.DimGray, 0, 0, 255, 255);
				g.DrawLine(Pens.Silver, 0, 0, 255, 255);
				var text = z + "/" + x + "/" + y;
				var size = g.MeasureString(text, font);
				g.DrawString(text, font, Brushes.Black, (256 - size.Width) / 2, (256 - size.Height) / 2);
				var ms = new MemoryStream();
				bmp.Save(ms, ImageFormat.Png);
				return new Answer("image/png", ms.ToArray());
			}
		}
	}
}
