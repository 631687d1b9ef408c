/*
 * Runs the main window on a single-threaded apartment thread, starting the log timer before it and
 * stopping the timer afterwards.
 */
using System;
using System.Windows.Forms;

namespace Launcher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            LauncherLog.InitLogTimer();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new main());
            // Runs once Application.Run returns, after the main window closes or Application.Exit
            // is called.
            LauncherLog.StopLogTimer();
        }
    }
}
