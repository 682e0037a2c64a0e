// J8 through the CAD host stand-in: SetActivePojection sets the active CRS from the dialog's list, the one the WFS and WMS dialogs offer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ProjectionSelectorJobTests
    {
        // Notes the preselected row, picks a row (-1: none) and presses the button with that text.
        static Func<Form, bool> Pick(int row, string button, List<int> preselected)
        {
            return form =>
            {
                var list = form.Controls.OfType<ListBox>().Single();
                preselected.Add(list.SelectedIndex);
                if (row >= 0)
                    list.SelectedIndex = row;
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                return true;
            };
        }

        [Fact]
        public void J8_SetActivePojection_MakesThePickedProjectionActive()
        {
            ZW_CRS.ActiveCRS.CRS = null;
            var preselected = new List<int>();
            MapServerFixture.Ensure();
            // The WFS and WMS dialogs offer the active CRS alone, though the stand-in servers do not list it.
            var offered = new List<string>();
            Func<Form, bool> crsOffered = f =>
            {
                ((ComboBox)f.Controls.Find("servers", true).Single()).SelectedIndex = 0;
                var crs = (ComboBox)f.Controls.Find("crs", true).Single();
                offered.Add(crs.SelectedItem + " of " + crs.Items.Count);
                f.Close();
                return true;
            };
            // Rows of Configuration\Projections.cfg: 4 is CS2000 zone 7 (EPSG:2178), 6 is Web Mercator (EPSG:3857).
            var host = new HostRun("ProjectionSelector.dll", "ZWGeo.dll")
                .OnForm("Form", Pick(4, "Set active", preselected))
                .OnForm("ZWWFS_Import_Form", crsOffered)
                .OnForm("ZWWMS_Import_Form", crsOffered)
                .OnForm("Form", Pick(6, "Set active", preselected))
                .OnForm("Form", Pick(0, "Cancel", preselected));
            host.Run("SetActivePojection", "WFS_Import", "WMS_Import");
            Assert.Equal(2178, ZW_CRS.ActiveCRS.CRS.AuthorityCode);
            Assert.Equal(new[] { "Poland CS2000 zone 7 (EPSG:2178) of 1", "Poland CS2000 zone 7 (EPSG:2178) of 1" }, offered);
            host.Run("SetActivePojection");
            Assert.Equal(3857, ZW_CRS.ActiveCRS.CRS.AuthorityCode);
            host.Run("SetActivePojection");
            Assert.Equal(3857, ZW_CRS.ActiveCRS.CRS.AuthorityCode);
            // Each dialog opened on the active projection (none at first).
            Assert.Equal(new[] { -1, 4, 6 }, preselected);
            ZW_CRS.ActiveCRS.CRS = null;
        }
    }
}
