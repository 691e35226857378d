using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using LiveProjectRemoteClientLibrary;
using LiveProjectRemoteServerLibrary;
using Xunit;

namespace Tests.Remoting
{
    /// <summary>
    /// Publishes LiveProjectRemoteObj the way DashBoard's LiveProjectRemoteServer does: the shipped
    /// remoting configuration opens the channel, then the shared instance is marshalled.
    /// </summary>
    public class RemoteServerFixture : IDisposable
    {
        public const string Url = "ipc://LiveProjectRemoteServer/LiveProjectRemoteObj";

        public RemoteServerFixture()
        {
            RemotingConfiguration.Configure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectRemoteServerLibrary.dll.config"), false);
            RemotingServices.Marshal(LiveProjectRemoteObj.Instance, "LiveProjectRemoteObj");
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(LiveProjectRemoteObj.Instance);
            ChannelServices.UnregisterChannel(ChannelServices.GetChannel("LiveProjectRemoteServer"));
        }
    }

    public class RemotingTests : IClassFixture<RemoteServerFixture>
    {
        private static ILiveProjectRemoteClient Connect()
        {
            return (ILiveProjectRemoteClient)Activator.GetObject(typeof(ILiveProjectRemoteClient), RemoteServerFixture.Url);
        }

        [Fact]
        public void ClientRequestRaisesServerEventWithArgsRoundTripped()
        {
            GetTasksRequestArgs received = null;
            LiveProjectRemoteObj.GetTasksEventHandler handler = delegate(object sender, GetTasksRequestArgs a)
            {
                received = a;
                a.Result = true;
                a.Tasks = new List<Task> { new Task { Name = "Design", Duration = TimeSpan.FromHours(16) } };
            };
            LiveProjectRemoteObj.Instance.GetTasksEvent += handler;
            try
            {
                GetTasksRequestArgs args = new GetTasksRequestArgs { FileName = "plan.xml" };
                Connect().GetTasks(ref args);

                Assert.Equal("plan.xml", received.FileName);
                Assert.NotSame(received, args);
                Assert.True(args.Result);
                Assert.Equal("Design", args.Tasks[0].Name);
                Assert.Equal(TimeSpan.FromHours(16), args.Tasks[0].Duration);
            }
            finally
            {
                LiveProjectRemoteObj.Instance.GetTasksEvent -= handler;
            }
        }

        [Fact]
        public void RequestWithNoHandlerComesBackFailed()
        {
            PrintProjectRequestArgs args = new PrintProjectRequestArgs { FileName = "plan.xml", Result = true };
            Connect().PrintProject(ref args);

            Assert.False(args.Result);
            Assert.Contains("PrintProject", args.Error);
        }
    }
}
