/*
 * List of styles used as the STYLES parameter; Value joins each style's ToString with commas.
 */
using GIS.Model;
using System.Collections.Generic;

namespace WMS
{
    public class WMSStyles :GisParam
    {
        private List<WMSStyle> _styles = new List<WMSStyle>();

        public WMSStyles()
        {
        }
        public int Count
        {
            get
            {
                return _styles.Count;
            }
        }

        public WMSStyle this[int key]
        {
            get { return _styles[key]; }
        }

       /// <summary>
       /// Copies another list's entries into this one; a null argument is ignored.
       /// </summary>
       public void Add(WMSStyles styles)
        {
            if (styles == null) return;
            if(styles._styles == null) { Add(""); return; }
            foreach(var style in styles._styles)
            {
                Add(style);
            }
        }

        public void Add(WMSStyle style)
        {
            _styles.Add(style);
        }

        public void Add(string style)
        {
            Add(new WMSStyle(style));
        }

        public override string Label()
        {
            return "STYLES";
        }

        /// <summary>
        /// With no styles the result is empty; the reader adds one empty style per layer that
        /// declares none, so a layer still contributes an entry.
        /// </summary>
        public override string Value()
        {
            if (_styles.Count == 0) return "";
            string value = _styles[0].ToString();
            for (int i = 1; i < _styles.Count; i++)
                value += "," + _styles[i];
            return value;
        }
    }

}
