/*
 * A TutorialImplementation subclass with no overrides, so it behaves exactly like its base.
 */
namespace TimeManagerEngine
{
    public class DDTutorialImplementation34 : TutorialImplementation
    {
    }
}
