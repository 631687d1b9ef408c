/*
 * An assembly-wide fixture copies stubs/server to a per-process temp folder and serves it over
 * HTTP with python3 for the whole run, then removes it and every scratch folder at the end. Static
 * helpers give the program folder, the repository root, control lookup by name and fresh scratch
 * folders. Tests run one at a time because they share the served files, the program folder and its
 * settings files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Launcher.Tests;
using Xunit;

[assembly: AssemblyFixture(typeof(StubServer))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    /// <summary>
    /// Serves a copy of stubs/server on the port that Resources.UrlLocation names, so that a test
    /// may change what is served without touching the repository.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        /// <summary>
        /// The process id keeps two concurrent test runs from sharing one served folder.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "launcher-tests-server-" + Process.GetCurrentProcess().Id);
        private readonly Process _server;

        public StubServer()
        {
            Utility.CopyFolder(Path.Combine(TestEnv.RepoRoot, "stubs", "server"), Folder);
            var uri = new Uri(Launcher.Properties.Resources.UrlLocation);
            _server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + uri.Port + " --bind 127.0.0.1 --directory " + Folder) { UseShellExecute = false, RedirectStandardError = true });
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginErrorReadLine();
            // Tries a TCP connect every 100 ms; the filter lets the SocketException escape once
            // 100 retries have passed or the server has exited, which fails the fixture.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", uri.Port)) break;
                }
                catch (SocketException) when (i < 100 && !_server.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            _server.Kill();
            // WorkFolder holds every TempFolder made during the run, so both deletes leave nothing
            // behind.
            Utility.DirectoryDelete(Folder);
            Utility.DirectoryDelete(TestEnv.WorkFolder);
        }
    }

    static class TestEnv
    {
        public static readonly string ProgramFolder = Application.StartupPath + "/";

        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(ProgramFolder);
                // Walks up from the build output until it reaches a folder that holds
                // stubs/server.
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "server")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static readonly string WorkFolder = StubServer.Folder + "-work";

        public static string TempFolder()
        {
            // A new GUID-named folder on each call, so tests never share scratch files.
            string dir = Path.Combine(WorkFolder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
