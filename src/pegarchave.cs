/*
 * While a Player-tagged collider is inside this trigger, pressing E freezes the first-person
 * controller and the script field, shows cameraOBJ, Txt and PegarLampada, and hides Prancheta and
 * the closed-drawer object. Once E has been pressed, Q restores the controller and script, hides
 * the camera and text, disables colisorChave and shows chaveCanvas. OnTriggerEnter and
 * OnTriggerExit set Ativar, which gates both key checks.
 */
using UnityEngine;

public class pegarchave : MonoBehaviour {
    public MonoBehaviour script;

    public GameObject cameraOBJ;

    public Transform PlayerP;

    public GameObject Prancheta;
    public GameObject Txt;
    public GameObject colisorGavetaFechada;
    public BoxCollider colisorChave;
    public GameObject chaveCanvas;
    public GameObject PegarLampada;

    private bool Ativar;

    /// <summary>
    /// Set by the first E press and never cleared in this class, so Q works whenever Ativar is true
    /// afterward.
    /// </summary>
    private bool destivar;
    // Use this for initialization
    void Start () {
        Txt.SetActive(false);
        cameraOBJ.SetActive(false);
        chaveCanvas.SetActive(false);
        PegarLampada.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        if (Ativar == true)
        {
            if (Input.GetKey(KeyCode.E))
            {
                script.enabled = false;
                PlayerP.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
                cameraOBJ.SetActive(true);
                Txt.SetActive(true);
                destivar = true;
                Prancheta.SetActive(false);
                colisorGavetaFechada.SetActive(false);
                PegarLampada.SetActive(true);
            }
            if (destivar == true)
            {

                if (Input.GetKey(KeyCode.Q))
                {

                    PlayerP.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
                    cameraOBJ.SetActive(false);
                    colisorChave.enabled = false;
                    Txt.SetActive(false);
                    // Clearing Ativar stops both key checks until the trigger is entered again.
                    Ativar = false;
                    chaveCanvas.SetActive(true);
                    script.enabled = true;
                }
            }
        }


    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Ativar = true;
        }


    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Ativar = false;
        }

    }
}
