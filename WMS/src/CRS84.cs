namespace WMS
{
    //Buduje na bazie konstruktora z klasy bazowej
    internal class CRS84 : WMSCRS
    {
        public CRS84(WMSVersion v) : base(v) { }
        protected override string ver()
        {
            return "84";
        }

    }


}
