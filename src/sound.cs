/*
 * Update applies VOLUME to AudioListener.volume every frame; volume() copies the slider value in,
 * so output stays silent until volume() is first called.
 */
using UnityEngine;
using UnityEngine.UI;



public class sound : MonoBehaviour {

    private float VOLUME;

    public Slider BarraVolume;


    void Start()
    {
        BarraVolume.minValue = 0;
        BarraVolume.maxValue = 1;
            BarraVolume.value = 0.5F;
       }

    void Update()
    {
        AudioListener.volume = VOLUME;
    }

    public void volume()
    {
        VOLUME = BarraVolume.value;
    }

    void SalvarPreferencias()
    {

    }
}
