/*
 * Ends the game when the player enters this trigger: it shows a canvas, stops the first-person
 * controller, swaps one sound object for another and freezes time, then quits when Space is
 * pressed.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class colisorFim : MonoBehaviour
{
    private bool Ativar;

    public GameObject CanvasMGs;
    public Transform player;
    public GameObject somDestivar;
    public GameObject somFim;

    void Start()
    {
        CanvasMGs.SetActive(false);
        somFim.SetActive(false);
       
    }
    void Update()
    {
        if(Ativar)
        {
            CanvasMGs.SetActive(true);
            player.GetComponent<FirstPersonController>().enabled = false;
            somDestivar.SetActive(false);
            somFim.SetActive(true);
            // A timeScale of 0 stops scaled time and physics, but Update still runs, so the Space
            // check below keeps working.
            Time.timeScale = 0;

            if(Input.GetKeyDown(KeyCode.Space))
            {
                Application.Quit();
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
