/*
 * Holds one static flag with no code of its own; any script can read or set it.
 */
using UnityEngine;

public class inGameManager : MonoBehaviour
{
    public static bool PodeAtacar;
}
