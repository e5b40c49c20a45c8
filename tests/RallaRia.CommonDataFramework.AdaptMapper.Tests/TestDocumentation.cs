using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    /// <summary>
    /// The documentation that the host program hands to the exporter.
    /// </summary>
    internal class TestDocumentation : IDocumentation
    {
        public Guid Id { get; set; }

        public Field Field { get; set; }

        public Task Task { get; set; }

        public DisplayInformation DisplayInformation { get; set; }

        public List<SessionContext> Sessions { get; set; }

        public bool Disposed { get; private set; }

        public IEnumerable<SessionContext> GetSessions()
        {
            return Sessions;
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
