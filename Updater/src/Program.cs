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
        bool replaced = false;
        for (int i = 0; i < 3; i++) // Retry 3 times
        {
            try
            {
                // Replaced in one step, so the old executable stays when the new one can't be moved.
                System.IO.File.Replace(tempExePath, oldExePath, null);
                replaced = true;
                break;
            }
            catch (System.IO.IOException)
            {
                System.Threading.Thread.Sleep(2000); // Wait for 2 seconds before retrying
            }
        }
        if (!replaced)
        {
            Console.WriteLine("Update failed: " + oldExePath + " could not be replaced with " + tempExePath);
        }
        // When all three attempts failed, this starts the old executable again.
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
