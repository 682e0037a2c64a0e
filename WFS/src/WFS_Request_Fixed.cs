/*
 * Wraps a prebuilt query string so it can be passed wherever an IGisRequest is expected.
 */
using GIS.Model;

namespace WFS
{
		public class WFS_Request_Fixed:IGisRequest
		{
				private readonly string _request;

				public WFS_Request_Fixed(string req)
				{
						_request = req;
				}
				public override string ToString()
				{
						return _request;
				}
		}
}
