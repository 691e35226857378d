using System;
using System.Collections;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// Groups tasks by outline number: a header such as 2.2 holds itself and its direct children,
    /// such as 2.2.3.
    /// </summary>
    public class GroupIntervalOutlineNumber : GroupInterval
    {
        private enum StoreEnumerations
        {
            ENDLIST = (int)1000
        }

        public override bool IntervalEnabled
        {
            get
            {
                return false;
            }
        }

        public override bool IntervalSupported
        {
            get
            {
                return false;
            }
        }

        public GroupIntervalOutlineNumber()
        {
        }

        public GroupIntervalOutlineNumber(GroupIntervalOutlineNumber copy)
            : base(copy)
        {
        }

        static char[] outlineNumberSeperator = new char[] { '.' };

        //start is the header.  For example: 2.2
        //value is the full outline outlineNumber.  2.2.3
        public override bool InInterval(IComparable start, IComparable value)
        {

            if (value == null)
                value = String.Empty;

            string valueString = value.ToString();
            string startString = start.ToString();

            // Cheap text test first; the per-segment comparison below still rejects prefixes that
            // cut into a segment.
            if (!valueString.StartsWith(startString))
            {
                return false;
            }

            string[] startValue = startString.Split(outlineNumberSeperator, StringSplitOptions.RemoveEmptyEntries);
            string[] thisValue = valueString.Split(outlineNumberSeperator, StringSplitOptions.RemoveEmptyEntries);

            //if the valueStrings are the same length, they are the same group,
            //because they have already been checked for lengths longer than the first.
            if (startValue.Length != thisValue.Length && startValue.Length + 1 != thisValue.Length)
                return false;

            // A segment that is not an integer makes int.Parse throw. That value is logged and
            // left out of the group instead of failing the whole grouping.
            try
            {
                for (int i = 0; i < startValue.Length; i += 1)
                {
                    // Compare each int value separately, then true if equal, false if not equal
                    int valueA = int.Parse(startValue[i]);
                    int valueB = int.Parse(thisValue[i]);
                    if (valueA != valueB)
                    {
                        return false;
                    }
                }
                return true; // all values are SAME and therefore in the interval!
            }
            catch (Exception exc)
            {
                Logging.Log(exc); // just one bad # crashed whole group!
                return false;
            }
        }

        /// <summary>
        /// Null or empty values are grouped under NoValueString.
        /// </summary>
        public override string GetIntervalDescriptor(IComparable value)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                return NoValueString;
            return value.ToString();
        }

        //Retuns the substring before the last outlineNumberSeperator in value, unless there is not outlineNumberSeperator, in which case the
        //entire string is returned.
        public override IComparable GetIntervalStart(IComparable value)
        {
            // 2.2.3 gives 2.2, 3 gives 3, and null gives an empty string.
            if (value == null)
                value = string.Empty;

            string val = value.ToString();
            int loc = val.LastIndexOf(outlineNumberSeperator[0]);
            if (loc == -1)
            {
                return val;
            }

            return val.Substring(0, loc);
        }

        public override void Store(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            base.Store(AL);
            AL.Add((int)StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Discards every item up to the terminator. Each item must be a boxed int, or the cast
        /// throws.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int ix = index;
            if (AL[ix++].ToString() != GetType().ToString())
            {
                return index;
            }
            ix = base.Restore(AL, ix);

            int Value;
            do
            {
                Value = (int)AL[ix++];
            } while (Value != (int)StoreEnumerations.ENDLIST);
            return ix;
        }
    }
}
