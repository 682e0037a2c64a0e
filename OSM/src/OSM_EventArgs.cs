/*
 * Event data carrying one message, which ToString returns.
 */
using System;

namespace OSM
{
	public class OSM_EventArgs:EventArgs{
		string msg;
		public OSM_EventArgs(string msg){
			this.msg=msg;
		}

		public override string ToString()
		{
			return msg;
		}
	}
}
