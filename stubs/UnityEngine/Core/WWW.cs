// Stand-in for the legacy UnityEngine.WWW (Unity is not here): reads a local file (plain path or file:// URL) at once; a missing file gives an error.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : YieldInstruction, System.IDisposable
    {
        private readonly byte[] m_Bytes;
        private readonly string m_Error;

        public WWW(string url)
        {
            this.url = url;
            m_Bytes = LocalFile.Read(url, out m_Error);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return true; }
        }

        public string error
        {
            get { return m_Error; }
        }

        public byte[] bytes
        {
            get { return m_Bytes ?? new byte[0]; }
        }

        public string text
        {
            get { return LocalFile.Decode(m_Bytes); }
        }

        public void Dispose()
        {
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                if (m_Bytes != null)
                {
                    t.LoadImage(m_Bytes);
                }
                return t;
            }
        }
    }
}
