namespace TORSATOR
{
    // Marks the commands that work on GIS data.
    public interface IGis_cmd
    {
    }
}
