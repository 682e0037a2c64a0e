/*
 * Holds a map request's server and a list of typed parameters that are read back by type or by
 * name. Requests and the link parser add a CenterParam and a ZoomParam. The browser form adds
 * width and height as named int params, which GetInt returns. The server is kept apart from the
 * list, and ToString gives its address.
 */
using System.Collections.Generic;

using NetTopologySuite.Geometries;

namespace OSM 
{
	public class OSM_Params{
		protected OSM_Server _server;
		protected List<OSM_Param> _params = null;
		public OSM_Params(string server):base()
		{
			_server=new OSM_Server(server);
		}
		/// <summary>
		/// The list is created on the first Add, so _params stays null until then.
		/// </summary>
		public void Add(OSM_Param param){
			if(_params==null)
				_params=new List<OSM_Param>();
			_params.Add(param);
		}
		public OSM_Server Server
		{
			get
			{
				return _server;
			}
		}
		public override string ToString()
		{
			return _server.Address;
		}

		public Point Center
		{
			get
			{
				// The first CenterParam wins; null if none was added.
				var center=
					_params?.Find(x=>x is CenterParam)
					as CenterParam;
				if(center==null)
					return null;
				return center.Center;
			}
		}
		public double Zoom
		{
			get
			{
				// Returns 0 when no ZoomParam was added.
				var zoom=_params?.Find(x=>x is ZoomParam) as ZoomParam;
				if(zoom==null)
					return 0;
				return zoom.Zoom;
			}
		}

		public int GetInt(string name)
		{
			// Matches by Name, e.g. "Width" from OSM_WidthParam; throws NullReferenceException
			// when nothing matches or the match is not an OSM_FixedIntParam.
			return (_params.Find(x=>x.Name==name) as OSM_FixedIntParam).Value;
		}
	}
	public abstract class OSM_Param{
		public string Name;
	}

	public class OSM_Server:OSM_Param{
		string _adress = "";
		public OSM_Server(string adress){
			_adress=adress;
		}
		public string Address
		{
			get
			{
				return _adress;
			}
		}
		public override string ToString()
		{
			return Address;
		}
	}

public class OSM_FixedParam:OSM_Param{
		public OSM_FixedParam(string name):base(){
			Name=name;
		}
	}
public class OSM_FixedIntParam:OSM_FixedParam{
		public int Value;
		public OSM_FixedIntParam(string name,int val):base(name){
			Value=val;
		}
	}
public class OSM_WidthParam:OSM_FixedIntParam{
		public OSM_WidthParam(int val):base("Width",val){

		}
	}
public class OSM_HeightParam:OSM_FixedIntParam{
		public OSM_HeightParam(int val):base("Height",val){

		}
	}
/// <summary>
/// CenterParam and ZoomParam leave Name unset, so they are found by type rather than through
/// GetInt.
/// </summary>
public class CenterParam:OSM_Param{
		public Point Center;
		public CenterParam(Point center){
			Center=center;
		}
	}
public class ZoomParam:OSM_Param{
		public double Zoom;
		public ZoomParam(double zoom){
			Zoom=zoom;
		}
	}

	/// <summary>
	/// Empty address and no list, returned when a link cannot be parsed.
	/// </summary>
	public class OSM_Params_Null:OSM_Params{
		public OSM_Params_Null():base(""){

		}
	}

}
