/*
 * Runs the program as a separate mono process and drives it with the example client executable,
 * checking what the client prints and the print file it leaves beside the plan. Each test instance
 * gets its own temporary folder, and the constructor writes a small plan XML into it. StartProgram
 * sets or clears the RemoteServer registry value before launching, so the state of the key at
 * start decides whether the program listens. RunExample then runs the client against a plan path
 * and returns its exit code and standard output. Dispose kills the program, deletes the key and
 * removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests.Remoting
{
    /// <summary>
    /// Starts the program itself, with and without the registry's RemoteServer value, and lets
    /// the example client make its requests.
    /// </summary>
    public class RemoteExampleTests : IDisposable
    {
        /// <summary>
        /// Registry path under the local machine hive; StartProgram rewrites it and Dispose deletes
        /// it.
        /// </summary>
        private const string Key = @"SOFTWARE\MelnoTia\LiveProject";
        /// <summary>
        /// A fresh GUID for each test instance, so repeated or parallel runs never share a plan or
        /// its print file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "remote-tests-" + Guid.NewGuid());
        private readonly string plan;
        /// <summary>
        /// Set by StartProgram and null until then, which is why Dispose checks it before killing.
        /// </summary>
        private Process program;

        public RemoteExampleTests()
        {
            Directory.CreateDirectory(folder);
            plan = Path.Combine(folder, "plan.xml");
            // A two-task plan: Design is half done, and Build has Design as its predecessor. One
            // resource is assigned to Design. The expected "after [1]" and "before [2]" lists in
            // the first test follow from that single link.
            File.WriteAllText(plan, @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project""><Title>Remote</Title>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Remote</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Design</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><PercentComplete>50</PercentComplete></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Build</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><PredecessorLink><PredecessorUID>1</PredecessorUID><Type>1</Type></PredecessorLink></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>1</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work></Assignment></Assignments>
</Project>");
        }

        public void Dispose()
        {
            // Only a program that was started and is still running is killed.
            if (program != null && !program.HasExited)
                program.Kill();
            // The false argument keeps deletion quiet when the key is absent, as it is after a run
            // without the registry value.
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            // The recursive delete also removes the print file the client writes next to the plan.
            Directory.Delete(folder, true);
        }

        private void StartProgram(bool remoteServer)
        {
            // Clearing first stops a value left by an earlier test from reaching a run that asks
            // for no remote server.
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            if (remoteServer)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                    key.SetValue("RemoteServer", "True");
            // The Process handle is kept so Dispose can kill the program and the second test can
            // check that it is still running.
            program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProject.exe") + "\"") { UseShellExecute = false });
        }

        private int RunExample(out string output, string file = null)
        {
            // Paths are quoted so folders with spaces survive. A given file replaces the default
            // plan, as the missing-file check needs.
            using (Process example = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectRemoteClientExample.exe") + "\" \"" + (file ?? plan) + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Standard error is drained asynchronously with an empty handler. Otherwise a full
                // stderr pipe could block the client while ReadToEnd waits on stdout.
                example.ErrorDataReceived += delegate { };
                example.BeginErrorReadLine();
                // ReadToEnd returns only once the client closes stdout, so the WaitForExit after
                // it only collects the exit code.
                output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                return example.ExitCode;
            }
        }

        [Fact]
        public void TheExampleOpensReadsAndPrintsAPlanInTheStartedProgram()
        {
            StartProgram(true);
            string output = "";
            // The program needs time before it listens. The client is retried every 2 seconds for
            // up to 90 seconds until it exits with 0, and output holds the last attempt's text
            // either way.
            DateTime end = DateTime.Now.AddSeconds(90);
            while (RunExample(out output) != 0 && DateTime.Now < end)
                Thread.Sleep(2000);

            Assert.Contains("Project: Remote,", output);
            Assert.Contains("Task 1: Design, 03/04/2024 - 03/05/2024, 50%, after [], before [2]", output);
            Assert.Contains("Task 2: Build, 03/06/2024 - 03/06/2024, 0%, after [1], before []", output);
            Assert.Contains("Resource 1: Ann,", output);
            // The client also writes a print file named after the plan with .print.xml appended;
            // it holds positioned text elements that include the task names.
            Assert.Contains("<Text X=\"", File.ReadAllText(plan + ".print.xml"));
            Assert.Contains(">Design<", File.ReadAllText(plan + ".print.xml"));

            // A missing file is refused at OpenProject, before any other request.
            string missing = Path.Combine(folder, "missing.xml");
            Assert.NotEqual(0, RunExample(out output, missing));
            Assert.Contains("OpenProject: failed: Project '" + missing + "' could not be opened.", output);
            Assert.DoesNotContain("GetProject", output);
        }

        [Fact]
        public void WithoutTheRegistryValueNothingListens()
        {
            StartProgram(false);
            // Twenty seconds covers the start-up time the first test allows between retries, so a
            // later failure is not just a slow start.
            Thread.Sleep(20000);
            string output;

            // The client fails before its first request, so OpenProject never appears in its
            // output.
            Assert.NotEqual(0, RunExample(out output));
            Assert.DoesNotContain("OpenProject", output);
            // Without the value the program still runs; it just does not accept the client.
            Assert.False(program.HasExited);
        }
    }
}
