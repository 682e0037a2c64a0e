using System;
using System.IO;

namespace Library
{
    // The base of the log sinks.
    public abstract class Logger
    {
        public abstract void Write(string msg);
    }

    // Appends time-stamped lines to a text file, creating its folder.
    public class Logger_TxtFile : Logger
    {
        readonly string _path;

        public Logger_TxtFile(string logPath)
        {
            _path = logPath;
        }

        public override void Write(string msg)
        {
            UserFile.EnsurePathExist(_path);
            File.AppendAllText(_path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }
    }

    // Counts the distinct colours of an image.
    public class Histogram
    {
        // True when the image holds more than n distinct colours.
        public bool HasMoreColors(string imagePath, int n)
        {
            var colors = new System.Collections.Generic.HashSet<int>();
            using (var bmp = new System.Drawing.Bitmap(imagePath))
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (colors.Add(bmp.GetPixel(x, y).ToArgb()) && colors.Count > n)
                            return true;
            return false;
        }
    }
}
