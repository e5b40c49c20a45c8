namespace BraviTor
{
    using System;

    /// <summary>
    /// Thrown when the host's progress callback answers false (the user canceled); ReadFiles
    /// catches it and reports failure without a message.
    /// </summary>
    class CanceledException : Exception
    {
        public CanceledException()
        {
        }
    }
}
