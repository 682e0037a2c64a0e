/*
 * Registers the Test_OSM command, which runs an OSM_TestSuite through Initialize, Evaluate and
 * Finalize in that order and rethrows any exception.
 */
using System;
using ZW_OSM.Tests.OSM;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM
{
    class Test_OSM_cmd
    {
        [CommandMethod("Test_OSM")]
        public static void Run()
        {
            OSM_TestSuite test = new OSM_TestSuite();
            try
            {
                test.Initialize();
                test.Evaluate();
                test.Finalize();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

}
