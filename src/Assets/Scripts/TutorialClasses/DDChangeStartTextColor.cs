/*
 * Sets this text mesh's colour at start: a blue tint when the scene contains a DDBonfireClouds
 * object, white otherwise.
 */
using UnityEngine;
using DDay;

public class DDChangeStartTextColor : MonoBehaviour {
    tk2dTextMesh mytk2dTextMesh;
    // Use this for initialization
    void Start () {
        mytk2dTextMesh = this.gameObject.GetComponent<tk2dTextMesh>();
        if(GameObject.FindObjectOfType<DDBonfireClouds>() != null)
        {
            // The blue tint is opaque, with no red, green 150 and blue 255.
            mytk2dTextMesh.color = new Color32(0, 150, 255, 255);
        }
        else
        {
            mytk2dTextMesh.color = Color.white;
        }
    }
}
