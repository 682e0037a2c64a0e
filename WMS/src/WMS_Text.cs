namespace WMS
{
    // The WMS texts from WMS_LP.dll beside this assembly; an ID it lacks comes from GIS.Gis_Texts.
    public class WMS_Text : GIS.Gis_FallbackTexts
    {
        public WMS_Text() : base(System.IO.Path.GetDirectoryName(typeof(WMS_Text).Assembly.Location) + @"\WMS_LP.dll")
        {
        }
    }
}
