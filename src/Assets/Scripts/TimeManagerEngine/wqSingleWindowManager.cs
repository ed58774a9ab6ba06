/*
 * Puts one scene window manager behind a per-scene singleton.
 */
namespace TimeManagerEngine
{
    public class wqSingleWindowManager : wqLocalSingletonBehaviour<wqSingleWindowManager>
    {
        public wqWindowManager wndManager;
    }
}
