/*
 * Checks that once the handler is installed, an exception raised through the Windows Forms
 * thread-exception path is written to the configured log file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExceptionHandler;
using Xunit;

namespace Tests.Foundation
{
    public class UnhandledExceptionManagerTests
    {
        [Fact]
        public void UnhandledExceptionIsLogged()
        {
            string log = Path.Combine(Path.GetTempPath(), "UnhandledExceptionTest.log");
            // Deleting the log first ensures the asserted text comes from this run.
            File.Delete(log);
            UnhandledExceptionManager.LogFileName = log;
            UnhandledExceptionManager.AddHandler(true);

            // OnThreadException raises Application.ThreadException directly, as a failing event
            // handler would, without throwing on the test thread.
            Application.OnThreadException(new InvalidOperationException("boom in a handler"));

            Assert.Contains("boom in a handler", File.ReadAllText(log));
        }
    }
}
