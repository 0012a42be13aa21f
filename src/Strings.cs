/// <summary>
/// Holds one shared label text in a public static field that any code may reassign.
/// </summary>
public abstract class Strings {
    public static string STANDNUMMER = "Standnummer";
}
