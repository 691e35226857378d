namespace ExceptionHandler
{
    /// <summary>
    /// Who an error report goes to and whom the user is told to contact. The program fills these
    /// from its own settings before it adds the handler.
    /// </summary>
    public class AppSettings
    {
        public static string EmailTo = string.Empty;

        public static string EmailFrom = string.Empty;

        public static string ContactInfo = string.Empty;
    }
}
