using System;
using System.IO;

// The reader and the writer keep the open repository in static state, as the host runs one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimeto.Ag.FarmModel.TaskData.Tests
{
    /// <summary>A fresh folder under the temp path, deleted on dispose.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "taskdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
