// Stand-in for Unity's UnityEventBase (Unity is not here): the base of events that a scene wires.
namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
    }
}
