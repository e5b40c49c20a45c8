// Stand-in for the display maker's SDK diagnostics log (DebugLog): writes to the trace listeners.
using System.Diagnostics;

namespace AgLeader.VersaComponent
{
    public static class DebugLog
    {
        public static void Log(string format, params object[] args)
        {
            Trace.WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
