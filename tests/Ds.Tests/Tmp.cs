using System;
using System.IO;
using Xunit;

// Session, Project and the readers keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ds.Tests
{
    /// <summary>
    /// A fresh folder under the system temp folder, deleted afterwards.
    /// </summary>
    internal sealed class TmpDir : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dstests_" + Guid.NewGuid().ToString("N"));
        public TmpDir() { Directory.CreateDirectory(Path); }
        public string File(string name) => System.IO.Path.Combine(Path, name);
        public void Dispose() { try { Directory.Delete(Path, true); } catch { } }
    }
}
