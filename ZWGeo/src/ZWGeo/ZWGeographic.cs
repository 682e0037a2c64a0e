/*
 * License check and license message boxes for the GIS commands. IsActive on this license returns
 * true, and the two helpers show the expired or expiring license text from the string table.
 */
using Library;
using License;
using System.Windows.Forms;

namespace ZWGeo
{
    public class ZWGeo_License : ILicense
    {
        public override bool IsActive()
        {

            return true;
        }
    }

    class NoLicense
    {
        internal static void Run()
        {
            MessageBox.Show(ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpired"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    class ExpiringLicense
    {
        internal static void Run()
        {
            MessageBox.Show(ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpiring"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
