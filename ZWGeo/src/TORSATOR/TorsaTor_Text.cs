namespace TORSATOR
{
    // The TorsaTor texts from TorsaTor_LP.dll beside this assembly; an ID it lacks comes from GIS.Gis_Texts.
    public class TorsaTor_Text : GIS.Gis_FallbackTexts
    {
        public TorsaTor_Text() : base(ZWGeo.ZWGeoApp.Path() + "TorsaTor_LP.dll")
        {
        }

        public static string Get(string ID)
        {
            return new TorsaTor_Text().get(ID);
        }
    }
}
