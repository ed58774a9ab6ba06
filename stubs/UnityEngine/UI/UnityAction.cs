// Stand-in for Unity's UnityAction (Unity is not here): a parameterless callback.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
