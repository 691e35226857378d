/*
 * Helpers for the UI tests: Field reads a named instance field of any visibility by reflection,
 * and WaitFor pumps the message queue until a condition holds or time runs out, then asserts it.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the UI tests share: reaching a form's controls and waiting with the message loop running.
    /// </summary>
    public static class TestSupport
    {
        public static T Field<T>(object owner, string name)
        {
            // Climbs through the base types because GetField never returns private fields declared
            // on a base class; the declaration nearest the runtime type wins.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }
    }
}
