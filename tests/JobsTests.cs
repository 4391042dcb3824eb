/*
 * Drives the scenes with Juego's typed commands (waits, held directions, button presses and
 * clicks) and checks one job per test: scene changes, menu selection, walking, the day and weather
 * cycle, hunger and happiness, gathering, the shop and the egg and nest stages. Each test loads
 * its scene through Juego.Cargar, which also resets the static day, weather and moment. Most
 * checks find a scene object by name and read a component, sprite or animator name from it. The
 * egg stands where right 1 then up 1 leads, which is why broken things appear at (3, 3, 0).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Globales;

/// <summary>One test for each job of shared/JOBS.md, numbered as there.</summary>
public class JobsTests
{
    [Fact]
    public void Job01_IntroLoadsTheMenuAfter1_9Seconds()
    {
        Juego.Cargar("Carga");
        // At 1.8 s the intro is still shown and at 2.0 s the menu is, so the change falls between
        // them.
        Juego.Jugar("wait 1.8");
        Assert.Equal("Carga", Juego.Escena);
        Juego.Jugar("wait 0.2");
        Assert.Equal("Main_Menu", Juego.Escena);
    }

    [Fact]
    public void Job02_MenuButtonsPlayQuitAndLeadBack()
    {
        Juego.Cargar("Main_Menu");
        Juego.Jugar("click Jugar");
        Assert.Equal("Juego", Juego.Escena);
        // Game over is loaded directly, so the Menu button is checked without losing the game
        // first.
        Juego.Cargar("gameover");
        Juego.Jugar("click Menu");
        Assert.Equal("Main_Menu", Juego.Escena);
        bool salio = false;
        Application.quitting += () => salio = true;
        Juego.Jugar("click Salir");
        Assert.True(salio);
    }

    [Fact]
    public void Job03_FirstUpOrDownSelectsPlayAgainAfterReEnabling()
    {
        Juego.Cargar("Main_Menu");
        EventSystem sistema = Juego.De<EventSystem>("EventSystem");
        Juego.Jugar("down 0.1");
        Assert.Equal("Jugar", sistema.currentSelectedGameObject.name);
        // With the selection cleared by hand, the next up must not select again: only the first
        // direction after enabling selects.
        sistema.SetSelectedGameObject(null);
        Juego.Jugar("up 0.1");
        Assert.Null(sistema.currentSelectedGameObject);
        SelectOnInput seleccion = Juego.De<SelectOnInput>("EventSystem");
        // Turning the component off and on resets it, so the up that follows selects Jugar once
        // more.
        seleccion.enabled = false;
        seleccion.enabled = true;
        Juego.Jugar("up 0.1");
        Assert.Equal("Jugar", sistema.currentSelectedGameObject.name);
    }

    [Fact]
    public void Job04_SideWalkerMoves10UnitsASecond()
    {
        Juego.Cargar("Main_Menu");
        Juego.Jugar("right 0.5");
        // Half a second at 10 units a second gives 5, checked to one decimal.
        Assert.Equal(5, Juego.Posicion("Pajaro").x, 1);
    }

    [Fact]
    public void Job05_BirdWalksFourWaysAndStandsStillWhileTheShopIsOpen()
    {
        Juego.Cargar("Juego");
        // The left move comes while the shop is open and must not move the bird, so x stays at 3.
        Juego.Jugar("right 1", "up 1", "fire3", "left 1");
        Assert.Equal(3, Juego.Posicion("Pajaro").x, 1);
        // With the shop closed again, half a second left and half a second down each take 1.5 off,
        // bringing x and y from 3 to 1.5.
        Juego.Jugar("fire3", "left 0.5", "down 0.5");
        Assert.Equal(1.5, Juego.Posicion("Pajaro").x, 1);
        Assert.Equal(1.5, Juego.Posicion("Pajaro").y, 1);
    }

    [Fact]
    public void Job06_WaterPushesTheBirdBack()
    {
        Juego.Cargar("Juego");
        // Three seconds of walking left would go well past -5.5 without the water pushing back.
        Juego.Jugar("left 3");
        Assert.True(Juego.Posicion("Pajaro").x > -5.5f);
    }

    [Fact]
    public void Job07_DayCycleTurnsTheClockAndTheLight()
    {
        Juego.Cargar("Juego");
        Juego.Jugar("wait 0.1");
        Transform reloj = GameObject.Find("Reloj").transform;
        // The clock's angle is read after a first short wait so the later difference covers whole
        // waits.
        float inicio = reloj.rotation.eulerAngles.z;
        Juego.Jugar("wait 5");
        Assert.True(Juego.De<Light>("Luz").intensity > 1.5f);
        Juego.Jugar("wait 5");
        Assert.Equal(MomentsOfDay.Afternoon, Game.momentOfDay);
        // Ten seconds turn the clock by 120 degrees, which is 12 degrees a second; adding 360
        // before the modulo keeps a wrapped angle positive.
        Assert.Equal(120, (inicio - reloj.rotation.eulerAngles.z + 360) % 360, 0);
        Assert.Equal(360 - (210 + 12 * 1.1), reloj.rotation.eulerAngles.z, 0); // 1.1 s past the afternoon's mark
        Juego.Jugar("wait 5");
        Assert.True(Juego.De<Light>("Luz").intensity < 1.5f);
        Juego.Jugar("wait 5");
        // Twenty seconds after the load it is night and the day count has gone from 0 to 1, with
        // the light down at 0.15.
        Assert.Equal(MomentsOfDay.Night, Game.momentOfDay);
        Assert.Equal(1, Game.day);
        Assert.Equal(0.15f, Juego.De<Light>("Luz").intensity);
    }

    [Fact]
    public void Job08_WeatherIsRolledAndItsIconAndOnlyItsParticlesFollow()
    {
        Juego.Cargar("Juego");
        // Day 10 is set so the roll made when play starts gives a weather other than Sunny.
        Game.day = 10;
        Juego.Jugar("wait 0.1");
        Assert.NotEqual(Weather.Sunny, Game.weather);
        string[] iconos = { "sol", "lluvia", "viento", "nieve" };
        // The first entry is never read, since the inner loop starts at 1: sunny weather should
        // play none of the three systems.
        string[] particulas = { null, "Lluvia", "Viento", "Nieve" };
        for (int clima = 0; clima < 4; clima++)
        {
            Game.weather = (Weather)clima;
            // One short wait lets the icon and particles follow the weather set by hand.
            Juego.Jugar("wait 0.02");
            Assert.Equal(iconos[clima], Juego.Sprite("Clima"));
            for (int i = 1; i < 4; i++)
                Assert.Equal(i == clima, Juego.De<ParticleSystem>(particulas[i]).isPlaying);
        }
    }

    [Fact]
    public void Job09_HungerFallsFillsItsBarAndWarnsAtItsThreshold()
    {
        Juego.Cargar("Juego");
        // Hunger starts at 11, one above the point where the warning shows.
        Juego.Game.Hambre = 11;
        Juego.Jugar("wait 0.1");
        Assert.False(Juego.De<SpriteRenderer>("AvisoHambre").enabled);
        Juego.Jugar("wait 10");
        Assert.Equal(10, Juego.Game.Hambre);
        // After ten seconds hunger has dropped by one to 10, and the bar shows 10 of 25, that is
        // 0.4.
        Assert.Equal(0.4, Juego.De<Image>("Relleno").fillAmount, 2);
        Assert.True(Juego.De<SpriteRenderer>("AvisoHambre").enabled);
    }

    [Fact]
    public void Job10_HappinessStaysWithin0And30FillsItsBarAndWarns()
    {
        Juego.Cargar("Juego");
        // Adding 5 to full happiness stops at 30, the top of its range.
        Juego.Game.AnadirFelicidad(5);
        Assert.Equal(30, Juego.Game.Felicidad);
        Juego.Game.AnadirFelicidad(-3);
        Juego.Jugar("wait 0.1");
        Image barra = GameObject.Find("BarraFelicidad").transform.GetChild(0).GetComponent<Image>();
        // 27 of 30 fills the bar to 0.9, and 27 is already low enough for the warning.
        Assert.Equal(0.9, barra.fillAmount, 2);
        Assert.True(Juego.De<SpriteRenderer>("AvisoFelicidad").enabled);
        // A loss larger than the whole range stops at 0 rather than going negative.
        Juego.Game.AnadirFelicidad(-40);
        Assert.Equal(0, Juego.Game.Felicidad);
    }

    [Fact]
    public void Job11_NoHungerOrNoHappinessIsGameOver()
    {
        Juego.Cargar("Juego");
        Juego.Game.Hambre = 0;
        Juego.Jugar("wait 0.1");
        // Either need at zero must lead to game over, so each is checked on a freshly loaded
        // scene.
        Assert.Equal("gameover", Juego.Escena);
        Juego.Cargar("Juego");
        Juego.Game.Felicidad = 0;
        Juego.Jugar("wait 0.1");
        Assert.Equal("gameover", Juego.Escena);
    }

    [Fact]
    public void Job12_CollectingAddsTwoPlaysAndEmptiesUntilRegrown()
    {
        Juego.Cargar("Juego");
        // Setting this makes the worm vanish once it has given its resources, as checked at the
        // end.
        Juego.De<item>("Gusano").destruccionSiDaRecursos = true;
        // One second right reaches the branch; one press gathers 2 and empties it.
        Juego.Jugar("right 1", "fire1", "wait 0.1");
        Assert.Equal("2", Juego.De<Text>("txtRamas").text);
        Assert.Equal("recoger-rama", Juego.De<AudioSource>("Rama").lastClipPlayed.name);
        Assert.Equal("rama-vacio", Juego.Sprite("Rama"));
        // After five seconds the source has grown back and can be gathered again.
        Juego.Jugar("wait 5");
        Assert.Equal("rama", Juego.Sprite("Rama"));
        Input.PressButton("Fire1"); // pressed in a frame that falls between two physics steps
        // Two half steps make one physics step; numRamas 4 shows the press gathered once more, 2 +
        // 2, neither missed nor counted twice.
        Engine.Step(Engine.Paso / 2);
        Engine.Step(Engine.Paso / 2);
        Assert.Equal(4, Juego.Game.numRamas);
        // From the branch, left 1 and down 1 lead to the worm, which gives 2 and is then gone.
        Juego.Jugar("left 1", "down 1", "fire1", "wait 0.1");
        Assert.Equal("2", Juego.De<Text>("txtGusanos").text);
        Assert.Null(GameObject.Find("Gusano"));
    }

    [Fact]
    public void Job13_FourUpgradesEachCostingSixOfOneResource()
    {
        Juego.Cargar("Juego");
        // Single also fails the test if an upgrade costs more than one kind of resource.
        var catalogo = UpgradesExistentes.Select(u => (u.tipoUpgrade, u.nombre, u.coste.Single(c => c.cantidad > 0).recurso));
        Assert.Equal(new[] { (TiposUpgrade.Huevo, "Nido", Recursos.rama), (TiposUpgrade.Nido, "paraguas", Recursos.hojarasca),
            (TiposUpgrade.Nido, "escudo", Recursos.pelusa), (TiposUpgrade.Nido, "pollo", Recursos.gusano) }, catalogo);
        Assert.All(UpgradesExistentes, u => Assert.Equal(6, u.coste.Sum(c => c.cantidad)));
        Assert.All(UpgradesExistentes, u => Assert.DoesNotContain(null, new[] { u.imagen, u.imagenSelected,
            u.imagenNotEnabledSelected, u.imagenNotEnabledNotSelected, u.imagenResource }));
    }

    [Fact]
    public void Job14_ShopOpensAtTheEggWithItsUpgradesAndCloses()
    {
        Juego.Cargar("Juego");
        Juego.Game.numRamas = 6;
        // Six branches make the nest affordable, so its row and card show the active images.
        Juego.Jugar("right 1", "up 1", "fire3", "wait 0.1");
        Assert.Equal(1, Juego.De<CanvasGroup>("lista").alpha);
        // At the egg only the nest upgrade is offered.
        Assert.Equal("Nido", Juego.De<ShopScrollList>("Content").itemList.Single().nombre);
        Assert.Equal("6", Juego.De<Text>("Coste").text);
        Assert.Equal("Img-Nido-Active", Juego.De<Image>("Icono").sprite.name);
        Assert.Equal("Card-Active", Juego.De<Image>("Image").sprite.name);
        Juego.Jugar("fire3");
        Assert.Equal(0, Juego.De<CanvasGroup>("lista").alpha);
        Input.PressButton("Fire3"); // pressed in a frame as long as two physics steps
        // A frame two physics steps long must toggle the shop only once, reopening it rather than
        // reopening and closing it.
        Engine.Step(2 * Engine.Paso);
        Assert.Equal(1, Juego.De<CanvasGroup>("lista").alpha);
    }

    [Fact]
    public void Job15_BuyingTurnsTheEggIntoANestItsRoofAndShieldAndAChick()
    {
        // After the nest is bought the six branches are spent and the egg is gone.
        Juego.ComprarNido();
        Assert.Equal(0, Juego.Game.numRamas);
        Assert.Null(GameObject.Find("Huevo"));
        Juego.Game.numHojarasca = 6;
        Juego.Game.numPelusa = 6;
        // Reopening the shop and pressing buys the first row: the roof, paid with six leaves.
        Juego.Jugar("fire3", "fire1");
        Assert.Equal("NidoLluvia", Juego.Animador("Nido(Clone)"));
        Assert.Equal(0, Juego.Game.numHojarasca);
        // With the roof bought its row has left the list, so the same presses now buy the shield.
        Juego.Jugar("fire3", "fire1");
        Assert.Equal("NidoPlus", Juego.Animador("Nido(Clone)"));
        Juego.Game.numGusanos = 6;
        Juego.Game.Felicidad = 20;
        // The chick also adds 5 happiness, 20 to 25, and replaces the nest with the chick nest.
        Juego.Jugar("fire3", "fire1", "wait 0.1");
        Assert.Null(GameObject.Find("Nido(Clone)"));
        Assert.Equal("NidoPolloPelusa", Juego.Animador("NidoPollo(Clone)"));
        Assert.Equal(25, Juego.Game.Felicidad);
    }

    [Fact]
    public void Job16_ClickingAnEnabledRowMovesItToTheOtherList()
    {
        Juego.Cargar("Juego");
        // With no branches the click on the row leaves both lists as they were.
        Juego.Jugar("right 1", "up 1", "fire3", "click Fila(Clone)");
        Assert.Single(Juego.De<ShopScrollList>("Content").itemList);
        Assert.Empty(Juego.De<ShopScrollList>("Content2").itemList);
        Juego.Game.numRamas = 6;
        // Closing and reopening shows the shop again after the branch count changed, so the click
        // can now move the row.
        Juego.Jugar("fire3", "fire3", "click Fila(Clone)");
        Assert.Empty(Juego.De<ShopScrollList>("Content").itemList);
        Assert.Equal("Nido", Juego.De<ShopScrollList>("Content2").itemList.Single().nombre);
        Assert.NotNull(GameObject.Find("Fila2(Clone)"));
    }

    [Fact]
    public void Job17_RowsAreReusedAndAForeignObjectIsDestroyed()
    {
        Juego.Cargar("Juego");
        Juego.Jugar("right 1", "up 1", "fire3");
        GameObject fila = GameObject.Find("Fila(Clone)");
        // Closing and reopening hands back the same row object rather than a new one.
        Juego.Jugar("fire3", "fire3");
        Assert.Same(fila, GameObject.Find("Fila(Clone)"));
        // An object the pool never gave out is destroyed instead of kept.
        Juego.De<SimpleObjectPool>("Pool").ReturnObject(new GameObject("Ajeno"));
        Juego.Jugar("wait 0.02");
        Assert.Null(GameObject.Find("Ajeno"));
    }

    [Fact]
    public void Job18_EggSpoilsThenBreaks()
    {
        Juego.Cargar("Juego");
        // With a three-second lifetime, the egg shows its first spoiled sprite at 1.1 s, its
        // second at 2.1 s and breaks at 3.1 s.
        Juego.De<item>("Huevo").tiempoHuevo = 3;
        Juego.Jugar("wait 1.1");
        Assert.Equal("Huevo1xPodrido_1", Juego.Sprite("Huevo"));
        Juego.Jugar("wait 1");
        Assert.Equal("Huevo1xPodrido_2", Juego.Sprite("Huevo"));
        Juego.Jugar("wait 1");
        Assert.Null(GameObject.Find("Huevo"));
        Assert.Equal(new Vector3(3, 3, 0), Juego.Posicion("HuevoRoto(Clone)"));
        // The broken egg costs one happiness, 30 to 29.
        Assert.Equal(29, Juego.Game.Felicidad);
    }

    [Fact]
    public void Job19_RainBreaksANestWithoutRoof()
    {
        Juego.ComprarNido();
        // Rain on a nest bought without its roof breaks it and costs one happiness.
        Game.weather = Weather.Rainy;
        Juego.Jugar("wait 0.1");
        Assert.Null(GameObject.Find("Nido(Clone)"));
        Assert.NotNull(GameObject.Find("NidoRoto(Clone)"));
        Assert.Equal(29, Juego.Game.Felicidad);
    }

    [Fact]
    public void Job20_ChickNestGivesWayToABrokenNest()
    {
        Juego.ComprarNido();
        Juego.Game.numGusanos = 6;
        // Two downs from the first row reach the third, the chick, which is bought with the six
        // worms.
        Juego.Jugar("fire3", "down 0.1", "down 0.1", "fire1", "wait 0.1");
        // The chick nest starts with no animator controller.
        Assert.Null(Juego.Animador("NidoPollo(Clone)"));
        // A one-second timer makes the chick nest give way within one wait.
        Juego.De<DesaparecerPollo>("NidoPollo(Clone)").tiempo = 1;
        Juego.Jugar("wait 1");
        Assert.Null(GameObject.Find("NidoPollo(Clone)"));
        Assert.Equal(new Vector3(3, 3, 0), Juego.Posicion("NidoRoto(Clone)"));
    }

    [Fact]
    public void Job21_HungerBarIsPlacedAtItsSpawner()
    {
        Juego.Cargar("Juego");
        Juego.Jugar("wait 0.1");
        Assert.Equal(Juego.Posicion("Hambriento"), Juego.Posicion("Barra(Clone)"));
    }
}
