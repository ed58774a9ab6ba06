using UnityEngine;

public class DDMeshOff : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Throws if this object has no MeshCollider. Only the collider is disabled.
        this.gameObject.GetComponent<MeshCollider>().enabled = false;
    }
}
