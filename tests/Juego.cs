using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in and Game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with its typed commands.</summary>
static class Juego
{
    /// <summary>
    /// A freshly loaded scene, with the game's static day and weather at their start. An empty scene
    /// comes first, so that a load the last test's scene asks for in its final step is overridden.
    /// </summary>
    public static void Cargar(string escena)
    {
        Program.Cargar("");
        Game.day = 0;
        Game.weather = Globales.Weather.Sunny;
        Game.momentOfDay = Globales.MomentsOfDay.Morning;
        Program.Cargar(escena);
    }

    public static void Jugar(params string[] ordenes)
    {
        foreach (string orden in ordenes) Assert.True(Program.Ejecutar(orden), orden + "\n" + Program.Pantalla());
    }

    public static string Escena => SceneManager.GetActiveScene().name;
    public static Game Game => De<Game>("Game");
    public static T De<T>(string nombre) => GameObject.Find(nombre).GetComponent<T>();
    public static string Sprite(string nombre) => De<SpriteRenderer>(nombre).sprite?.name;
    public static string Animador(string nombre) => De<Animator>(nombre).runtimeAnimatorController?.name;
    public static Vector3 Posicion(string nombre) => GameObject.Find(nombre).transform.position;

    /// <summary>Collects 6 branches' worth and buys the nest at the egg (right, then up, from the start).</summary>
    public static void ComprarNido()
    {
        Cargar("Juego");
        Game.numRamas = 6;
        Jugar("right 1", "up 1", "fire3", "fire1", "wait 0.1");
    }
}
