/*
 * Settings saved as JSON; the flags hold 0 or 1, and SpeedLimit 0 means no limit.
 */
namespace Launcher
{
    public class SettingParams
    {

        public ushort SelfStart;
        public ushort QuitPop = 0;
        public ushort SpeedLimit;
        public ushort GameStartQuit = 1;
        public ushort CloseFlag = 1;
    }
}
