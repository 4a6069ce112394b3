/*
 * An empty behaviour; attached to an object, it adds no code of its own.
 */
using UnityEngine;

public class PipaScript : MonoBehaviour
{
}
