/*
 * Lets callers fetch the map parameters a user chose; OSM_NanoBrowser returns null until a choice
 * is confirmed.
 */
namespace OSM
{
	public interface IOSM_Params_Provider
	{
		OSM_Params SelectedParams();
	}
}
