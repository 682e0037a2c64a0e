/*
 * Supplies localized strings for the coordinate system calculator from the resources of
 * CSCalc_LP.dll, falling back to the GIS texts when an ID is missing or empty. The resource
 * manager loads once on first use and is shared by all instances. Every failure is shown in a
 * message box rather than thrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace ZWCSCalculator
{
    class CSText:Library.ITextProvider
    {
        /// <summary>
        /// Stays null if loading fails, so each later call tries the load again.
        /// </summary>
        static ResourceManager resourceManager = null;
       
        static GIS.Gis_Texts gis_Texts = new GIS.Gis_Texts();
        public static string Get(string ID)
        {
            return new CSText().get(ID);
        }

        public string get(string ID)
        {
            
            if (resourceManager == null)
                initResources();
            try
            {
                // After a failed load this throws on the null manager; the catch shows the message
                // and the method returns the failure text joined to the ID, e.g. "failed to load
                // resourceIDS_X".
                string res = resourceManager.GetString(ID);
                if (string.IsNullOrEmpty(res))
                    return gis_Texts.get(ID);

                return res;
            }
            catch (Exception e)
            {
                MessageBox.Show( e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Question  );
            }
            return "failed to load resource" + ID;
        }

        //----------

        private void initResources()
        {
            try
            {
                // The DLL is found next to this assembly's location rather than through
                // ZWGeoApp.Path().
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\CSCalc_LP.dll";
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
