/*
 * Declares id makers: Generate combines any number of values into a Guid, and each GenerateLongId
 * combines several numbers into one long.
 */
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    /// <summary>
    /// Makes deterministic ids from values.
    /// </summary>
    public interface IIdGenerator
    {
        Guid Generate(params object[] values);

        long GenerateLongId(uint firstId, uint secondId);

        long GenerateLongId(uint firstId, uint secondId, uint thirdId, long fourthId);
    }
}
