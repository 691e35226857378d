/*
 * Checks that a modal MessageBoxPlus can be closed from another thread by naming its title, and
 * that a box closed this way answers Cancel.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using Xunit;

namespace Tests.UI
{
    [Collection("UI")]
    public class MessageBoxTests
    {
        [Fact]
        public void MessageBoxPlusIsClosedByItsTitle()
        {
            // A unique title keeps the closer away from any other box that may be open.
            string title = "Loading " + Guid.NewGuid();
            bool answered = false;
            // As DataManagerMPXJ does when loading ends while its query is open: close the box by its title.
            Thread closer = new Thread(() => { while (!answered) { MessageBoxPlus.CloseMessageBox(title); Thread.Sleep(200); } });
            // Background, so a closer that never stops cannot keep the test process alive.
            closer.IsBackground = true;
            closer.Start();

            DialogResult result = MessageBoxPlus.Show("Abort loading?", title, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning, MessageBoxPlus.MessageBoxModality.StickyWindow);
            answered = true;
            Assert.True(closer.Join(10000));

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
