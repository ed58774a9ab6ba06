using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Start and Update are empty, so the component does nothing on its own.
/// </summary>
public class DDComixButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
