/*
 * List of SampleBuilders tied to a stream. Dispose first hands the stream and the collected
 * builders to the supplied action, then disposes the stream, so the action runs before the stream
 * is released.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class SampleListBuilder : List<SampleBuilder>, IDisposable
    {
        private readonly System.IO.Stream stream;
        private readonly Action<System.IO.Stream, IList<SampleBuilder>> disposeAction;

        public SampleListBuilder(
            System.IO.Stream stream, 
            Action<System.IO.Stream, IList<SampleBuilder>> disposeAction)
        {
            this.stream = stream;
            this.disposeAction = disposeAction;
        }

        public void Dispose()
        {
            disposeAction(stream, this);
            stream.Dispose();
        }
    }
}
