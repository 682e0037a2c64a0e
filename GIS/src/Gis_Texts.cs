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

namespace GIS
{
    // Texts from a *_LP.dll; an ID it lacks comes from Gis_Texts (as CSText does). Serves TorsaTor_Text and WMS_Text.
    public abstract class Gis_FallbackTexts : ITextProvider
    {
        static readonly System.Collections.Generic.Dictionary<string, ResourceManager> managers = new System.Collections.Generic.Dictionary<string, ResourceManager>();
        static readonly Gis_Texts gis_Texts = new Gis_Texts();
        readonly string _dllPath;

        protected Gis_FallbackTexts(string dllPath)
        {
            _dllPath = dllPath;
        }

        public string get(string ID)
        {
            ResourceManager resourceManager;
            if (!managers.TryGetValue(_dllPath, out resourceManager) || resourceManager == null)
                managers[_dllPath] = resourceManager = initResources();
            try
            {
                string res = resourceManager.GetString(ID);
                return string.IsNullOrEmpty(res) ? gis_Texts.get(ID) : res;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
            }
            return "failed to load resource" + ID;
        }

        ResourceManager initResources()
        {
            try
            {
                return new ResourceManager("LP.Properties.Resources", Assembly.UnsafeLoadFrom(_dllPath));
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
            }
            return null;
        }
    }
}
