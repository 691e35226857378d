using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// The work of one assignment (or task) over one period: TotalWork spread from Start to Finish
    /// at Units percent. Suggestions for a period carry only TotalWork, since the period is in the
    /// property name.
    /// </summary>
    [Serializable]
    public class DMPTimephasedAssignment : IServerPackUnpack
    {
        [NonSerialized]
        private DataManagerProject dmp;

        public DMPDateTime Start;
        public DMPDateTime Finish;
        private DMPDuration totalWork;
        public DMPDuration WorkPerDay;
        public double Units = 100;
        [NonSerialized]
        public DMPAssignment Assignment;
        private bool material = false;

        public DMPTimephasedAssignment()
            : this(null)
        { }

        public DMPTimephasedAssignment(DataManagerProject DMP)
        {
            dmp = DMP;
            Start = new DMPDateTime(DateTime.MinValue, DMP);
            Finish = new DMPDateTime(DateTime.MinValue, DMP);
            totalWork = DMPDuration.WorkFromTotalMinutes(DMP, 0);
            WorkPerDay = DMPDuration.WorkFromTotalMinutes(DMP, 0);
        }

        public DMPDuration TotalWork
        {
            get { return totalWork; }
            set
            {
                totalWork = value;
                if (totalWork != null && material)
                    totalWork.Material = true;
            }
        }

        public bool Material
        {
            get { return material; }
            set
            {
                material = value;
                if (totalWork != null)
                    totalWork.Material = value;
            }
        }

        /// <summary>
        /// True when the moment falls inside the period, its start included and its finish not.
        /// </summary>
        public bool IsDuringTPAssignment(DateTime time)
        {
            return Start.Date <= time && time < Finish.Date;
        }

        /// <summary>
        /// True when the period overlaps the range from start to finish.
        /// </summary>
        public bool IsDuringTPAssignment(DateTime start, DateTime finish)
        {
            return Start.Date < finish && Finish.Date > start;
        }

        public override string ToString()
        {
            return totalWork == null ? string.Empty : totalWork.ToString();
        }

        public string PackString()
        {
            return totalWork == null ? string.Empty : totalWork.PackString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            if (OptionalSource is DataManagerProject)
                dmp = (DataManagerProject)OptionalSource;
            DMPDuration work = DMPDuration.WorkFromTotalMinutes(dmp, 0);
            work.UnpackString(source, dmp);
            TotalWork = work;
        }
    }

    [Serializable]
    public class DMPTimephasedAssignmentSeparatorList : SeparatorList<DMPTimephasedAssignment>
    {
        public DMPTimephasedAssignmentSeparatorList()
            : base()
        { }

        public DMPTimephasedAssignmentSeparatorList(IEnumerable<DMPTimephasedAssignment> orig)
            : base(orig)
        { }
    }
}
