/*
 * Game modes; classicMode is 0, so it is the default value.
 */
namespace TimeManagerEngine
{
    public enum GameMode
    {
        classicMode,
        easyMode
    }
}
