// Stand-in for UnityEngine.RectTransform (Unity is not here): a transform with a size; anchoredPosition is the local x and y.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            RectTransform rt = source as RectTransform;
            if (rt != null)
            {
                sizeDelta = rt.sizeDelta;
            }
        }
    }
}
