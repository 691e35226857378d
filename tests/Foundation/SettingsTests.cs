/*
 * Exercises the application's user settings against the real settings store on disk. One test
 * covers reload, a one-time upgrade, a change, a save and a fresh read. Another shows that a
 * string left at its default survives a save made from a deleted file. A third covers the start-up
 * check that repairs a corrupt user.config from its backup or deletes it. Every test reads and
 * writes the same saved file, so the shared collection keeps these tests from running in parallel
 * with other classes in that collection.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using Xunit;

namespace Tests.Foundation
{
    [Collection("DashBoard settings")]
    public class SettingsTests
    {
        // As Program.Main and the controller use them: reload, upgrade once, change, save, load again.
        [Fact]
        public void SettingsLoadUpgradeAndSave()
        {
            Settings settings = Settings.Default;
            settings.Reload();
            // CallUpgrade is cleared before Save, so the freshly loaded copy below must read
            // false.
            if (settings.CallUpgrade)
            {
                settings.Upgrade();
                settings.CallUpgrade = false;
            }
            // Incrementing the stored count instead of setting a constant makes the assertion fail
            // if Save did not persist, whatever earlier runs left in the file.
            int uses = settings.NumberOfFreeUses + 1;
            settings.NumberOfFreeUses = uses;
            settings.ProjectOrganizer = new ArrayList { "filter" };
            settings.Save();

            // A new Settings instance reads from the saved store instead of sharing the values
            // Default holds in memory, so these assertions check what Save wrote.
            Settings loaded = new Settings();
            Assert.False(loaded.CallUpgrade);
            Assert.Equal(uses, loaded.NumberOfFreeUses);
            Assert.Equal("filter", loaded.ProjectOrganizer[0]);
        }

        // The settings file as the settings provider keeps it: the newest user.config once saved.
        static string SettingsFile()
        {
            // Saving first means a user.config exists to be found, even where the application has
            // never run.
            Settings.Default.Save();
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Looks for user.config directly inside each folder two levels below
            // LocalApplicationData and takes the most recently written one, which is the file just
            // saved. Last throws if none is found.
            return Directory.GetDirectories(local).SelectMany(company => Directory.GetDirectories(company))
                .Select(folder => Path.Combine(folder, "user.config")).Where(File.Exists).OrderBy(File.GetLastWriteTimeUtc).Last();
        }

        // A first start (no user.config yet) saves at exit; a string still at its default reads back at the next start.
        [Fact]
        public void AStringLeftAtItsDefaultReadsBackAfterSave()
        {
            Settings settings = Settings.Default;
            // Deleting the file and then reloading puts every property back at its declared
            // default, as on a first start.
            File.Delete(SettingsFile());
            settings.Reload();
            // The value is read before Save, so the comparison is against the default that the
            // fresh start produced.
            string url = settings.LiveProjectMSIDownload;
            settings.Save();

            Assert.NotEmpty(url);
            Assert.Equal(url, new Settings().LiveProjectMSIDownload);
        }

        /// <summary>
        /// Invokes the non-public static start-up check on Program through reflection and returns
        /// its result.
        /// </summary>
        static bool UserConfigOK()
        {
            return (bool)typeof(CommonFunctions).Assembly.GetType("DashBoard.Program")
                .GetMethod("UserConfigOK", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        // Program's start-up check: a broken settings file is replaced by its backup (restart asked),
        // else deleted, silently on a first run; the token then marks the folder.
        [Fact]
        public void ABrokenSettingsFileIsRestoredFromItsBackupElseDeleted()
        {
            string file = SettingsFile();
            // The good content is kept so the finally block can write it back, whatever the
            // assertions do.
            string good = File.ReadAllText(file);
            string folder = Path.GetDirectoryName(file);
            string backup = Path.Combine(folder, CommonFunctions.UserConfigBackupFilename);
            string token = Path.Combine(folder, CommonFunctions.UserConfigTokenIndicatorFilename);
            // Without the token the check treats the run as a first one, so the broken file is
            // deleted with no message shown to block this thread.
            File.Delete(token);
            try
            {
                // A truncated element makes the file unparsable, and no backup exists yet.
                File.WriteAllText(file, "<configuration><broken");
                Assert.True(UserConfigOK());
                Assert.False(File.Exists(file));
                // The token is written without waiting for the check to finish, so it is polled
                // for up to about five seconds.
                Assert.True(WaitFor(() => File.Exists(token)));

                // In the second case the token now exists and a backup holds the good content, so
                // the check restores it and returns false to ask for a restart.
                File.WriteAllText(file, "<configuration><broken");
                File.WriteAllText(backup, good);
                bool done = false;
                // The check shows its message on this thread. A helper thread therefore closes
                // every form with a created handle every 200 ms until the check returns, and
                // BeginInvoke runs Close on each form's own thread.
                Thread answer = new Thread(() =>
                {
                    // OK on the "settings restored" message.
                    while (!done)
                    {
                        try { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated).ToList()) open.BeginInvoke(new MethodInvoker(open.Close)); }
                        catch (InvalidOperationException) { }
                        Thread.Sleep(200);
                    }
                });
                answer.Start();
                try { Assert.False(UserConfigOK()); }
                finally { done = true; answer.Join(); }
                Assert.Equal(good, File.ReadAllText(file));
                Assert.False(File.Exists(backup));
            }
            finally
            {
                File.Delete(backup);
                // The good file is always restored and Default reloaded, so later tests in the
                // collection start from a valid store.
                File.WriteAllText(file, good);
                Settings.Default.Reload();
            }
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 50 times at 100 ms, about five seconds, then returns the final value
            // instead of throwing, so callers assert on the result.
            for (int i = 0; i < 50 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }
    }
}
