using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the first scene, turns each typed line into input and frame steps
/// (a step is 0.02 s) and prints what is on screen. Every rule of the game stays in src/.
/// </summary>
public static class Program
{
    static bool fin;

    static readonly Dictionary<string, (string eje, float valor)> direcciones = new Dictionary<string, (string, float)>
    {
        ["left"] = ("Horizontal", -1), ["right"] = ("Horizontal", 1), ["up"] = ("Vertical", 1), ["down"] = ("Vertical", -1),
    };

    public static void Main()
    {
        Application.quitting += () => fin = true;
        Cargar("Carga");
        Console.Write(Pantalla());
        string linea;
        while (!fin && (linea = Console.ReadLine()) != null)
        {
            if (Ejecutar(linea)) Console.Write(Pantalla());
            else Console.WriteLine("not understood: " + linea);
        }
    }

    /// <summary>Loads a scene as the engine does: at the end of a step.</summary>
    public static void Cargar(string escena)
    {
        SceneManager.sceneLoaded -= Escenas.Construir;
        SceneManager.sceneLoaded += Escenas.Construir;
        SceneManager.LoadScene(escena);
        Engine.Step();
    }

    /// <summary>
    /// wait S; left, right, up or down S (held S seconds); fire1, fire3 (pressed for one step);
    /// click NAME [N] (the N-th active button of that name, from 0). Each input is then let go for a
    /// step. False when the line is not understood.
    /// </summary>
    public static bool Ejecutar(string linea)
    {
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float segundos = 0;
        bool conTiempo = partes.Length == 2 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos);
        string orden = partes.FirstOrDefault() ?? "";
        if (orden == "wait" && conTiempo)
            Pasos(segundos);
        else if (direcciones.TryGetValue(orden, out var direccion) && conTiempo)
        {
            Input.SetAxis(direccion.eje, direccion.valor);
            Pasos(segundos);
            Input.SetAxis(direccion.eje, 0);
            Pasos(Engine.Paso);
        }
        else if ((orden == "fire1" || orden == "fire3") && partes.Length == 1)
        {
            Input.PressButton("Fire" + orden[4]);
            Pasos(2 * Engine.Paso);
        }
        else if (orden == "click" && (partes.Length == 2 || partes.Length == 3))
        {
            int n = 0;
            if (partes.Length == 3 && !int.TryParse(partes[2], out n)) return false;
            Button boton = Engine.Escena.Where(g => g.activeInHierarchy && g.name == partes[1])
                .Select(g => g.GetComponent<Button>()).Where(b => b != null).ElementAtOrDefault(n);
            if (boton == null) return false;
            boton.onClick.Invoke();
            Pasos(Engine.Paso);
        }
        else
            return false;
        return true;
    }

    static void Pasos(float segundos)
    {
        for (int i = 0; i < Math.Round(segundos / Engine.Paso) && !fin; i++) Engine.Step();
    }

    /// <summary>The scene, the game's state and each active object that shows something, read from its components.</summary>
    public static string Pantalla()
    {
        var pantalla = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        Game game = GameObject.FindGameObjectWithTag("Game")?.GetComponent<Game>();
        if (game != null)
            pantalla.Append($"hour {N(Game.time_hour)} {Game.momentOfDay}, day {Game.day}, {Game.weather}; hunger {game.Hambre}, happiness {game.Felicidad}\n");
        foreach (GameObject objeto in Engine.Escena.Where(g => g.activeInHierarchy))
        {
            List<string> muestra = Muestra(objeto).ToList();
            Vector3 p = objeto.transform.position;
            if (muestra.Count > 0) pantalla.Append($"  {objeto.name} ({N(p.x)}, {N(p.y)}): {string.Join(", ", muestra)}\n");
        }
        return pantalla.ToString();
    }

    static IEnumerable<string> Muestra(GameObject objeto)
    {
        SpriteRenderer dibujo = objeto.GetComponent<SpriteRenderer>();
        if (dibujo != null && dibujo.enabled) yield return "sprite " + Nombre(dibujo.sprite);
        if (objeto.GetComponent<Text>() is Text texto) yield return $"text \"{texto.text}\"";
        if (objeto.GetComponent<Image>() is Image imagen) yield return $"image {Nombre(imagen.sprite)} fill {N(imagen.fillAmount)}";
        if (objeto.GetComponent<Button>() != null) yield return "button";
        if (objeto.GetComponent<SampleButton>() is SampleButton fila && fila.selected) yield return "selected";
        if (objeto.GetComponent<CanvasGroup>() is CanvasGroup grupo) yield return "alpha " + N(grupo.alpha);
        if (objeto.GetComponent<Light>() is Light luz) yield return "light " + N(luz.intensity);
        if (objeto.GetComponent<Animator>() is Animator animador) yield return "animator " + Nombre(animador.runtimeAnimatorController);
        if (objeto.GetComponent<ParticleSystem>() is ParticleSystem particulas) yield return particulas.isPlaying ? "particles playing" : "particles stopped";
        if (objeto.GetComponent<AudioSource>()?.lastClipPlayed is AudioClip sonido) yield return "played " + sonido.name;
        if (objeto.GetComponent<EventSystem>() is EventSystem sistema) yield return "selected UI " + Nombre(sistema.currentSelectedGameObject);
        if (objeto.transform.rotation.eulerAngles.z != 0) yield return "rotation " + N(objeto.transform.rotation.eulerAngles.z);
    }

    static string Nombre(UnityEngine.Object asset) => asset == null ? "none" : asset.name;

    static string N(float valor) => (MathF.Round(valor, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
}
