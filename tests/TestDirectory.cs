using System;
using System.IO;
using System.Linq;
using Xunit;

// The program reads its folders relative to the working directory, which is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WTutor1D.Tests
{
    /// <summary>
    /// Runs a test in a new temporary working directory.
    /// </summary>
    public abstract class TestDirectory : IDisposable
    {
        private readonly string _previous = Directory.GetCurrentDirectory();

        protected TestDirectory()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("wtutor").FullName);
        }

        public void Dispose()
        {
            var dir = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(dir, true);
        }

        protected static void Write(string path, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, content);
        }

        protected static void WriteSignal(string path, params double[] signal)
        {
            Write(path, string.Concat(signal.Select(d => d + Environment.NewLine)));
        }

        // Copies a folder that the program ships into the working directory, or into the target folder.
        protected static void CopyShipped(string folder, string target = null)
        {
            target = target ?? folder;
            Directory.CreateDirectory(target);
            foreach (var path in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Shipped", folder)))
            {
                File.Copy(path, Path.Combine(target, Path.GetFileName(path)));
            }
        }
    }
}
