/*
 * Property-grid converter that offers a fixed drop-down of three string values; because the list
 * is exclusive, the grid accepts only those values and no free text.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace WMS
{
    public class ImagesStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new List<string> { "abc", "def", "qwe" });
        }
    }
}
