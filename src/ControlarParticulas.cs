/*
 * Runs a particle system only while the shared weather matches the weather set for it in the
 * inspector; the state checks stop Play and Stop from being called again every frame.
 */
using UnityEngine;

public class ControlarParticulas : MonoBehaviour
{
    public Globales.Weather particleWeather;
    private ParticleSystem sistema;

    // Use this for initialization
    void Start()
    {
        sistema = gameObject.GetComponent<ParticleSystem>();       
    }

    // Update is called once per frame
    void Update()
    {
        if (Game.weather == particleWeather)
        {
            if(sistema.isStopped)
            {
                sistema.Play();

            }
        }
        else
        {
            if(sistema.isPlaying)
            {
                sistema.Stop();

            }
        }
    }
}
