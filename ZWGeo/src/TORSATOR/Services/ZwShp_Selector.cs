using System.Data;
using System.Linq;
using TORSATOR.Layers;
using ZwSoft.ZwCAD.DatabaseServices;

namespace TORSATOR.Services
{
    // The entities of a GIS table (ShpEntities.Table) whose rows match a query, a DataColumn expression such as
    // "[name] = 'Old well'" or "[depth] >= 10" (DataTable.Select evaluates it).
    public class ZwShp_Selector
    {
        readonly DataTable _table;

        public ZwShp_Selector(DataTable table)
        {
            _table = table;
        }

        public ObjectIdCollection Select(string query)
        {
            return new ObjectIdCollection(_table.Select(query).Cast<ShpRow>().Select(r => r.Id).ToArray());
        }
    }
}
