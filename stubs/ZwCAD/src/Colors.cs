// Stand-in for the CAD host: ZwSoft.ZwCAD.Colors, a colour given by its colour index.
namespace ZwSoft.ZwCAD.Colors
{
    public enum ColorMethod { ByAci = 0xC3 }

    public sealed partial class Color
    {
        public short ColorIndex { get; private set; }

        public static Color FromColorIndex(ColorMethod method, short index)
        {
            return new Color { ColorIndex = index };
        }
    }
}
