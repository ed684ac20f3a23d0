/*
 * Reveals an enemy object and its collider once a Player-tagged object enters this trigger; both
 * start hidden.
 */
using UnityEngine;

public class ativarInimigo1 : MonoBehaviour

    
{
    /// <summary>
    /// Cleared on exit, but Update never hides the enemy again, so once shown it stays shown; being
    /// public, a true value set in the Inspector shows it on the first frame.
    /// </summary>
    public bool Ativar;
    public GameObject inimigo;

    public GameObject Colisor;



    void Start()
    {
        inimigo.SetActive(false);
        Colisor.SetActive(false);
    }

    void Update()
    {
        if(Ativar)
        {
            inimigo.SetActive(true);
            Colisor.SetActive(true);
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
