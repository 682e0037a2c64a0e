namespace Library
{
    // Gives the localized text of a resource ID.
    public interface ITextProvider
    {
        string get(string ID);
    }

    // Thrown when a map link or another input cannot be parsed.
    public class InvaildInputException : System.Exception
    {
    }
}
