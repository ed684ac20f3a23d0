/*
 * Toggles a pause screen with Escape: Pause shows tela, sets timeScale to 0, disables the
 * first-person controller and pauses audio, and DesPause undoes each step, while Update also shows
 * or hides and unlocks or locks the cursor.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class pause : MonoBehaviour
{
    public GameObject tela;
    private bool pausado;

    public Transform Player;


    void Start()
    {
        tela.SetActive(false);
        pausado = false;
        AudioListener.pause = false;
        Cursor.visible = false;
    }

    void Update()
    {
        // Update still runs at a timeScale of 0, so Escape can unpause.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (!pausado)
            {
                Pause();
                Cursor.visible = true;
                Screen.lockCursor = false;
            }
            else
            {
                DesPause();
                Cursor.visible = false;
                Screen.lockCursor = true;

            }
        }
    }

    public void Pause()
    {
        pausado = true;
        tela.SetActive(true);
        Time.timeScale = 0;
        Player.GetComponent<FirstPersonController>().enabled = false;
        AudioListener.pause = true;

    }

    public void DesPause()
    {
        pausado = false;
        Time.timeScale = 1;
        tela.SetActive(false);
        Player.GetComponent<FirstPersonController>().enabled = true;
        AudioListener.pause = false;
    }

    public void SairMenu()
    {
        // Application.Quit has no effect when running in the Editor.
        Application.Quit();
    }
}
