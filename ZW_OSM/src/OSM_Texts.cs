/*
 * Returns localized strings from a ResourceManager in ZW_OSM_LP.dll, which sits beside the
 * executing assembly. The manager is static and loaded on the first get. If loading fails, it
 * stays null, each get retries the load, and the null access is caught so that the ID itself is
 * returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Library;

namespace ZW_OSM
{
    public class OSM_Texts : ITextProvider
    {
        private const string ResourcesDll = "\\ZW_OSM_LP.dll";
        private const string ResourcesManager = "LP.Properties.Resources";

        static ResourceManager resourceManager = null;

        public string get(string ID)
        {
            if (null == resourceManager)
                initResources();
            try { return resourceManager.GetString(ID); } catch (Exception) { return ID; }
        }

        private void initResources()
        {
            try
            {
                Assembly a = Assembly.UnsafeLoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourcesDll);
                resourceManager = new ResourceManager(ResourcesManager, a);
            }
            catch (Exception) { }
        }
    }
}
