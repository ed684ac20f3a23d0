/*
 * Turns on the son object the first time a Player-tagged object enters this trigger.
 */
using UnityEngine;

public class ativarSon : MonoBehaviour

    
{
    public bool Ativar;
    public GameObject son;



    void Start()
    {
        son.SetActive(false);
    }

    void Update()
    {
        // This only ever activates; clearing Ativar on exit leaves son active.
        if(Ativar)
        {
            son.SetActive(true);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Ativar = true;
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Ativar = false;

        }
    }
}
