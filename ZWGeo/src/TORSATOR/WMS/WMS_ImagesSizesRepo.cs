/*
 * Loads the list of WMS image sizes from a configuration file, one integer per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZWGeo;

namespace TORSATOR.WMS
{
	class WMS_ImagesSizesRepo
	{
		internal List<Int32> Sizes()
		{
			var c = new List<int>();

			File.ReadAllLines(Path).ToList().ForEach(t =>
			{
				// Each line is parsed as Int16, so blank, non-numeric or out-of-range lines throw.
				c.Add(Convert.ToInt16(t));
			});

			return c;
		}

		protected virtual String Path
		{
			get
			{
				return ZWGeoApp.Path() + "Configuration\\WMS_ImagesSizes.cfg";
			}
		}
	}
}
