/*
 * Sends one email through SMTP with SSL, using the host, port and credentials in the static
 * fields, which must be set before SendMail is called. SendMail returns true or false and records
 * the outcome in Error: null after a send, the exception otherwise, with every failure also
 * logged.
 */
using System;
using System.Net.Mail;

namespace ObraRo
{
    public static class MailServices
    {
        /// <summary>
        /// Default port; SSL is enabled whichever port is set.
        /// </summary>
        public static int SmtpPort = 25;
        /// <summary>
        /// Last failure of SendMail, shared by all callers; cleared on success.
        /// </summary>
        public static Exception Error;

        public static string SmtpHost;
        public static string SmtpEmail;
        public static string SmtpPassword;

        public static bool SendMail(string to, string from, string subject, string body, string[] attachments)
        {
            try
            {
                SmtpClient smtpClient = new SmtpClient(SmtpHost, SmtpPort);
                smtpClient.EnableSsl = true;
                smtpClient.Credentials = new System.Net.NetworkCredential(SmtpEmail, SmtpPassword);

                MailMessage mailMessage = new MailMessage();

                // An invalid address throws here and lands in the outer catch, so the method
                // returns false.
                MailAddress ma = new MailAddress(to);
                mailMessage.To.Add(ma);

                MailAddress from2 = new MailAddress(from);
                mailMessage.From = from2;

                mailMessage.Subject = subject;
                mailMessage.Body = body;

                if (attachments != null)
                {
                    // Missing files are skipped without error, and an attachment that fails to
                    // open is logged and skipped, so the message may go out with fewer attachments
                    // than given.
                    foreach (string path in attachments)
                    {
                        try
                        {
                            if (System.IO.File.Exists(path))
                            {
                                mailMessage.Attachments.Add(new Attachment(path));
                            }
                        }
                        catch (Exception x)
                        {
                            KSLLogging.Log(x);
                        }
                    }
                }

                try
                {
                    smtpClient.Send(mailMessage);
                }
                finally
                {
                    // Closes the attachments' files, sent or not: under Mono disposing the
                    // message would not close them.
                    mailMessage.Attachments.Dispose();
                }

                MailServices.Error = null;
                return true;
            }
            catch (Exception x)
            {
                KSLLogging.Log(x);
                MailServices.Error = x;
                return false;
            }
        }
    }
}
