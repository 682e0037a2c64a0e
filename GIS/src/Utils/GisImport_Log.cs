using System;
using Library;

namespace GIS.Utils
{
    // A named import log over a Logger: each line starts with the log's name (none when it is "").
    public partial class GisImport_Log
    {
        readonly Logger _logger;
        readonly string _name;

        public GisImport_Log(Logger logger, string name)
        {
            _logger = logger;
            _name = name;
        }

        public void Print(string msg)
        {
            _logger.Write(_name == "" ? msg : _name + ": " + msg);
        }

        public void Exception(Exception e)
        {
            Print(e.GetType().Name + ": " + e.Message);
        }
    }
}
