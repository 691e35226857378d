using System;

namespace DashBoard
{
    /// <summary>
    /// A change that cannot be written into the plan, for the task or resource with the given
    /// unique ID (-1 when none applies).
    /// </summary>
    public class ProjectWriteException : Exception
    {
        public readonly int UniqueID;

        public ProjectWriteException(string message, int uniqueID)
            : base(message)
        {
            UniqueID = uniqueID;
        }
    }
}
