using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Launcher.Tests
{
    public class LauncherTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void Start_OpensWindowFetchesVersionFileAndWritesLog()
        {
            File.Delete(TestEnv.ProgramFolder + "version.json");
            Utility.DirectoryDelete(TestEnv.ProgramFolder + "Logs");
            using (Process launcher = Process.Start(TestEnv.ProgramFolder + "Launcher.exe"))
            {
                try
                {
                    Assert.True(WaitFor(() => File.Exists(TestEnv.ProgramFolder + "version.json")));
                    Assert.True(WaitFor(() => Directory.Exists(TestEnv.ProgramFolder + "Logs") && Directory.GetFiles(TestEnv.ProgramFolder + "Logs", "*_Launcher.log").Length == 1));
                    Assert.False(launcher.HasExited);
                }
                finally
                {
                    launcher.Kill();
                }
            }
        }
    }
}
