/*
 * Lets the player inspect something through a separate camera: inside the trigger, holding E
 * disables the given script and the first-person controller, turns on cameraOBJ and Txt and hides
 * Prancheta; holding Q afterwards reverses this.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class colisorfoto : MonoBehaviour
{
    public MonoBehaviour script;
    public GameObject cameraOBJ;
    public Transform PlayerP;
    public GameObject Prancheta;
    public GameObject Txt;
    private bool Ativar;
    private bool destivar;


    void Start()
    {

        Txt.SetActive(false);
        cameraOBJ.SetActive(false);

    }

    void Update()
    {
        // Both keys are read only while the player is inside the trigger, as tracked by the enter
        // and exit handlers.
        if(Ativar)
       {
            if (Input.GetKey(KeyCode.E))
            {
                script.enabled = false;
                PlayerP.GetComponent<FirstPersonController>().enabled = false;
                cameraOBJ.SetActive(true);
                Txt.SetActive(true);
                destivar = true;
                Prancheta.SetActive(false);
            }
            // destivar is set by the first E press and never cleared, so after that Q restores
            // control on any frame it is held inside the trigger.
            if(destivar)
            {
                if(Input.GetKey(KeyCode.Q))
                {
                     script.enabled = true;
                    PlayerP.GetComponent<FirstPersonController>().enabled = true;
                    cameraOBJ.SetActive(false);
                    Prancheta.SetActive(true);
                    Txt.SetActive(false);

                    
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
