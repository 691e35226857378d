/*
 * Serializes and restores the base interval plus its group-on setting as a tagged sequence in an
 * ArrayList: the type name, the base fields, a GROUPON tag with its value, then ENDLIST.
 */
using System.Collections;

namespace DashBoard
{
	public class GroupIntervalNumber : GroupInterval
	{
		private	enum StoreEnumerations
		{
			GROUPON = (int)0,
			ENDLIST = (int)1000
		}

		public GroupIntervalNumber()
		{
		}

		public GroupIntervalNumber(GroupIntervalNumber copy):base(copy)
		{
		}

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);

			AL.Add((int)StoreEnumerations.GROUPON);
			AL.Add(groupOn);

			AL.Add((int)StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int ix = index;
			if(AL[ix++].ToString() != GetType().ToString())
			{
				// On a type-name mismatch nothing is consumed, and returning the original index
				// signals that.
				return index;
			}

			ix = base.Restore(AL, ix);

			bool done = false;
			while(!done)
			{
				int Value;
				Value = (int)AL[ix++];
				switch(Value)
				{
					case (int)StoreEnumerations.GROUPON:
						groupOn = (GroupInterval.GroupOnType)AL[ix++];
						break;
					case (int)StoreEnumerations.ENDLIST:
						done = true;
						break;
				}
			}
			return ix;
		}
	}
}
