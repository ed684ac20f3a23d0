/*
 * Opens a drawer when the player, inside this trigger, holds E: it disables the key collider,
 * swaps the static drawer for the opening one, hides the prompt and, two seconds later, shows
 * PegarLampada.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pegarLampada : MonoBehaviour
{

    public BoxCollider colisorChave;

    public GameObject abrirGaveta;

    public GameObject DesativarGavetaStatic;

    public GameObject txtKey;

    public GameObject PegarLampada;

    private bool Ativar;
    private bool destivar;
    void Start()
    {

        PegarLampada.SetActive(false);
    }

    void Update()
    {
        if(Ativar && Input.GetKey(KeyCode.E) )
        {
            colisorChave.enabled = false;
            abrirGaveta.SetActive(true);
            DesativarGavetaStatic.SetActive(false);
             // Each frame E is held inside the trigger starts another tempo coroutine; each only
             // activates PegarLampada after 2 seconds, so extra copies repeat the same activation.
             StartCoroutine(tempo());
            txtKey.SetActive(false);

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

    IEnumerator tempo()
    {
        yield return new WaitForSeconds(2);
        PegarLampada.SetActive(true);
    }

}
