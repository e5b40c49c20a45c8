// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.CommonTypes
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using System.Threading;

    /// <summary>
    /// Hands out compound identifiers whose reference ids never repeat within the process.
    /// </summary>
    public class CompoundIdentifierFactory
    {
        private int _lastReferenceId;

        public static CompoundIdentifierFactory Instance { get; } = new CompoundIdentifierFactory();

        public CompoundIdentifier Create()
        {
            return new CompoundIdentifier(Interlocked.Increment(ref _lastReferenceId));
        }
    }
}
