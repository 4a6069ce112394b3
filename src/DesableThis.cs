/*
 * Hides its own GameObject 0.4 seconds after Start, using a coroutine started by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class desableThis : MonoBehaviour 
{
    void Start()
    {
        StartCoroutine("Desable");
    }

    IEnumerator Desable()
    {
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);
    }

}
