// Stand-in for the Tnk Ad SDK's Unity plugin (TnkAd.Plugin): reports nothing to any ad network.
namespace TnkAd
{
    public class Plugin
    {
        private static Plugin instance;

        public static Plugin Instance
        {
            get { return instance ?? (instance = new Plugin()); }
        }

        public void applicationStarted()
        {
        }
    }
}
