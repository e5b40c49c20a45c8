using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The logged sessions of one field and task, read lazily from their source.
    /// </summary>
    public interface IDocumentation : IDisposable
    {
        Guid Id { get; set; }

        Field Field { get; set; }

        Task Task { get; set; }

        DisplayInformation DisplayInformation { get; set; }

        IEnumerable<SessionContext> GetSessions();
    }
}
