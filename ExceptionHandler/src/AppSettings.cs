namespace ExceptionHandler
{
    /// <summary>
    /// Who an error report goes to, through which mail server, and whom the user is told to
    /// contact. The program fills these from its own settings before it adds the handler.
    /// </summary>
    public class AppSettings
    {
        public static string EmailTo = string.Empty;

        public static string EmailFrom = string.Empty;

        public static string SmtpHost = string.Empty;

        public static int SmtpPort = 25;

        public static string ContactInfo = string.Empty;
    }
}
