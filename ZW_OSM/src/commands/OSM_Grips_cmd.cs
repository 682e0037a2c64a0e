using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM.commands {
    class OSM_Grips_cmd {
        static OSM_GripOverrule _overrule;

        // Lets map tiles grow a neighbour when an edge grip is dragged.
        public static void AddAcDbGripOverrule() {
            _overrule = new OSM_GripOverrule();
            Overrule.AddOverrule(RXObject.GetClass(typeof(RasterImage)), _overrule, false);
            Overrule.Overruling = true;
        }
    }
}
