// Stand-in for the display maker's SDK exception (CanceledException) thrown when a read is
// cancelled.
using System;

namespace AgLeader.VersaComponent
{
    public class CanceledException : Exception
    {
        public CanceledException() : base("The operation was canceled.")
        {
        }
    }
}
