/*
 * Command that reopens the panel. It clears the remembered hidden flag first, because panel
 * Initialize does nothing while that flag is set.
 */
namespace TORSATOR
{
    class Panel_cmd : Gis_cmd
    {
        const string commandName = "TorsaTor_Panel";

        public override string cmdname()
        {
            return commandName;
        }

        [ZwSoft.ZwCAD.Runtime.CommandMethod(commandName)]
        public static void ShowPanel()
        {
            ZWGeo.ZWGeo_Panel_mem.Enable();
            ZWGeo.ZWGeo_Panel.Initialize();
        }
    }
}
