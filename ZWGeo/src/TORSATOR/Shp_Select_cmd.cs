/*
 * Runs TorsaTor_Select: a dialog picks a table and builds a query, then ZwShp_Selector runs that
 * query over the table's items, and the matching ids are selected in the drawing. One transaction
 * is opened in initialize and handed to the dialog. It stays open through evaluate and is
 * committed in finalize.
 */
using System;
using System.Linq;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using GIS;
using GIS.Utils;
using TORSATOR.Services;
using TORSATOR.Layers;
using ZWLibrary;
using ZWGeo;

namespace TORSATOR
{
    internal class Shp_Select_cmd : Gis_cmd
    {
        private const String commandName = "TorsaTor_Select";

        public string Query { get; private set; }

        public override String cmdname()
        {
            return commandName;
        }
        [CommandMethod(commandName)]
        public static void Select()
		{
			var c = new Shp_Select_cmd();

			if (c.initialize() != ErrorStatus.OK)
			{
				return;
			}
			c.evaluate();
			c.finalize();
        }
		
        String selectedTableName;
		private ShpEntities FilteredItems { get; set; }

		protected override ErrorStatus initialize()
		{
			var r = base.initialize();
			if (r != ErrorStatus.OK)
			{
				return r;
			}

			// The transaction starts only after base initialization succeeds, so finalize is
			// reached only when it exists.
			base.startTransaction();

			var d = new Shp_Select_dlg(tr);
			d.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			
			if (d.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				d.Dispose();
				// The open transaction is committed even on cancel, so it is not left open.
				finalize();
				return ErrorStatus.Cancel;
			}
			
			Query = d.Query();
            selectedTableName = d.SelectedTable;
            FilteredItems = d.ItemsByTable[selectedTableName];
            d.Dispose();

            return ErrorStatus.OK;
        }

		private void evaluate()
		{
            var ss = new ZwShp_Selector(FilteredItems.Table);

            ZWPrinter.Print(Query);
            
            SelectorByObjectIds.Select(ss.Select(Query));
        }

		private void finalize()
		{
			tr.Commit();
		}
	}
}
