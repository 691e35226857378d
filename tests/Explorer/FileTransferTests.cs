/*
 * Drives the file-transfer watcher's static transfer list and the status form that shows it.
 * Watcher turns a plain call with an id, path, percent and result into the started, progress or
 * completed event methods, with 1000 total bytes. Each test first clears the static list under its
 * lock, because it outlives single tests. The first test runs transfers through to completion and
 * clears history on the form's own thread; the second writes the list to a stream and reads it
 * back.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FileTransferLibrary;
using Xunit;

namespace Tests.Explorer
{
    public class FileTransferTests
    {
        [Serializable]
        public class Resource : IFileTransferResource
        {
            public string Id;
            public Resource(string id) { Id = id; }
            /// <summary>
            /// Equality is by Id alone, so the new Resource made for each event matches the
            /// transfer started earlier under the same id.
            /// </summary>
            public bool IsEqual(IFileTransferResource other) { return other is Resource && ((Resource)other).Id == Id; }
        }

        // As LPFileTransferWatcher does: server events are handed to the On...Event methods.
        class Watcher : FileTransferWatcher
        {
            public void Download(string id, string path, int percent, bool? result)
            {
                // Percent 0 starts a transfer, a null result reports progress with percent × 10
                // bytes of 1000 sent, and any other call completes it with the given result.
                if (percent == 0) OnDownloadStartedEvent(new Resource(id), path, 3);
                else if (result == null) OnDownloadProgressEvent(new Resource(id), path, 3, percent, percent * 10, 1000);
                else OnDownloadCompletedEvent(new Resource(id), path, 3, result.Value, false);
            }
            public void Publish(string id, string path) { OnPublishStartedEvent(new Resource(id), path); }
        }

        /// <summary>
        /// Polls up to 500 times at 10 ms, about five seconds, then asserts, so a stuck condition
        /// fails the test instead of hanging it.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++) Thread.Sleep(10);
            Assert.True(condition());
        }

        [Fact]
        public void TransfersAreShownWithProgressAndFinishedOnesCleared()
        {
            lock (FileTransferWatcher.FileTransfersLock) FileTransferWatcher.FileTransfers.Clear();
            // The form is created asynchronously and Instance is set later, hence the wait before
            // using it.
            FileTransferStatusForm.Creator();
            WaitFor(() => FileTransferStatusForm.Instance != null);
            Watcher watcher = new Watcher();
            watcher.Download("a", "/tmp/a.mpp", 0, null);
            watcher.Publish("b", "/tmp/b.mpp");
            watcher.Download("c", "/tmp/c.mpp", 0, null);
            watcher.Download("a", "/tmp/a.mpp", 40, null);
            watcher.Download("a", "/tmp/a.mpp", 100, true);
            // After these calls a has completed, c has failed and the publish of b has only
            // started.
            watcher.Download("c", "/tmp/c.mpp", 100, false);

            FileTransfer a = FileTransferWatcher.FileTransfers.Single(t => t.LocalPath == "/tmp/a.mpp");
            Assert.Equal(FileTransfer.FileTransferStatus.COMPLETE, a.TransferStatus);
            // 400 comes from the 40 percent progress call: 40 × 10.
            Assert.Equal(400, a.BytesSent);
            WaitFor(() => a.TransferControl != null && a.TransferControl.Controls.Cast<Control>().Any(c => c.Text == "Download complete (1000 bytes)"));

            // Clear History keeps only the publish still running.
            FileTransferStatusForm.Instance.Invoke(new MethodInvoker(FileTransferStatusForm.Instance.ClearFileTransferHistory));
            // Invoke runs the clear on the form's thread; both the completed and the failed
            // download are removed.
            Assert.Equal(new[] { "/tmp/b.mpp" }, FileTransferWatcher.FileTransfers.Select(t => t.LocalPath));

            // Disposed on its own thread, and Instance is reset so a later Creator call builds a
            // new form.
            FileTransferStatusForm.Instance.Invoke(new MethodInvoker(FileTransferStatusForm.Instance.Dispose));
            FileTransferStatusForm.Instance = null;
        }

        [Fact]
        public void StoredTransfersComeBackWithoutUnfinishedOnes()
        {
            string file = Path.GetTempFileName();
            lock (FileTransferWatcher.FileTransfersLock) FileTransferWatcher.FileTransfers.Clear();
            // A finished transfer, marked FAILED, next to a publish that never progressed.
            FileTransfer done = new FileTransfer(new Resource("a"), "/tmp/a.mpp", 3, FileTransfer.FileTransferMode.DOWNLOAD);
            done.TransferStatus = FileTransfer.FileTransferStatus.FAILED;
            FileTransferWatcher.AddFileTransfer(done);
            FileTransferWatcher.AddFileTransfer(new FileTransfer(new Resource("b"), "/tmp/b.mpp", -1, FileTransfer.FileTransferMode.PUBLISH));

            // Round trip through a temp file; Single passes only if exactly one transfer is in the
            // list afterwards, so the unfinished publish is not restored.
            FileTransferWatcher.Store(new FileStream(file, FileMode.Create));
            FileTransferWatcher.Restore(new FileStream(file, FileMode.Open));
            File.Delete(file);

            FileTransfer restored = FileTransferWatcher.FileTransfers.Single();
            Assert.True(restored.Resource.IsEqual(new Resource("a")));
            Assert.Equal(FileTransfer.FileTransferStatus.FAILED, restored.TransferStatus);
        }
    }
}
