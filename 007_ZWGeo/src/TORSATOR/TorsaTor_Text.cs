using System;
using System.Windows.Forms;
using System.Resources;

namespace TORSATOR
{
    // The TorsaTor texts from TorsaTor_LP.dll beside this assembly; an ID it lacks comes from GIS.Gis_Texts.
    public class TorsaTor_Text : Library.ITextProvider
    {
        static ResourceManager resourceManager = null;

        static GIS.Gis_Texts gis_Texts = new GIS.Gis_Texts();
        public static string Get(string ID)
        {
            return new TorsaTor_Text().get(ID);
        }

        public string get(string ID)
        {
            if (resourceManager == null)
                initResources();
            try
            {
                string res = resourceManager.GetString(ID);
                if (string.IsNullOrEmpty(res))
                    return gis_Texts.get(ID);

                return res;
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
                string path = ZWGeo.ZWGeoApp.Path() + "TorsaTor_LP.dll";
                System.Reflection.Assembly a = System.Reflection.Assembly.UnsafeLoadFrom(path);
                resourceManager = new ResourceManager("LP.Properties.Resources", a);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }
    }
}
