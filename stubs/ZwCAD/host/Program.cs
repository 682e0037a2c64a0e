// Stand-in for the CAD host: zwcad.exe opens one empty drawing, loads the plug-ins named on the
// command line from its own folder and runs the lines typed on standard input.
using System;

namespace CadHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var session = new Session(Console.Out) { Echo = Console.IsInputRedirected };
            session.Load(args);
            session.Run(Console.In);
            Session.TerminateAll();
            return 0;
        }
    }
}
