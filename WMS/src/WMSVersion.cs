/*
 * Supported protocol versions as parameters labelled VERSION. Other code tests for WMS_Ver1_3_0 by
 * type to choose a Y-first bounding box and the CRS label.
 */
using GIS.Model;

namespace WMS
{
    public abstract class WMSVersion : GisParam
    {
        public override string Label()
        {
            return "VERSION";
        }
    }

    public class WMS_Ver1_3_0 : WMSVersion
    {
        public override string Value()
        {
            return "1.3.0";
        }
    }

    public class WMS_Ver1_1_0 : WMSVersion
    {
        public override string Value()
        {
            return "1.1.0";
        }
    }


    public class WMS_Ver1_1_1 : WMSVersion
    {
        public override string Value()
        {
            return "1.1.1";
        }
    }

}
