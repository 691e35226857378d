using System;

namespace DashBoard
{
    /// <summary>
    /// One piece of a split task: a working stretch, or the gap (IsWorking false) between two.
    /// </summary>
    [Serializable]
    public class DMPTaskSplit
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public bool IsWorking;

        public DMPTaskSplit()
        { }

        public DMPTaskSplit(DateTime startTime, DateTime finishTime, bool isWorking)
        {
            StartTime = startTime;
            FinishTime = finishTime;
            IsWorking = isWorking;
        }
    }
}
