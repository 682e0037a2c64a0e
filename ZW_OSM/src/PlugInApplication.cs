/*
 * Plug-in entry point: on load it registers the grip overrule; unload does nothing.
 */
namespace ZW_OSM {
    public class PlugInApplication: ZwSoft.ZwCAD.Runtime.IExtensionApplication {

        public void Initialize() {
            global::ZW_OSM.commands.OSM_Grips_cmd.AddAcDbGripOverrule();
        }

        public void Terminate() {

        }
    }
}
