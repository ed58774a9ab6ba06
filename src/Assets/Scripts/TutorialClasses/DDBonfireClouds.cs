/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace DDay
{
    public class DDBonfireClouds : MonoBehaviour
    {
    }
}
