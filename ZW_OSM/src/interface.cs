/*
 * Declares Notify, a parameterless delegate type that returns nothing.
 */
namespace ZW_OSM
{
    public delegate void Notify();
}
