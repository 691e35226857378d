using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using ObraRo;
using Xunit;

namespace Tests.Libraries
{
    public class SingletonAppServicesTests
    {
        /// <summary>
        /// The instance check names its mutex and channel after the entry assembly, so each
        /// "start" runs a tiny program (Main returns RegisterInstance(true, args)) as the entry
        /// assembly of its own application domain.
        /// </summary>
        static string WriteStartingProgram(string dir)
        {
            // Named per test run: runs side by side on one machine would otherwise share a channel.
            AssemblyName name = new AssemblyName("LiveProjectStart" + System.Diagnostics.Process.GetCurrentProcess().Id);
            AssemblyBuilder program = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            TypeBuilder type = program.DefineDynamicModule("LiveProjectStart.exe", "LiveProjectStart.exe").DefineType("Program", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldc_I4_1);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(SingletonAppServices).GetMethod("RegisterInstance", new[] { typeof(bool), typeof(string[]) }));
            il.Emit(OpCodes.Ret);
            type.CreateType();
            program.SetEntryPoint(main);
            program.Save("LiveProjectStart.exe");
            return Path.Combine(dir, "LiveProjectStart.exe");
        }

        static void KeepReceivedArguments()
        {
            SingletonAppServices.ReceiveCommandLineArgsEvent += delegate(string[] args) { AppDomain.CurrentDomain.SetData("args", args); };
        }

        [Fact]
        public void SecondStartHandsItsArgumentsToTheFirst()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string program = WriteStartingProgram(dir);
            AppDomain first = AppDomain.CreateDomain("first", null, AppDomain.CurrentDomain.SetupInformation);
            AppDomain second = AppDomain.CreateDomain("second", null, AppDomain.CurrentDomain.SetupInformation);

            first.DoCallBack(KeepReceivedArguments);
            Assert.Equal(1, first.ExecuteAssembly(program, new string[0]));

            // Started from another thread, so the first start's mutex is not its own.
            int secondRuns = -1;
            Thread start = new Thread(() => secondRuns = second.ExecuteAssembly(program, new[] { "plan.mpp" }));
            start.Start();
            Assert.True(start.Join(30000));

            Assert.Equal(0, secondRuns);
            Assert.Equal(new[] { "plan.mpp" }, (string[])first.GetData("args"));
            Directory.Delete(dir, true);
        }
    }
}
