/*
 * Downloads a WMS response through GisClient and parses it as capabilities. Evaluate must run
 * before Capabilities is read, because Capabilities parses the file at the client's target path.
 */
using GIS.Model;
using GIS.Utils;
using System;

namespace WMS
{
    class WMS_Client
    {
        GisClient _client;


        public IGisRequest Request;

        public WMS_Client(string path, string server, IGisRequest request, ref GisImport_Log log)
        {
            _client = new GisClient(server, path, ref log);
            Request = request;
        }

        string Server
        {
            get { return _client.Server; }
        }

        public void Evaluate()
        {
            if (_client == null) return;
            _client.Download(Request);
        }

        /// <summary>
        /// Each access parses the file again and returns a new object.
        /// </summary>
        public WMSCapabilities Capabilities
        {
            get
            {
                WMSCapabilitiesReader capabilitiesReader = new WMSCapabilitiesReader();
                return capabilitiesReader.Load(_client.Targetpath) as WMSCapabilities;
            }
        }

        /// <summary>
        /// Error recorded by the underlying client.
        /// </summary>
        public Exception ErrorStatus
        {
            get
            {
                return _client.ErrorStatus;
            }
        }
    }
}
