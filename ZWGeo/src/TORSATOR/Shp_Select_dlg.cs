/*
 * Dialog for TorsaTor_Select that passes its transaction straight to TorsaTor_Select_dlg.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using GIS;

namespace TORSATOR
{
	internal class Shp_Select_dlg : TorsaTor_Select_dlg
	{
		public Shp_Select_dlg(Transaction tr) : base(tr)
		{
			
		}
	}
}
