using UnityEngine;
using System.Collections;

/// <summary>
/// The player's kite in the 3D festival, the counterpart of TheNew3DAI, steered by SwipeDetector.
/// </summary>
public class ControlCamera : MonoBehaviour
{
    public Rigidbody rb;
    public Vector3 eulerAngleVelocity;
    public bool PodeVoar, Retornando, podeVoltar;
    public float velocidadeAdicional;

    void Awake()
    {
        rb = this.gameObject.transform.GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
        rb.MoveRotation(rb.rotation * deltaRotation);
    }

    void Update()
    {
        if (PodeVoar)
        {
            transform.position += transform.up * velocidadeAdicional * Time.deltaTime;
        }
        if (Retornando)
        {
            transform.position -= transform.up * Time.deltaTime;
        }
    }

    IEnumerator ResetDisbicar()
    {
        yield return new WaitForSeconds(.3f);
        eulerAngleVelocity.z = 0;
    }

    public void Disbicar(string lado)
    {
        // Each call restarts the timer, so the latest turn lasts 0.3 s.
        StopCoroutine("ResetDisbicar");
        StartCoroutine("ResetDisbicar");
        if (lado == "Direita")
        {
            eulerAngleVelocity.z = 200;
        }
        else if (lado == "Esquerda")
        {
            eulerAngleVelocity.z = -200;
        }
    }
}
