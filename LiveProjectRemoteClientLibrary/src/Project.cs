using System;

namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// The summary of a plan as handed to another program: its properties, dates and totals.
	/// </summary>
	[Serializable]
	public class Project
	{
		public string Title, FilePath, Manager, Company, Author, Subject, CurrencySymbol;
		public DateTime StartDate, FinishDate, ActualStartDate, ActualFinishDate, BaselineStartDate, BaselineFinishDate,
			CurrentDate;
		public TimeSpan Duration, Work, ActualWork, RemainingWork;
		public double Cost, ActualCost, BaselineCost, RemainingCost, PercentComplete;
	}
}
