/*
 * Static names and paths for the application. Per-user data goes under the roaming application
 * data folder, while configuration, projection files, map libraries and help sit next to the
 * loaded plugin assembly.
 */
using System;

namespace ZWGeo
{
    public class ZWGeoApp
    {
        public static string ApplicationName  
        {
            get { return "TorsaTor"; }
        }

        public static string Version
        {
            get { return "2025"; }
        }
        
        public static string AppData
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Szansa\\" + ApplicationName + "\\" + Version;
            }
        }

        public static string NamedProjectionsPath
        {
            get
            {
               
                return Path() + @"Configuration\Projections.cfg";
            }
        }
        public static string PrjFilesPath
        {
            get
            {
                return Path() + @"Projections";
            }
        }

        public static string LibrariesPath
        {
            get
            {
                return Path() + @"ZWMaps\";
            }
        }

       

        /// <summary>
        /// Returns the folder of the executing assembly with a trailing backslash, so callers can
        /// append names directly, as in Configuration\Projections.cfg.
        /// </summary>
        internal static string Path()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + '\\';
        }

        
    }
}
