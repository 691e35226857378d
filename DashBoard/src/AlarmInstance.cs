using System.Collections.Generic;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// One use of an alarm (in one viewer). While new data is read, the items that meet the
    /// alarm are gathered with AddAlarmData; TriggerAlarm then hands them to the listeners at
    /// once.
    /// </summary>
    public class AlarmInstance<T>
    {
        /// <summary>
        /// An item that met the alarm: its earlier and new version and the properties to show.
        /// </summary>
        public class Data
        {
            public T oldValue;
            public T newValue;
            public List<PropertyInfo> changedProperties;
        }

        public delegate void AlarmTriggeredDeleg(object sender, List<Data> alarmData);

        public event AlarmTriggeredDeleg AlarmTriggered;

        private List<Data> alarmData = new List<Data>();
        private object alarmDataLock = new object();

        public void AddAlarmData(Data data)
        {
            lock (alarmDataLock)
            {
                alarmData.Add(data);
            }
        }

        /// <summary>
        /// Raises AlarmTriggered with the items gathered since the last call and starts a new
        /// gathering. Returns false, raising nothing, when no item met the alarm.
        /// </summary>
        public bool TriggerAlarm()
        {
            List<Data> data;
            lock (alarmDataLock)
            {
                if (alarmData.Count == 0)
                {
                    return false;
                }
                data = alarmData;
                alarmData = new List<Data>();
            }
            if (AlarmTriggered != null)
            {
                AlarmTriggered(this, data);
            }
            return true;
        }
    }
}
