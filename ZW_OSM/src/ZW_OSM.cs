/*
 * Gives the executing assembly's name, major version as text and folder; OSM_cmd joins Name and
 * Version into its cache path.
 */
using System.IO;
using System.Reflection;

namespace ZW_OSM
{
    public class ZW_OSM
    {
        public static string Name { get { return Assembly.GetExecutingAssembly().GetName().Name; } }
        public static string Version { get { return Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(); } }
        public static string Path { get { return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); } }
    }
}
