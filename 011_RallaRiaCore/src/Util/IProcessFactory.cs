/*
 * Starts processes from a ProcessStartInfo and returns each one behind the IProcess abstraction.
 */
using System.Diagnostics;

namespace RallaRia.Core.Util
{
    public interface IProcessFactory
    {
        IProcess Start(ProcessStartInfo info);
    }
}
