namespace WMS
{
    //Buduje na bazie konstruktora z klasy bazowej
    public class WGS84 : WMSEPSG
    {
        public WGS84(WMSVersion v) : base(v) { }
        public override string EPSG()
        {
            return "4326";
        }
    }
}
