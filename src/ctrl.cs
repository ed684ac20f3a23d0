/*
 * Runs the intro and timed story sequence: the first Update starts inicial, which shows the intro
 * circle, logo and start prompt over 32 seconds; Space then starts comecar, which fades in, swaps
 * to the player and later reveals s1, senhas, Ruido and crash. Each frame it also opens the door
 * once both static password flags on ColisoRsenha1 and ColisoRsenha2 are true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ctrl : MonoBehaviour
{
    public GameObject senhas;

   public GameObject s1;

    public GameObject Ruido;

    public GameObject crash;

    public GameObject portafechada;

    public GameObject portaAberta;

    public GameObject PlayerInicial;

    public GameObject CameraInicio;

    public GameObject CirculoIntro;

    public GameObject PaiIntro;

    public GameObject logo;

    public GameObject txtComecar;

    public GameObject Panel;



    public GameObject PanelScuro;

    private bool podecomecar;

    private bool iniciou;

    void Start()
    {

        senhas.SetActive(false);
        s1.SetActive(false);
        Ruido.SetActive(false);
        crash.SetActive(false);
        PlayerInicial.SetActive(false);
    

    }


    void Update()
    {

        if(podecomecar && Input.GetKeyDown(KeyCode.Space))
        {
            // Cleared before starting the coroutine so a second Space press cannot launch comecar
            // twice.
            podecomecar = false;
            StartCoroutine(comecar());
        }
        

        // iniciou makes inicial start only on the first frame.
        if (!iniciou)
        {
            iniciou = true;
            StartCoroutine( inicial());
        }

        //colisores
        if (ColisoRsenha1.senha2 == true && ColisoRsenha2.senha1 == true)
        {
            portafechada.SetActive(false);
            portaAberta.SetActive(true);
        }

    }

    IEnumerator inicial()
    {
        yield return new WaitForSeconds(5);
        CirculoIntro.SetActive(true);
        yield return new WaitForSeconds(20);
        PaiIntro.SetActive(false);
        yield return new WaitForSeconds(2);
        logo.SetActive(true);
        yield return new WaitForSeconds(5);
        podecomecar = true;
        txtComecar.SetActive(true);
    }

    IEnumerator comecar()
    {
        // Timeline from Space: player at 14.01 s, s1 at 84.01 s, senhas at 92.01 s, Ruido at
        // 272.01 s, crash at 282.01 s, all in scaled time.
        yield return new WaitForSeconds(0.01f);
        PanelScuro.SetActive(true);
        yield return new WaitForSeconds(7);
        Panel.SetActive(false);
        CameraInicio.SetActive(true);
        yield return new WaitForSeconds(7);
        PlayerInicial.SetActive(true);
        Destroy(CameraInicio);
        yield return new WaitForSeconds(70);
        s1.SetActive(true);
        yield return new WaitForSeconds(8);
        senhas.SetActive(true);
        yield return new WaitForSeconds(180);
        Ruido.SetActive(true);
        yield return new WaitForSeconds(10);
        crash.SetActive(true);
    }

}
