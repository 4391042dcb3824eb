/*
 * Rotates a clock dial so that each of the three day phases sweeps 120 degrees over its configured
 * length in seconds, using the static time values that Game keeps. Start jumps the dial to the
 * current phase's offset plus the progress already made in it. FixedUpdate then turns it at that
 * phase's rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
    /// <summary>
    /// The offsets are 120 degrees apart, so a night that starts at 330 and turns 120 ends at 450,
    /// which is the morning offset of 90.
    /// </summary>
    private float posIniNoche = 330;
    private float posIniDia = 90;
    private float posIniTarde = 210;
    // Use this for initialization
    void Start()
    {
        switch (Game.momentOfDay)
        {
            case Globales.MomentsOfDay.Morning:
                // Starts at the phase offset plus progress in it; with a 60 second morning and 30
                // seconds elapsed, that is 90 + 60 degrees.
                gameObject.transform.Rotate(Vector3.back * (posIniDia + (120 / (Game.time_SecondsDay) * (Game.time_hour - Game.time_dayBreak))));
                break;
            case Globales.MomentsOfDay.Afternoon:
                gameObject.transform.Rotate(Vector3.back * (posIniTarde + (120 / (Game.time_SecondsAfternoon) * (Game.time_hour - Game.time_midDay))));
                break;
            case Globales.MomentsOfDay.Night:
                gameObject.transform.Rotate(Vector3.back * (posIniNoche + (120 / (Game.time_SecondsNight) * (Game.time_hour - Game.time_twilight))));
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        switch (Game.momentOfDay)
        {
            case Globales.MomentsOfDay.Morning:
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so a 60 second morning
                // turns the dial 2 degrees per second.
                gameObject.transform.Rotate(Vector3.back * (120 / Game.time_SecondsDay) * Time.deltaTime);
                break;
            case Globales.MomentsOfDay.Afternoon:
                gameObject.transform.Rotate(Vector3.back * (120 / Game.time_SecondsAfternoon) * Time.deltaTime);
                break;
            case Globales.MomentsOfDay.Night:
                gameObject.transform.Rotate(Vector3.back * (120 / Game.time_SecondsNight) * Time.deltaTime);
                break;
        }
    }
}
