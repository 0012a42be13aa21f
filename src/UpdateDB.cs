public abstract class UpdateDB {
    /// <summary>
    /// The server's answer to the last database update; null while none was made.
    /// </summary>
    public static string response;
}
