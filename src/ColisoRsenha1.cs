/*
 * Drives a password station: while the Player is inside the trigger, holding E disables the
 * first-person controller and the script reference, activates cameraOBJ and Txt, hides Prancheta
 * and frees the cursor, and Q afterwards puts it all back. checkSenha must run before Entrar,
 * because it stores the match result in acertou, which Entrar reads to show certo or errado and to
 * set the static senha2. After a correct entry, leaving the zone disables colisorSenha.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
public class ColisoRsenha1 : MonoBehaviour
{
    public MonoBehaviour script;
    public GameObject cameraOBJ;
    public Transform PlayerP;
    public GameObject Prancheta;
    public GameObject Txt;
    public BoxCollider colisorSenha;
    /// <summary>
    /// Static, so one value is shared by every instance; only Entrar sets it, and nothing here
    /// clears it.
    /// </summary>
    public static bool senha2 = false;
    public string senha = "8245";
    private bool acertou = false;
    public GameObject certo;
    public GameObject errado;
    private bool Ativar = false;

    bool destivar = false;
    // Use this for initialization
    void Start()
    {
        Txt.SetActive(false);
        cameraOBJ.SetActive(false);
        certo.SetActive(false);
        errado.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Ativar ==true)
        {
            if(Input.GetKey(KeyCode.E))
            {
                script.enabled = false;
                PlayerP.GetComponent<FirstPersonController>().enabled =false;
                cameraOBJ.SetActive(true);
                Txt.SetActive(true);
                destivar = true;
                Prancheta.SetActive(false);
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
            // Both keys are checked in the same frame, so holding E and Q together turns the view
            // on and straight back off. destivar is never cleared, so after the first E, Q alone
            // restores control while inside the zone.
            if(destivar == true && Input.GetKey(KeyCode.Q))
            {
                script.enabled = true;
                PlayerP.GetComponent<FirstPersonController>().enabled = true;
                cameraOBJ.SetActive(false);
                Prancheta.SetActive(true);
                Txt.SetActive(false);
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

    public void checkSenha(string senha)
    {

        if (senha == this.senha)
        {
            Debug.Log("acertou");
            acertou = true;
        }
        else
        {
            Debug.Log("errou");
            acertou = false;
        }
    }
    public void Entrar()
    {
        if (acertou)
        {
            certo.SetActive(true);
            errado.SetActive(false);
            senha2 = true;
        }
        if (!acertou)
        {
            errado.SetActive(true);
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
            errado.SetActive(false);
            Ativar = false;
            if (acertou)
            {
                colisorSenha.enabled = false;
                Ativar = false;
            }
        }
    }

}
