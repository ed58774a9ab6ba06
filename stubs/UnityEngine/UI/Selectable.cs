// Stand-in for Unity's UI.Selectable (Unity is not here): keeps interactable and its target image.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        private Image m_Image;

        public bool interactable = true;

        public Image image
        {
            get
            {
                if (m_Image == null)
                {
                    m_Image = GetComponent<Image>();
                }
                return m_Image;
            }
            set { m_Image = value; }
        }
    }
}
