using System;
using System.Resources;
using System.Windows.Forms;

namespace WMS
{
    // The WMS texts from WMS_LP.dll beside this assembly; an ID it lacks comes from GIS.Gis_Texts.
    public class WMS_Text : Library.ITextProvider
    {
        static ResourceManager resourceManager = null;
        static GIS.Gis_Texts gis_Texts = new GIS.Gis_Texts();

        public string get(string ID)
        {
            if (resourceManager == null)
                initResources();
            try
            {
                string res = resourceManager.GetString(ID);
                return string.IsNullOrEmpty(res) ? gis_Texts.get(ID) : res;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            return "failed to load resource" + ID;
        }

        private void initResources()
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(typeof(WMS_Text).Assembly.Location) + @"\WMS_LP.dll";
                resourceManager = new ResourceManager("LP.Properties.Resources", System.Reflection.Assembly.UnsafeLoadFrom(path));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }
    }
}
