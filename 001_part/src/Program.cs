using System;

internal class Program
{
    /// <summary>
    /// Expects exactly two arguments: the executable to replace and the downloaded file that takes
    /// its place; that executable is started again at the end.
    /// </summary>
    private static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("Usage: Updater.exe [path to old exe] [path to new exe]");
            return;
        }
        string oldExePath = args[0];
        string tempExePath = args[1];
        // Wait for the main process to exit
        while (IsProcessOpen(System.IO.Path.GetFileNameWithoutExtension(oldExePath)))
        {
            System.Threading.Thread.Sleep(1000); // Wait for 1 second
        }
        // Try to replace the old executable with the new one
        for (int i = 0; i < 3; i++) // Retry 3 times
        {
            try
            {
                System.IO.File.Delete(oldExePath);
                System.IO.File.Move(tempExePath, oldExePath);
                break;
            }
            catch (System.IO.IOException)
            {
                System.Threading.Thread.Sleep(2000); // Wait for 2 seconds before retrying
            }
        }
        // Runs even when all three attempts failed.
        System.Diagnostics.Process.Start(oldExePath); // Restart the main process
    }
    private static bool IsProcessOpen(string name)
    {
        foreach (System.Diagnostics.Process clsProcess in System.Diagnostics.Process.GetProcesses())
        {
            if (clsProcess.ProcessName.Equals(name))
            {
                return true;
            }
        }
        return false;
    }
}
