/*
 * Picks up the lamp: inside the trigger, holding E swaps the first-person controller and the given
 * script for the camera cameraOBJ and hides the item collider object; holding Q then restores
 * control, disables colisorLampada, shows the lamp canvas and enables the lamp-swap trigger
 * object. It follows the same E then Q pattern as colisorfoto, but Q does not show Prancheta
 * again.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class pegarLampadaOBJ : MonoBehaviour
{
    public MonoBehaviour script;
    public GameObject cameraOBJ;
    public Transform PlayerP;
    public GameObject Prancheta;
    public GameObject Txt;
    public GameObject ColisorItem;
    public BoxCollider colisorLampada;

    public GameObject LampadaCanvas;

    public GameObject PegarLampada;

    public GameObject ColisorTrocarLampada;
    private bool Ativar;
    private bool destivar;


    void Start()
    {

        Txt.SetActive(false);
        cameraOBJ.SetActive(false);
        LampadaCanvas.SetActive(false);


    }

    void Update()
    {
        if (Ativar)
        {
            if (Input.GetKey(KeyCode.E))
            {
                script.enabled = false;
                PlayerP.GetComponent<FirstPersonController>().enabled = false;
                cameraOBJ.SetActive(true);
                Txt.SetActive(true);
                destivar = true;
                Prancheta.SetActive(false);
                ColisorItem.SetActive(false);
            }
            // destivar is never cleared, so any later Q held while Ativar is true repeats this
            // restore.
            if (destivar)
            {
                if (Input.GetKey(KeyCode.Q))
                {
                    script.enabled = true;
                    PlayerP.GetComponent<FirstPersonController>().enabled = true;
                    cameraOBJ.SetActive(false);
                    colisorLampada.enabled = false;
                    Txt.SetActive(false);
                    // Clearing Ativar stops both key checks until OnTriggerEnter sets it again.
                    Ativar = false;
                    LampadaCanvas.SetActive(true);
                    ColisorTrocarLampada.SetActive(true);

                }
            }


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
