/*
 * Removes from the static SystemEvents.UserPreferenceChanged event each handler whose delegate
 * target is the given object, by reading the framework's private handler table through reflection.
 * If any private field is missing or holds null, it returns without changing anything. Matching
 * handlers are gathered under the table's lock and removed only after the loop, so the collection
 * is not changed while it is being enumerated. Any exception is logged rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Windows Forms hooks tool strips into SystemEvents.UserPreferenceChanged, a static event, so
    /// a disposed strip stays referenced from there. UnhookObject removes the handlers whose target
    /// is the given object. Where the framework keeps no handler list (as under Mono) there is
    /// nothing to remove.
    /// </summary>
    internal static class UnhookSystemEventUserPreferenceChangedEvent
    {
        public static void UnhookObject(object target)
        {
            if (target == null)
                return;
            try
            {
                FieldInfo handlersField = typeof(SystemEvents).GetField("_handlers", BindingFlags.NonPublic | BindingFlags.Static);
                FieldInfo keyField = typeof(SystemEvents).GetField("OnUserPreferenceChangedEvent", BindingFlags.NonPublic | BindingFlags.Static);
                if (handlersField == null || keyField == null)
                    return;
                IDictionary handlers = handlersField.GetValue(null) as IDictionary;
                object key = keyField.GetValue(null);
                if (handlers == null || key == null)
                    return;

                List<UserPreferenceChangedEventHandler> hooked = new List<UserPreferenceChangedEventHandler>();
                lock (handlers)
                {
                    // The table holds one collection of subscriptions per event key; a key with no
                    // entry means nothing is subscribed.
                    IEnumerable infos = handlers.Contains(key) ? handlers[key] as IEnumerable : null;
                    if (infos == null)
                        return;
                    foreach (object info in infos)
                    {
                        FieldInfo delegateField = info.GetType().GetField("_delegate", BindingFlags.NonPublic | BindingFlags.Instance);
                        // An entry that has no _delegate field, or holds another delegate type, is
                        // skipped.
                        UserPreferenceChangedEventHandler handler = delegateField == null ? null : delegateField.GetValue(info) as UserPreferenceChangedEventHandler;
                        // This is a reference comparison, so only handlers bound to this exact
                        // instance match. Static handlers have a null Target and never match.
                        if (handler != null && handler.Target == target)
                            hooked.Add(handler);
                    }
                }
                foreach (UserPreferenceChangedEventHandler handler in hooked)
                {
                    SystemEvents.UserPreferenceChanged -= handler;
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }
    }
}
