/*
 * Checks the rules the jobs depend on: the hour bounds of the moments and the wrap into a new day,
 * when weather is rolled, how worms feed hunger, the gathering limits and regrowth, shop selection
 * bounds and refusal, and how each weather acts on a nest with a roof. Each test loads the scene
 * and then moves time_hour or a count close to a bound, so a short wait crosses it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Globales;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RulesTests
{
    [Fact]
    public void Time_MomentsChangeAtTheirBoundsAndTwilightStartsANewDay()
    {
        Juego.Cargar("Juego");
        // From 4.97 the first 0.02 s wait stays below 5, still night, and the second crosses into
        // morning.
        Game.time_hour = 4.97f;
        Juego.Jugar("wait 0.02");
        Assert.Equal(MomentsOfDay.Night, Game.momentOfDay);
        Juego.Jugar("wait 0.02");
        Assert.Equal(MomentsOfDay.Morning, Game.momentOfDay);
        // The same pair of waits crosses 15, from morning to afternoon.
        Game.time_hour = 14.97f;
        Juego.Jugar("wait 0.02");
        Assert.Equal(MomentsOfDay.Morning, Game.momentOfDay);
        Juego.Jugar("wait 0.02");
        Assert.Equal(MomentsOfDay.Afternoon, Game.momentOfDay);
        Game.time_hour = 24.99f;
        Juego.Jugar("wait 0.02");
        // Passing 25 gives day 1 and sets time_hour to exactly 0, with no carried remainder.
        Assert.Equal((1, 0f), (Game.day, Game.time_hour));
        Juego.Jugar("wait 0.02");
        // The moment becomes Night only one frame after the day wraps.
        Assert.Equal(MomentsOfDay.Night, Game.momentOfDay);
    }

    [Fact]
    public void Weather_IsRolledOnlyWhenTheMomentOfDayChanges()
    {
        Juego.Cargar("Juego");
        Juego.Jugar("wait 0.1");
        Game.weather = Weather.Rainy;
        Juego.Jugar("wait 1");
        // A second without a change of moment leaves weather set by hand alone.
        Assert.Equal(Weather.Rainy, Game.weather);
        Game.time_hour = 14.99f;
        Juego.Jugar("wait 0.1");
        // Crossing 15 changes the moment and rolls again; on day 0 the roll gives Sunny.
        Assert.Equal(Weather.Sunny, Game.weather);
    }

    [Fact]
    public void Hunger_WormsAreEatenOneAnIntervalAndHungerIsCapped()
    {
        Juego.Cargar("Juego");
        Juego.Game.numGusanos = 2;
        Juego.Game.Hambre = 20;
        Juego.Jugar("wait 9.9");
        // Nothing is eaten before ten seconds have passed.
        Assert.Equal((2, 20), (Juego.Game.numGusanos, Juego.Game.Hambre));
        Juego.Jugar("wait 0.2");
        // At ten seconds one worm is eaten and hunger ends at 25, its cap.
        Assert.Equal((1, 25), (Juego.Game.numGusanos, Juego.Game.Hambre));
    }

    [Fact]
    public void Resources_RefusedFrom9AndADepletedSourceRestartsItsRegrowth()
    {
        Juego.Cargar("Juego");
        // The second press comes while the branch is empty; it gives nothing and starts the
        // five-second regrowth again.
        Juego.Jugar("right 1", "fire1", "wait 3", "fire1", "wait 3");
        Assert.Equal(("rama-vacio", 2), (Juego.Sprite("Rama"), Juego.Game.numRamas));
        Juego.Jugar("wait 2.1");
        // Only 5.1 s after the second press has the branch grown back.
        Assert.Equal("rama", Juego.Sprite("Rama"));
        Juego.Game.numRamas = 8;
        Juego.Game.AnadirRecursos(Recursos.rama, 2);
        // At 10 the count is past the limit and this second addition is refused, though from 8 the
        // first was taken in full.
        Juego.Game.AnadirRecursos(Recursos.rama, 2);
        Assert.Equal(10, Juego.Game.numRamas);
    }

    [Fact]
    public void Shop_SelectionStaysWithinTheRowsAndADisabledUpgradeIsNotBought()
    {
        Juego.ComprarNido();
        // Up on the first row keeps the index at 0.
        Juego.Jugar("fire3", "up 0.1");
        ShopScrollList tienda = Juego.De<ShopScrollList>("Content");
        Assert.Equal(0, tienda.index);
        // Three downs over three rows stop at index 2, the last.
        Juego.Jugar("down 0.1", "down 0.1", "down 0.1", "wait 0.1");
        Assert.Equal(2, tienda.index);
        bool[] seleccion = Enumerable.Range(0, 3).Select(i => tienda.contentPanel.GetChild(i).GetComponent<SampleButton>().selected).ToArray();
        Assert.Equal(new[] { false, false, true }, seleccion);
        // With no worms the chick row shows its error icon.
        Assert.Equal("Img-Pollo-Error", tienda.contentPanel.GetChild(2).GetComponent<SampleButton>().iconImage.sprite.name);
        // The disabled upgrade is not bought and the shop stays open.
        Juego.Jugar("fire1");
        Assert.Equal(1, Juego.De<CanvasGroup>("lista").alpha);
        Assert.Empty(Juego.De<item>("Nido(Clone)").UpgradesComprados);
    }

    [Fact]
    public void Nest_RoofStandsRainWindTakesItAndSnowBreaksANestWithoutShield()
    {
        Juego.ComprarNido();
        Juego.Game.numHojarasca = 6;
        Juego.Jugar("fire3", "fire1");
        Game.weather = Weather.Rainy;
        // With its roof the nest stands the rain and shows the rain look.
        Juego.Jugar("wait 0.1");
        Assert.Equal("NidoLluvia", Juego.Animador("Nido(Clone)"));
        Game.weather = Weather.Windy;
        // Wind takes the roof, and the plain nest look returns.
        Juego.Jugar("wait 0.1");
        Assert.Equal("Nido", Juego.Animador("Nido(Clone)"));
        Game.weather = Weather.Snowy;
        // Snow breaks a nest without a shield.
        Juego.Jugar("wait 0.1");
        Assert.Null(GameObject.Find("Nido(Clone)"));
    }
}
