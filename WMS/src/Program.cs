/*
 * Entry point whose Main is empty, so running it does nothing.
 */
using GIS.Model;
using Library;

namespace WMS
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
