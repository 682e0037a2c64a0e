using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Library;

namespace GIS
{
    // The shared GIS texts, from GIS_LP.dll beside this assembly.
    public class Gis_Texts : ITextProvider
    {
        static ResourceManager resourceManager = null;

        public string get(string ID)
        {
            if (null == resourceManager)
                initResources();
            try
            {
                return resourceManager.GetString(ID);
            }
            catch (Exception)
            {}
            return "failed to load resource: " + ID;
        }

        void initResources()
        {
            try
            {
                string myDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                resourceManager = new ResourceManager("LP.Properties.Resources", Assembly.UnsafeLoadFrom(myDir + @"\GIS_LP.dll"));
            }
            catch (Exception) { }
        }
    }
}
