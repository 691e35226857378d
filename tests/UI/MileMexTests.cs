/*
 * Tests MileMex controls in the UI collection, whose definition here turns off parallel runs. The
 * tests cover a WindowStateManager that stores a form's size, location and state in settings by
 * property name and applies them again, a StatusStripPlusControl driven through IStatusProvider,
 * and a BaseDialog wait dialog closed from another thread.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MileMex;
using Xunit;

namespace Tests.UI
{
    /// <summary>Windows Forms under Mono is not safe for UI threads running side by side: these tests run alone.</summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UICollection { }

    [Collection("UI")]
    public class MileMexTests
    {
        /// <summary>
        /// Register is given these property names as strings, so renaming a property here without
        /// changing those strings breaks the round trip.
        /// </summary>
        public class WindowSettings
        {
            public Size DialogSize { get; set; }
            public Point DialogLocation { get; set; }
            public FormWindowState DialogWindowState { get; set; }
        }

        private static Form ShowRegistered(WindowSettings settings)
        {
            Form form = new Form();
            // Manual start position so the Location that is set or restored is kept instead of
            // being replaced by the default placement.
            form.StartPosition = FormStartPosition.Manual;
            WindowStateManager manager = new WindowStateManager();
            manager.Register(form, settings, "DialogSize", "DialogLocation", "DialogWindowState");
            form.Show();
            return form;
        }

        [Fact]
        public void WindowStateRoundTripsThroughSettingsByName()
        {
            WindowSettings settings = new WindowSettings();
            using (Form form = ShowRegistered(settings))
            {
                form.Size = new Size(420, 310);
                form.Location = new Point(40, 30);
                // Closing the form is where the settings are expected to receive the size,
                // location and state.
                form.Close();
            }
            Assert.Equal(new Size(420, 310), settings.DialogSize);
            Assert.Equal(new Point(40, 30), settings.DialogLocation);
            Assert.Equal(FormWindowState.Normal, settings.DialogWindowState);

            using (Form form = ShowRegistered(settings))
            {
                Assert.Equal(new Size(420, 310), form.Size);
                Assert.Equal(new Point(40, 30), form.Location);
            }
        }

        [Fact]
        public void StatusStripShowsStatusProgressAndCancel()
        {
            using (Form form = new Form())
            {
                StatusStripPlusControl strip = new StatusStripPlusControl();
                form.Controls.Add(strip);
                form.Show();
                IStatusProvider provider = strip;
                bool cancelled = false;
                provider.CancelClicked += delegate { cancelled = true; };

                provider.ShowCancel = true;
                // The expected text is the caption followed directly by the suffix, so the suffix
                // carries its own leading space: "Publishing" and " 2/5" give "Publishing 2/5".
                provider.SetStatus("Publishing", " 2/5", true, true);
                Assert.Equal("Publishing 2/5", strip.Items[0].Text);
                Assert.True(strip.Items[1].Visible && strip.Items[2].Visible);
                strip.Items[2].PerformClick();
                Assert.True(cancelled);

                // With null text the strip is expected to fall back to "Ready", and with false
                // flags to hide the cancel item.
                provider.SetStatus(null, null, false, false);
                Assert.Equal("Ready", strip.Items[0].Text);
                Assert.False(strip.Items[2].Visible);
            }
        }

        [Fact]
        public void WaitDialogIsClosedFromAnotherThread()
        {
            BaseDialog dialog = new BaseDialog();
            bool shown = false;
            dialog.Shown += delegate { shown = true; };
            // SpinUntil waits without pumping this thread's messages, so showing and closing must
            // happen on a message loop other than the test thread's.
            dialog.ShowWaitDialog();
            Assert.True(SpinWait.SpinUntil(() => shown, 10000));

            dialog.CloseWaitDialog();
            Assert.True(SpinWait.SpinUntil(() => dialog.IsDisposed, 10000));
        }
    }
}
