// Stand-in for 2D Toolkit's tk2dUIBaseItemControl (2D Toolkit is not here): the base of tk2d UI controls.
using UnityEngine;

public class tk2dUIBaseItemControl : MonoBehaviour
{
}
