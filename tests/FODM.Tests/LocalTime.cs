using System;
using System.Runtime.CompilerServices;

namespace FODM.Tests
{
    /// <summary>
    /// The driver converts local times; the tests run in UTC whatever the machine's zone.
    /// </summary>
    internal static class LocalTime
    {
        [ModuleInitializer]
        internal static void UseUtc()
        {
            Environment.SetEnvironmentVariable("TZ", "UTC");
            TimeZoneInfo.ClearCachedData();
        }
    }
}
