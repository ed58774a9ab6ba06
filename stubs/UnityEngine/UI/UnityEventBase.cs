// Stand-in for Unity's UnityEventBase (Unity is not here): the base of events that a scene wires; a copied object gets its own.
namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }
}
