// Stand-in for Unity's UI.Text (Unity is not here): keeps its text and font size; sizes come from the TextGenerator stand-in.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private TextGenerator m_Generator;

        public string text = string.Empty;
        public int fontSize = 14;

        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_Generator == null)
                {
                    m_Generator = new TextGenerator();
                }
                return m_Generator;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings { fontSize = fontSize, generationExtents = extents };
        }
    }
}
