/*
 * Swaps one lamp object for another once the player, inside this object's trigger, holds E.
 * OnTriggerEnter and OnTriggerExit keep the Ativar flag that Update reads each frame.
 */
using UnityEngine;

public class TrocaLamp : MonoBehaviour
{
    private bool Ativar;
    private bool destivar;


    public GameObject LampadaRuim;
    public GameObject LampadaBoa;
    public GameObject TXT;
    public GameObject ColisorTRoca;
    public GameObject Papel;



    void Start()
    {
        LampadaBoa.SetActive(false);
        Papel.SetActive(false);
    }

    void Update()
    {
        // GetKey is true on every frame E is held, so these SetActive calls repeat while it is
        // held; setting the same state again changes nothing.
        if (Ativar && Input.GetKey(KeyCode.E))
        {
            LampadaRuim.SetActive(false);
            LampadaBoa.SetActive(true);
            TXT.SetActive(false);
            ColisorTRoca.SetActive(false);
            Papel.SetActive(true);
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
