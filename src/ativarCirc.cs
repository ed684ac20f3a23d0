/*
 * Shows the circulo object only while an object tagged Player is inside this trigger, hiding it at
 * start and again on exit; Update does nothing.
 */
using UnityEngine;

public class ativarCirc : MonoBehaviour

    
{
    public GameObject circulo;


    void Start()
    {
        circulo.SetActive(false);
    }

    void Update()
    {

    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            circulo.SetActive(true);
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            circulo.SetActive(false);

        }
    }
}
