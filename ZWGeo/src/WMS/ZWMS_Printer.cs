/*
 * Printer that writes each message to the command line, starting on a fresh line.
 */
using Library;

namespace WMS
{
    public class ZWMS_Printer : Printer
    {
        public override void Print(string msg)
        {
            ZWLibrary.ZWPrinter.NewLine();
            ZWLibrary.ZWPrinter.Print(msg);
        }
    }
}
