/*
 * Entry point the ZwCAD host loads; its startup and shutdown hooks do nothing.
 */
using ZwSoft.ZwCAD.Runtime;

namespace ProjectionSelector
{
    public class PlugInApplication : IExtensionApplication
    {
        public void Initialize()
        {}

        public void Terminate()
        {}
    }
}
