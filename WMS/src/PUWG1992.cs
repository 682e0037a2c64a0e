namespace WMS
{
    //Buduje na bazie konstruktora z klasy bazowej
    public class PUWG1992 : WMSEPSG
    {
        public PUWG1992(WMSVersion v) : base(v) { }
        public override string EPSG()
        {
            return "2180";
        }
    }
}
