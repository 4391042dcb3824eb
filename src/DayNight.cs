/*
 * Sets a light's intensity from Game's shared clock: it stays dim during night, rises through the
 * morning and falls through the afternoon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DayNight : MonoBehaviour
{
    private Light lg;

    //Variable de hora
    private float hour;
    private float minLight=0.15f;

    // Use this for initialization
    void Start()
    {
        lg = GetComponent<Light>();
        lg.intensity = 1;
    }

    private void FixedUpdate()
    {
        hour = Game.time_hour;
        if (hour >= 0 && hour <= Game.time_dayBreak)
        {
            lg.intensity = minLight;
        }
        else if (hour > Game.time_dayBreak && hour < Game.time_midDay)
        {

            if (lg.intensity <= 2)
            {
                // The rate is 2 divided by the morning length, so a 60 second morning adds about
                // 0.033 per second until the value passes 2.
                lg.intensity += (2 / (Game.time_midDay - Game.time_dayBreak)) * Time.deltaTime;
            }
        }
        else if (hour >= Game.time_midDay && hour < Game.time_twilight)
        {
            // Dimming stops once intensity drops below 1.15, which is minLight plus one.
            if (lg.intensity >= (minLight + 1))
            {
                lg.intensity -= (2 / (Game.time_twilight - Game.time_midDay)) * Time.deltaTime;
            }
        }
    }
}
