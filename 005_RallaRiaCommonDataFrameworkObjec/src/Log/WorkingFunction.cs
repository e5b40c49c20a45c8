/*
 * Gathers what one frame did in a session: its operation type, working data and elements, ranks
 * and working states.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// What one frame did in a session: its operation, elements, data and ranks.
    /// </summary>
    public class WorkingFunction
    {
        public long Id { get; set; }

        public Frame Frame { get; set; }

        public OperationType WorkingFunctionType { get; set; }

        /// <summary>
        /// The only property given a value on creation, so StreamView is never null on a new
        /// instance, but its SpatialRows list stays null until assigned.
        /// </summary>
        public StreamView StreamView { get; set; } = new StreamView();

        public IEnumerable<WorkingData> WorkingData { get; set; }

        public IEnumerable<WorkingElement> WorkingElements { get; set; }

        public IEnumerable<Rank> Ranks { get; set; }

        public List<ConsolidatedWorkingState> ConsolidatedWorkingStates { get; set; }

        public List<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; }
    }
}
