using System;

namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// One resource on one task, named by both unique IDs.
	/// </summary>
	[Serializable]
	public class Assignment
	{
		public string ResourceName;
		public int TaskUniqueID;
		public int ResourceUniqueID;
		public double Units;
		public Enum ResourceType;
		public string MaterialLabel;
	}

	/// <summary>
	/// A link to another task: its IDs, the kind of link and the lag.
	/// </summary>
	[Serializable]
	public class Relation
	{
		public int TaskID;
		public int UniqueTaskID;
		public Enum TypeOfRelation;
		public TimeSpan LagTime;
		public string SubprojectPath;
	}

	/// <summary>
	/// A cost rate: Amount per Unit of (elapsed or working) time.
	/// </summary>
	[Serializable]
	public class Rate
	{
		public double Amount;
		public Enum Unit;
		public bool Elapsed;
	}
}
