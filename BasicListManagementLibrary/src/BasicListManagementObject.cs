using System;
using System.Collections;
using System.Threading;

namespace BasicListManagementLibrary
{
    /// <summary>
    /// An object kept in a list that the user manages in a BasicListManagementDialog (filters, groups,
    /// alarms, accounts). Each has a UniqueID that is stored with it, so views can refer to it.
    /// </summary>
    [Serializable]
    public abstract class BasicListManagementObject
    {
        private static int lastUniqueID = Environment.TickCount & 0x3fffffff;

        public int UniqueID = Interlocked.Increment(ref lastUniqueID);

        /// <summary>False for objects the user may not edit (e.g. a default filter).</summary>
        public bool isEditable = true;

        /// <summary>True for objects the user may not delete.</summary>
        public bool isReadOnly;

        /// <summary>A copy of this object with a new UniqueID.</summary>
        public abstract BasicListManagementObject Copy();

        /// <summary>Lets the user edit the object; true when it was changed.</summary>
        public abstract bool Edit();

        public virtual void Store(ArrayList AL)
        {
            AL.Add(UniqueID);
        }

        /// <summary>Reads what Store wrote from index on; returns the index just past it.</summary>
        public virtual int Restore(ArrayList AL, int index)
        {
            UniqueID = (int)AL[index];
            // Objects made after a restore must not take a restored object's ID.
            int last;
            while ((last = lastUniqueID) < UniqueID && Interlocked.CompareExchange(ref lastUniqueID, UniqueID, last) != last) { }
            return index + 1;
        }
    }
}
