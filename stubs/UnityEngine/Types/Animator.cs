// Stand-in for Unity's Animator (Unity is not here): keeps the state played, the last trigger and the bools; a played state ends by the next frame,
// raising then the animation events registered for its clip on the scripts of its GameObject, as the clip's events would;
// a trigger leads to the state of the same name when a clip is registered for it.
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private const string BaseLayerPrefix = "Base Layer.";

        private Dictionary<int, string> m_StateNames = new Dictionary<int, string>();
        private Dictionary<string, string[]> m_ClipEvents = new Dictionary<string, string[]>();
        private int m_PlayFrame = -1;
        private bool m_EventsPending;
        private float m_StartTime;

        public float speed = 1f;
        public string currentStateName;
        public int currentStateHash;
        public string lastTrigger;
        public IReadOnlyDictionary<string, bool> bools = new Dictionary<string, bool>();

        public static int StringToHash(string name)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(name ?? string.Empty);
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1u) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return unchecked((int)~crc);
        }

        public void Play(string stateName)
        {
            string fullPath = stateName != null && stateName.Contains(".") ? stateName : BaseLayerPrefix + stateName;
            int hash = StringToHash(fullPath);
            if (!m_StateNames.ContainsKey(hash))
            {
                m_StateNames = new Dictionary<int, string>(m_StateNames) { [hash] = stateName };
            }
            Enter(hash, 0f);
        }

        /// <summary>
        /// The layer is ignored here. Unity plays the state on the given layer.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Enter(stateNameHash, normalizedTime);
        }

        public void AddClipEvent(string stateName, string functionName)
        {
            string[] known;
            List<string> functions = new List<string>(m_ClipEvents.TryGetValue(stateName, out known) ? known : new string[0]);
            functions.Add(functionName);
            m_ClipEvents = new Dictionary<string, string[]>(m_ClipEvents) { [stateName] = functions.ToArray() };
        }

        public void SetBool(string name, bool value)
        {
            bools = new Dictionary<string, bool>(bools) { [name] = value };
        }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            if (m_ClipEvents.ContainsKey(name))
            {
                Play(name);
            }
        }

        /// <summary>
        /// The layer index is ignored here, so every layer reports the same single state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float time = PlayClock.IsCurrent(m_PlayFrame) ? m_StartTime : Mathf.Max(1f, m_StartTime);
            return new AnimatorStateInfo(currentStateHash, time);
        }

        private void Enter(int hash, float normalizedTime)
        {
            string known;
            currentStateHash = hash;
            currentStateName = m_StateNames.TryGetValue(hash, out known) ? known : null;
            m_StartTime = normalizedTime;
            m_PlayFrame = PlayClock.Frame;
            m_EventsPending = true;
        }

        private void Update()
        {
            string[] functions;
            if (!m_EventsPending || PlayClock.IsCurrent(m_PlayFrame))
            {
                return;
            }
            m_EventsPending = false;
            if (currentStateName == null || !m_ClipEvents.TryGetValue(currentStateName, out functions))
            {
                return;
            }
            foreach (string function in functions)
            {
                foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                {
                    // Only parameterless methods are found here. A Unity animation event can also
                    // call a method that takes one float, int, string, object or AnimationEvent
                    // argument.
                    MethodInfo method = script.GetType().GetMethod(function, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                    if (method != null)
                    {
                        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                    }
                }
            }
        }
    }
}
