/*
 * Holds the run's shared state: a static clock and static weather that other components read, plus
 * resource counts, hunger and happiness. Awake sets up the clock phases and fills hunger before
 * other components' Start reads them. Update drains or refills hunger and loads the "gameover"
 * scene when hunger or happiness reaches zero. FixedUpdate advances the clock, refreshes the
 * resource texts and rolls the weather on each change of phase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour
{
    public Text txtRecurso1;
    public Text txtRecurso2;
    public Text txtRecurso3;
    public Text txtRecurso4;

    public float confStartHour;
    public float confSecondsDay, confSecondsAfternoon, confSecondsNight;
    //Variable de momento del dia (duracion)
    public static float time_SecondsDay, time_SecondsAfternoon, time_SecondsNight;
    /// <summary>
    /// The day runs night first: 0 to time_dayBreak is night, then morning up to time_midDay, then
    /// afternoon up to time_twilight, after which time_hour wraps to 0.
    /// </summary>
    public static float time_hour, time_dayBreak, time_midDay, time_twilight, time_midNight, time_dayTotal;
    public static Globales.MomentsOfDay momentOfDay;
    public static Globales.Weather weather;

    //Variable de hambre
    public int numRamas = 0;
    public int numPelusa = 0;
    public int numHojarasca = 0;
    public int numGusanos= 0;
    public int maxHambre = 25;
    public int Hambre;
    //velocidad el que el hambre baja
    public float IntervaloBajarHambre = 1;
    private float tiempo = 0;

    //velocidad en la que se gasta un gusano
    public float IntervaloGusano = 10;

    //energia que hay en un gusano
    public int EnergiaGusano = 10;

    //nivel de felicidad
    public int Felicidad = 30;

    //variable de Momento del dia
    public static int day;
    /// <summary>
    /// Holds the phase seen at the last weather roll; the weather changes only when momentOfDay
    /// differs from it.
    /// </summary>
    private Globales.MomentsOfDay momAnt;
    private void Awake()
    {
        configureTime();
        configureWeather();
        Hambre = maxHambre;
    }

    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {


        updateHambre();
        if(Hambre <= 0 || Felicidad <=0)
        {
            SceneManager.LoadScene("gameover");
        }
    }

    /// <summary>
    /// Clamps happiness to 0..30, its starting value and what its bar divides by.
    /// </summary>
    public void AnadirFelicidad(int cantidad)
    {
        Felicidad += cantidad;
        if (Felicidad > 30)
            Felicidad = 30;

        if (Felicidad <= 0)
            Felicidad = 0;
    }

    private void FixedUpdate()
    {
        updateTime();
        updateResources();
        updateWeather();
    }
    private void configureTime()
    {
        time_hour = confStartHour;
        // With 30 seconds of night, 60 of day and 60 of afternoon, morning starts at 30, afternoon
        // at 90 and the day ends at 150.
        time_dayBreak = confSecondsNight;
        time_midDay = confSecondsNight + confSecondsDay;
        time_twilight = confSecondsNight + confSecondsDay + confSecondsAfternoon;
        time_midNight = 0;

        time_SecondsAfternoon = confSecondsAfternoon;
        time_SecondsDay = confSecondsDay;
        time_SecondsNight = confSecondsNight;
    }
    private void configureWeather()
    {
        // Because this starts at Night, a run that begins in morning or afternoon rolls the
        // weather on its first fixed step.
        momAnt = Globales.MomentsOfDay.Night;
    }

    private void updateResources()
    {
        txtRecurso1.text = "" + numRamas;
        txtRecurso2.text = "" + numPelusa;
        txtRecurso3.text = "" + numHojarasca;
        txtRecurso4.text = "" + numGusanos;
    }
    private void updateTime()
    {
        time_hour += Time.deltaTime;
        if (time_hour > time_midNight && time_hour <= time_dayBreak)
        {
            momentOfDay = Globales.MomentsOfDay.Night;
        }
        else if (time_hour > time_dayBreak && time_hour <= time_midDay)
        {
            momentOfDay = Globales.MomentsOfDay.Morning;

        }
        else if (time_hour >= time_midDay && time_hour < time_twilight)
        {
            momentOfDay = Globales.MomentsOfDay.Afternoon;
        }
        else
        {
            // Past twilight the hour resets without a phase being set, so momentOfDay stays
            // Afternoon until the next step puts it in Night.
            day++;
            time_hour = 0;
        }
    }
    private void updateWeather()
    {
        int tiradaMalTiempo = UnityEngine.Random.Range(0, 99);
        int tiradaClima = UnityEngine.Random.Range(0, 99);
        // Both rolls run from 0 to 98 because the int maximum is excluded. The chance of bad
        // weather grows with the square of the day count: day 0 is always sunny, day 3 counts only
        // rolls under 9, and from day 10 on every roll counts.
        int baseWeatherRandom = day * day;
        if (momAnt != momentOfDay)
        {
            momAnt = momentOfDay;
            if(tiradaMalTiempo < baseWeatherRandom)
            {
                // Among bad weather, rolls 0 to 19 give snow, 20 to 54 give wind and 55 to 98 give
                // rain.
                if (tiradaClima >= 0 && tiradaClima < 20) 
                {
                    weather = Globales.Weather.Snowy;
                }
                else if (tiradaClima >= 20 && tiradaClima < 55)
                {
                    weather = Globales.Weather.Windy;
                }
                else
                {
                    weather = Globales.Weather.Rainy ;
                }
            }
            else
            {
                weather = Globales.Weather.Sunny ;
            }
        }

    }

    public void AnadirRecursos(Globales.Recursos rec, int cantidad)
    {
        switch (rec)
        {
            case Globales.Recursos.rama:
                // A count of 9 or more blocks further gains of that resource, but the amount added
                // is not capped.
                if (numRamas < 9)
                    numRamas += cantidad;
                break;
            case Globales.Recursos.pelusa:
                if (numPelusa < 9)
                    numPelusa += cantidad;
                break;
            case Globales.Recursos.hojarasca:
                if (numHojarasca < 9)
                    numHojarasca += cantidad;
                break;
            case Globales.Recursos.gusano:
                if (numGusanos < 9)
                    numGusanos += cantidad;
                break;
        }
    }

    private void updateHambre()
    {
        tiempo += Time.deltaTime;
        // While any worms are held, hunger never drops. With the defaults, one worm is eaten every
        // 10 seconds for 10 points, capped at maxHambre 25. One timer serves both branches and
        // resets after each step.
        if (numGusanos > 0)
        {
            if (tiempo >= IntervaloGusano)
            {
                numGusanos--;
                Hambre = Hambre + EnergiaGusano;
                if (Hambre > maxHambre)
                    Hambre = maxHambre;
                tiempo = 0;
            }

        }
        else
        {
            // Without worms, hunger falls by one each interval, so starting from 25 at the default
            // 1 second it reaches zero, and game over, in about 25 seconds.
            if (tiempo >= IntervaloBajarHambre)
            {
                Hambre--;
                tiempo = 0;
            }
        }
    }

}
