/*
 * Each frame while an object tagged Player is inside this trigger, target and colisor11 are hidden
 * and enimigo is shown; leaving the trigger only stops these repeated calls and restores nothing.
 */
using UnityEngine;

public class AtivarTarget : MonoBehaviour
{
    private bool Ativar = false;
    public GameObject target;
    public GameObject enimigo;
    public GameObject colisor11;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The calls run again every frame the flag stays set, not once on entry.
        if (Ativar == true)
        {
            target.SetActive(false);
            enimigo.SetActive(true);
            colisor11.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Ativar =true;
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
