/*
 * Builds each scene's objects in code once the scene has loaded. Construir is hooked to
 * SceneManager.sceneLoaded and picks a build by scene name. Small helpers then stack components on
 * a new object, starting from Objeto, which sets a world position and an optional parent. Juego
 * wires the game scene: it gives Game its texts, ties the egg to the nest and chick-nest prefabs,
 * and links the two shops. The build runs while the scene is loading, so components get Awake only
 * after it returns, and every field set here is in place by then.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the engine builds them from its scene files: the objects, their
/// scripts and inspector values. Art that only a scene names is a sprite holding just its name.
/// </summary>
public static class Escenas
{
    public static void Construir(Scene escena, LoadSceneMode modo)
    {
        // A scene name with no case builds nothing, so that scene stays empty.
        switch (escena.name)
        {
            case "Carga":
                Objeto("Carga", 0, 0).AddComponent<cargarjuego>();
                break;
            case "Main_Menu":
                // Botones returns the button that loads Juego at y 1; its Salir twin sits below it
                // at y -1.
                Button jugar = Botones("Jugar", "Juego");
                GameObject sistema = Objeto("EventSystem", 0, 0);
                SelectOnInput seleccion = sistema.AddComponent<SelectOnInput>();
                // The EventSystem and the Jugar button reach SelectOnInput through its fields, and
                // both exist before its Awake, which the load runs only after this build.
                seleccion.eventSystem = sistema.AddComponent<EventSystem>();
                seleccion.selectedObject = jugar.gameObject;
                Dibujo("Pajaro", 0, -3).gameObject.AddComponent<PJ>();
                break;
            case "Juego":
                Juego();
                break;
            case "gameover":
                Botones("Menu", "Main_Menu");
                break;
        }
    }

    static GameObject Objeto(string nombre, float x, float y, GameObject padre = null)
    {
        var objeto = new GameObject(nombre);
        // SetParent keeps the world position, and the next line sets the position in world terms,
        // so x and y are world coordinates even under a parent. For example, Relleno at (-6, 8)
        // under Barra at (-6, 8) ends at local (0, 0).
        objeto.transform.SetParent(padre?.transform);
        objeto.transform.position = new Vector3(x, y, 0);
        return objeto;
    }

    static Sprite Arte(string nombre) => new Sprite { name = nombre };

    static SpriteRenderer Dibujo(string nombre, float x, float y, GameObject padre = null)
    {
        SpriteRenderer dibujo = Objeto(nombre, x, y, padre).AddComponent<SpriteRenderer>();
        // The sprite takes the lowercased object name, so "Pajaro" shows sprite "pajaro".
        dibujo.sprite = Arte(nombre.ToLower());
        return dibujo;
    }

    static Text Texto(string nombre, float x, float y, GameObject padre = null) => Objeto(nombre, x, y, padre).AddComponent<Text>();

    static Button Boton(string nombre, float y, UnityAction alPulsar)
    {
        Button boton = Objeto(nombre, 0, y).AddComponent<Button>();
        boton.onClick.AddListener(alPulsar);
        return boton;
    }

    /// <summary>A button that loads a scene, and "Salir" below it.</summary>
    static Button Botones(string nombre, string escena)
    {
        // One CambioEscenas serves both buttons, and the lambda holds the scene name, so each
        // Botones call loads its own target.
        CambioEscenas escenas = Objeto("Escenas", 0, 0).AddComponent<CambioEscenas>();
        Boton("Salir", -1, escenas.Salir);
        return Boton(nombre, 1, () => escenas.cambiarescena(escena));
    }

    static void Juego()
    {
        // Tagged "Game" so that Program can find it with FindGameObjectWithTag and print the
        // game's state.
        GameObject juego = Objeto("Game", 0, 10);
        juego.tag = "Game";
        Game game = juego.AddComponent<Game>();
        juego.AddComponent<Globales>();
        game.confStartHour = 6;
        game.confSecondsNight = 5;
        game.confSecondsDay = 10;
        game.confSecondsAfternoon = 10;
        game.IntervaloBajarHambre = 10;
        // The four resource counters sit in a row at y 10, from x -6 to 0 in steps of 2.
        game.txtRecurso1 = Texto("txtRamas", -6, 10);
        game.txtRecurso2 = Texto("txtPelusa", -4, 10);
        game.txtRecurso3 = Texto("txtHojarasca", -2, 10);
        game.txtRecurso4 = Texto("txtGusanos", 0, 10);

        GameObject pajaro = Dibujo("Pajaro", 0, 0).gameObject;
        pajaro.tag = "Player";
        // movement moves vel units per second, so 3 × 0.02 s gives 0.06 units each physics step.
        pajaro.AddComponent<movement>().vel = 3;
        pajaro.AddComponent<CircleCollider2D>();

        // The four sources ring the bird at distance 3. Both colliders have radius 0.5 and touch
        // below a distance of 1, so holding right for 0.7 s (35 steps, 2.1 units) leaves the bird
        // 0.9 from Rama.
        Recurso("Rama", 3, 0, Globales.Recursos.rama);
        Recurso("Pelusa", -3, 0, Globales.Recursos.pelusa);
        Recurso("Hojarasca", 0, 3, Globales.Recursos.hojarasca);
        Recurso("Gusano", 0, -3, Globales.Recursos.gusano);

        item huevo = Item("Huevo", 3, 3);
        huevo.tipoUpgrade = Globales.TiposUpgrade.Huevo;
        huevo.tieneUpgrades = true;
        huevo.tiempoHuevo = 60;
        huevo.breakItem = Engine.Prefab(Dibujo("HuevoRoto", 0, 0).gameObject);
        // The egg upgrades into the nest prefab, and the nest's own upgrade leads to the chick
        // nest.
        huevo.newItemUpgraded = Nido();

        SpriteRenderer agua = Dibujo("Agua", -6, 0);
        agua.gameObject.AddComponent<Agua>();
        // With radius 1 against the bird's 0.5, the water is touched once the bird is within 1.5
        // units, which means moving more than 4.5 left from the origin.
        agua.gameObject.AddComponent<CircleCollider2D>().radius = 1;

        Barra("BarraHambre", -6, 8).AddComponent<BarraHungry>();
        Barra("BarraFelicidad", -2, 8).AddComponent<BarraHappiness>();
        Dibujo("AvisoHambre", -6, 7).gameObject.AddComponent<AvisoHambre>().umbralHambre = 10;
        Dibujo("AvisoFelicidad", -2, 7).gameObject.AddComponent<AvisoFelicidad>().umbralFelicidad = 28;
        Dibujo("Reloj", 2, 8).gameObject.AddComponent<Clock>();
        GameObject luz = Objeto("Luz", 0, 12);
        luz.AddComponent<Light>();
        luz.AddComponent<DayNight>();
        Dibujo("Clima", 4, 8).gameObject.AddComponent<WeatherMan>();
        Particulas("Lluvia", Globales.Weather.Rainy);
        Particulas("Viento", Globales.Weather.Windy);
        Particulas("Nieve", Globales.Weather.Snowy);
        Objeto("Hambriento", 6, 8).AddComponent<hungry>().barra = Engine.Prefab(Dibujo("Barra", 0, 0).gameObject);

        GameObject lista = Objeto("lista", 9, 0);
        lista.AddComponent<CanvasGroup>();
        // Both shop lists sit under lista, the first at x 9 and the second, with suffix "2", at x
        // 12; only the first is given otherShop.
        Tienda("", lista, 9).otherShop = Tienda("2", lista, 12);
    }

    static GameObject Barra(string nombre, float x, float y)
    {
        GameObject barra = Objeto(nombre, x, y);
        Objeto("Relleno", x, y, barra).AddComponent<Image>().sprite = Arte("relleno");
        return barra;
    }

    static void Particulas(string nombre, Globales.Weather clima)
    {
        GameObject particulas = Objeto(nombre, 0, 12);
        particulas.AddComponent<ParticleSystem>();
        particulas.AddComponent<ControlarParticulas>().particleWeather = clima;
    }

    /// <summary>An item with its prompts, its sprite and a trigger.</summary>
    static item Item(string nombre, float x, float y)
    {
        GameObject objeto = Dibujo(nombre, x, y).gameObject;
        objeto.AddComponent<CircleCollider2D>();
        // Both prompts are children one unit above the item, at the same spot.
        Dibujo("botonRecolectar", x, y + 1, objeto);
        Dibujo("botonMejorar", x, y + 1, objeto);
        return objeto.AddComponent<item>();
    }

    static void Recurso(string nombre, float x, float y, Globales.Recursos recurso)
    {
        item fuente = Item(nombre, x, y);
        fuente.tieneRecursos = true;
        fuente.recurso = recurso;
        fuente.tiempoRecursos = 5;
        // Rama, for example, gets sprites "rama" and "rama-vacio" and clip "recoger-rama".
        fuente.ImageConRecursos = Arte(nombre.ToLower());
        fuente.ImageSinRecursos = Arte(nombre.ToLower() + "-vacio");
        fuente.gameObject.AddComponent<AudioSource>();
        fuente.audio = new AudioClip { name = "recoger-" + nombre.ToLower() };
    }

    /// <summary>The nest prefab, which the egg becomes, and the chick nest it becomes.</summary>
    static GameObject Nido()
    {
        item nido = Item("Nido", 0, 0);
        // Marking the root is enough, because its prompt children count as prefab too; the return
        // value is the same object, so it is not kept.
        Engine.Prefab(nido.gameObject);
        nido.tipoUpgrade = Globales.TiposUpgrade.Nido;
        nido.tieneUpgrades = true;
        nido.gameObject.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animators/Nido");
        nido.breakItem = Engine.Prefab(Dibujo("NidoRoto", 0, 0).gameObject);
        GameObject pollo = Engine.Prefab(Dibujo("NidoPollo", 0, 0).gameObject);
        pollo.AddComponent<Animator>();
        DesaparecerPollo desaparecer = pollo.AddComponent<DesaparecerPollo>();
        desaparecer.tiempo = 10;
        // The chick nest holds the same broken-nest prefab as the nest's breakItem.
        desaparecer.nidoRoto = nido.breakItem;
        nido.newItemUpgraded = pollo;
        return nido.gameObject;
    }

    /// <summary>A shop list: its content panel "Content" + sufijo, gold text and pool of rows "Fila" + sufijo.</summary>
    static ShopScrollList Tienda(string sufijo, GameObject lista, float x)
    {
        GameObject contenido = Objeto("Content" + sufijo, x, 0, lista);
        ShopScrollList tienda = contenido.AddComponent<ShopScrollList>();
        tienda.contentPanel = contenido.transform;
        tienda.myGoldDisplay = Texto("Oro" + sufijo, x, 2, lista);
        tienda.buttonObjectPool = Objeto("Pool" + sufijo, x, -4, lista).AddComponent<SimpleObjectPool>();
        // The row prefab is a root, not under lista, and its children Image, Icono, IconoRecurso
        // and Coste are built at the row's position.
        GameObject fila = Engine.Prefab(Objeto("Fila" + sufijo, x, 0));
        SampleButton boton = fila.AddComponent<SampleButton>();
        boton.buttonComponent = fila.AddComponent<Button>();
        Objeto("Image", x, 0, fila).AddComponent<Image>();
        boton.iconImage = Objeto("Icono", x, 0, fila).AddComponent<Image>();
        boton.iconResource = Objeto("IconoRecurso", x, 0, fila).AddComponent<Image>();
        boton.txtResource1 = Texto("Coste", x, 0, fila);
        tienda.buttonObjectPool.prefab = fila;
        return tienda;
    }
}
