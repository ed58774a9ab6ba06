// Stand-in for 2D Toolkit's tk2dBaseSprite (2D Toolkit is not here): keeps collection, sprite name, colour, scale and sorting order.
using UnityEngine;

/// <summary>
/// SetSprite accepts any name and returns true, unlike 2D Toolkit, which returns false for a name
/// not in the collection.
/// </summary>
public class tk2dBaseSprite : MonoBehaviour
{
    private tk2dSpriteDefinition m_CurrentSprite;

    public tk2dSpriteCollectionData Collection;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int SortingOrder;
    public string spriteName = string.Empty;

    public tk2dSpriteDefinition CurrentSprite
    {
        get
        {
            if (m_CurrentSprite == null || m_CurrentSprite.name != spriteName)
            {
                m_CurrentSprite = new tk2dSpriteDefinition { name = spriteName ?? string.Empty };
            }
            return m_CurrentSprite;
        }
    }

    public bool SetSprite(string name)
    {
        spriteName = name ?? string.Empty;
        Build();
        return true;
    }

    public bool SetSprite(tk2dSpriteCollectionData newCollection, string name)
    {
        Collection = newCollection;
        return SetSprite(name);
    }

    public virtual void Build()
    {
    }

    public void ForceBuild()
    {
        Build();
    }

    public void ForceCreateCollider()
    {
    }
}
