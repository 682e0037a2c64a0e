/*
 * Provides ZWGeo strings from the resources of ZWGeoLP.dll in the application folder. The resource
 * manager loads once on first use and is shared by all instances. There is no fallback provider. A
 * missing ID yields what GetString returns, and any failure shows a message box and returns the
 * failure text followed by the ID.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZWGeo
{
    class ZWGeo_Txt : Library.ITextProvider
    {
        static System.Resources.ResourceManager resourceManager = null;

        public static string Get(string ID)
        {
            return new ZWGeo_Txt().get(ID);
        }

        public string get(string ID)
        {

            // If an earlier load failed, the manager is still null, so each call tries again and
            // shows another message on failure.
            if (resourceManager == null)
                initResources();
            try
            {
                // A missing ID gives null here, not the failure text.
                return resourceManager.GetString(ID);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            return "failed to load resource" + ID;
        }

        //----------

        private void initResources()
        {
            try
            {
                string path = ZWGeoApp.Path() + "ZWGeoLP.dll";
                System.Reflection.Assembly a = System.Reflection.Assembly.UnsafeLoadFrom(path);
                resourceManager = new System.Resources.ResourceManager("LP.Properties.Resources", a);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }
    }
}
