/*
 * Wraps a service base address; ToString returns it unchanged as the prefix for query strings.
 */
using GIS.Model;
using System;

namespace WMS
{
    public class WMSServer 
    {
        String _adress;

        public WMSServer(string adress)
        {
            _adress = adress;
        }

        public override string ToString()
        {
            return _adress;
        }
    }
}
