/*
 * xUnit tests that drive the game through Host's text commands (click, type, wait, press, drag,
 * release, hit, enter, leave) and check scene names, UI text, PlayerPrefs, physics bodies and the
 * lines the game writes to the console. xUnit builds a new GameTests for every test, so each test
 * gets its own output writer and restarts the host. Count reads that writer to see which sounds,
 * analytics screen views and interstitial requests happened. The small helpers look objects up by
 * name and read their components, and Board takes the game from the menu to a ready board.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in holds the state of the whole process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh on the example's scenes and drives it with the host's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything the game writes to Console.Out during one test; Count searches it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The redirect must come before Host.Start, or lines logged at startup (the menu's
        // analytics screen view, counted as exactly one) would be lost.
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Host.Start();
    }

    static void Run(params string[] commands)
    {
        // Commands run in the order given, so a wait only covers what earlier commands set going.
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>
    /// Only whole lines that equal the argument exactly are counted, so "sound: click" logged twice
    /// gives 2.
    /// </summary>
    int Count(string line) { return output.ToString().Split('\n').Count(l => l == line); }

    /// <summary>
    /// GameObject.Find returns null when no active object has the name, which the Assert.Null
    /// checks on the arrow rely on.
    /// </summary>
    static GameObject Find(string name) { return GameObject.Find(name); }

    static string Label(string name) { return Find(name).GetComponent<Text>().text; }

    static Transform Scroll() { return Find("DrinkPanel").transform.Find("Scroll"); }

    static string[] Rows()
    {
        // Row labels are read in child order, giving "01.", "02." and so on.
        return Enumerable.Range(0, Scroll().childCount).Select(i => Scroll().GetChild(i).Find("RDB").GetComponent<Text>().text).ToArray();
    }

    /// <summary>
    /// For example, Field(3, "Placeholder") reads the Text at drink3/InputField/Placeholder.
    /// </summary>
    static Text Field(int row, string part) { return Find("drink" + row).transform.Find("InputField").Find(part).GetComponent<Text>(); }

    static Rigidbody Disc() { return Find("DISK").GetComponent<Rigidbody>(); }

    static MeshRenderer Glass(int i, string part) { return Find("casa" + i).transform.Find(part).GetComponent<MeshRenderer>(); }

    /// <summary>Enters the names on the drink screen and starts the board.</summary>
    static void Board(params string[] names)
    {
        Run("click PromeniScenu Podesavanje");
        // The drink screen opens with five rows, so this removes 5 − n of them: for three names, i
        // takes 5 and 4, which is two clicks. Nothing here adds rows beyond five.
        for (int i = 5; i > names.Length; i--) Run("click DecrementDrinkNum");
        for (int i = 0; i < names.Length; i++) Run("type drink" + (i + 1) + " " + names[i]);
        // Start passes through the Ucitavanje scene before Igra, and the wait gives it time to
        // move on to the board.
        Run("click StartGame", "wait 0.1");
    }

    [Fact]
    public void MenuOpensInPortraitQuitsAndChangesSceneWithAClick()
    {
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal(1, Count("analytics: screen view DRINKO_Meni"));
        Run("click Exit");
        Assert.True(Engine.quit);
        // Sound is switched on before the scene change, so that click is the single "sound: click"
        // counted below.
        PlayerPrefs.SetInt("VUDrinkoZvuk", 1);
        Run("click PromeniScenu Podesavanje");
        Assert.Equal("Podesavanje", Application.loadedLevelName);
        Assert.Equal(1, Count("sound: click"));
    }

    [Fact]
    public void HelpGoesBackToTheMenu()
    {
        Run("click PromeniScenu Help");
        Assert.Equal("Help", Application.loadedLevelName);
        Run("click Back");
        Assert.Equal("Meni", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingFromTheFirstPress()
    {
        // With no stored setting, the first press on the menu already turns sound on and shows the
        // "sound" sprite.
        Run("click ChangeZ");
        Assert.Equal(1, PlayerPrefs.GetInt("VUDrinkoZvuk"));
        Assert.Equal("sound", Find("sound").GetComponent<Image>().sprite.name);
        Run("click PromeniScenu Podesavanje", "click CallSoundChange");
        Assert.Equal(0, PlayerPrefs.GetInt("VUDrinkoZvuk"));
        Assert.Equal("nosound", Find("sound").GetComponent<Image>().sprite.name);
        // Sound is now off, so this click adds no line and the count stays at one.
        Run("click IncrementDrinkNum");
        Assert.Equal(1, Count("sound: click"));
    }

    [Fact]
    public void DrinkScreenOpensWithFiveRowsAndShowsTheAdOnce()
    {
        // The wait lets the drink screen build its rows and request the interstitial once.
        Run("click PromeniScenu Podesavanje", "wait 0.1");
        Assert.Equal(1, Count("analytics: screen view DRINKO_Podesavanje"));
        Assert.Equal(new[] { "01.", "02.", "03.", "04.", "05." }, Rows());
        Assert.Equal("5", Label("drinkNum"));
        Assert.Equal(1, Count("interstitial: ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN"));
    }

    [Fact]
    public void RowCountStaysBetweenTwoAndFifteen()
    {
        Run("click PromeniScenu Podesavanje");
        // Four decrements from five would reach one, but the count stops at two; fourteen
        // increments from two would reach sixteen but stop at fifteen.
        for (int i = 0; i < 4; i++) Run("click DecrementDrinkNum");
        Assert.Equal(new[] { "01.", "02." }, Rows());
        Assert.Equal("2", Label("drinkNum"));
        for (int i = 0; i < 14; i++) Run("click IncrementDrinkNum");
        Assert.Equal(Enumerable.Range(1, 15).Select(i => i.ToString("00") + "."), Rows());
        Assert.Equal("15", Label("drinkNum"));
    }

    [Fact]
    public void StartWarnsOnEmptyRowsThenLoadsTheBoard()
    {
        // Leaves three rows: drink1 empty, drink2 "Gin" and drink3 only spaces, which counts as
        // empty.
        Run("click PromeniScenu Podesavanje", "click DecrementDrinkNum", "click DecrementDrinkNum", "type drink2 Gin", "type drink3   ", "click StartGame");
        Assert.Equal("Podesavanje", Application.loadedLevelName);
        Assert.Equal(new[] { "YOU MUST ENTER BEVERAGE OR PLAYER NAME", "", "YOU MUST ENTER BEVERAGE OR PLAYER NAME" }, new[] { 1, 2, 3 }.Select(i => Field(i, "Placeholder").text));
        // The whitespace-only entry is cleared so that its warning placeholder shows.
        Assert.Equal("", Field(3, "Text").text);
        Run("type drink1 Rum", "type drink3 Beer", "click StartGame");
        Assert.Equal("Ucitavanje", Application.loadedLevelName);
        Assert.Equal(new[] { "Rum", "Gin", "Beer" }, Find("DRINKS").GetComponent<DrinksObject>().GetNameOfDrinks());
        // Starting the game sets the Repeat countdown to a value from 5 to 7.
        Assert.InRange(PlayerPrefs.GetInt("VUDrinkoCom"), 5, 7);
        Run("wait 0.02");
        Assert.Equal("Igra", Application.loadedLevelName);
    }

    [Fact]
    public void BoardIsSizedToTheDrinksWithShortenedNames()
    {
        Board("Whiskey Sour", "Tequila", "Rum");
        // Three glasses sit one unit apart around x = 0.
        Assert.Equal(new[] { -1f, 0, 1 }, new[] { 1, 2, 3 }.Select(i => Find("casa" + i).transform.position.x));
        // Names are cut to five characters; with two words, each word is cut and the pieces go on
        // two lines, so "Whiskey Sour" becomes "Whisk\nSour".
        Assert.Equal(new[] { "Whisk\nSour", "Tequi", "Rum" }, new[] { 1, 2, 3 }.Select(i => Find("casa" + i).transform.Find("drink").GetComponent<EasyFontTextMesh>().Text));
        Transform tabla = Find("Tabla").transform;
        Vector3[] pegs = Enumerable.Range(0, tabla.childCount).Select(i => tabla.GetChild(i).position).ToArray();
        // Grouping pegs by height, in child order, gives five rows that alternate between two and
        // three pegs when there are three glasses.
        Assert.Equal(new[] { 2, 3, 2, 3, 2 }, pegs.GroupBy(p => p.y).Select(row => row.Count()));
        // Side walls stand at ±1.5, half a spacing outside the outer glasses. They are looked up
        // among the root objects because both share one name.
        Assert.Equal(new[] { 1.5f, -1.5f }, Engine.roots.Where(g => g.name == "Side(Clone)").Select(g => g.transform.position.x));
        Vector3 disc = Find("DISK").transform.position;
        Assert.True(disc.y > pegs.Max(p => p.y));
        Assert.InRange(disc.x, -1f, 1f);
    }

    [Fact]
    public void DragAimsTheDiscWithinTheOuterGlassesUnlessItStartsOnThePanel()
    {
        Board("Gin", "Rum", "Beer");
        float start = Find("DISK").transform.position.x;
        // A drag that starts on the panel leaves the disc where it was.
        Run("press 0.5 0 Panel", "drag 0.5 0", "release");
        Assert.Equal(start, Find("DISK").transform.position.x);
        Run("press 0.5 0");
        Assert.Equal(0.5f, Find("DISK").transform.position.x);
        // The arrow follows the disc, half a unit below it.
        Assert.Equal(Find("DISK").transform.position - new Vector3(0, 0.5f, 0), Find("STRELA").transform.position);
        // Dragging is clamped to the x range of the outer glasses, which is −1 to 1 here.
        Run("drag 9 0");
        Assert.Equal(1f, Find("DISK").transform.position.x);
        Run("drag -9 0");
        Assert.Equal(-1f, Find("DISK").transform.position.x);
    }

    [Fact]
    public void ButtonDropsTheDisc()
    {
        Board("Gin", "Rum");
        Run("click Button");
        Assert.True(Disc().useGravity);
        Assert.Equal("REPEAT", Find("Button").transform.Find("Text").GetComponent<Text>().text);
        Assert.Null(Find("STRELA"));
        Assert.False(Find("Main Camera").GetComponent<Glow11.Glow11>().enabled);
        Assert.Equal("DiscNew", Find("DISK").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("CaseNotGlow", Glass(2, "object_1").material.name);
    }

    [Fact]
    public void HitsPlayTheirSoundAndPushTheDisc()
    {
        PlayerPrefs.SetInt("VUDrinkoZvuk", 1);
        Board("Gin", "Rum");
        // A hit on a glass plays the glass sound and changes the disc's velocity; a hit on a peg
        // stub plays "poll" and changes it again.
        Run("click Button", "hit casa1");
        Assert.Equal(1, Count("sound: glass"));
        Vector3 pushed = Disc().velocity;
        Assert.NotEqual(Vector3.zero, pushed);
        Run("hit Stub(Clone)");
        Assert.Equal(1, Count("sound: poll"));
        Assert.NotEqual(pushed, Disc().velocity);
    }

    [Fact]
    public void DiscStayingInAGlassOverASecondWins()
    {
        PlayerPrefs.SetInt("VUDrinkoZvuk", 1);
        Board("Gin", "Rum", "Beer");
        // The disc stays in casa3 for 1.1 s, longer than one second, so it is frozen and DrinkUp
        // appears over that glass at x = 1.
        Run("click Button", "enter casa3", "wait 1.1");
        Assert.True(Disc().isKinematic);
        Assert.Equal(1, Count("sound: win"));
        Assert.Equal(new Vector3(1, -3, 0), Find("DrinkUp").transform.position);
        Assert.True(Find("DrinkUp").GetComponent<MeshRenderer>().enabled);
        Assert.True(Find("Main Camera").GetComponent<Glow11.Glow11>().enabled);
        Assert.Equal("CaseGlow", Glass(3, "object_1").material.name);
        // Only the winning glass keeps its drink label visible.
        Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(i => Glass(i, "drink").enabled));
    }

    [Fact]
    public void LeavingTheGlassResetsTheWinTimer()
    {
        Board("Gin", "Rum");
        // The disc spends 1.2 s in the glass in total, but never one second at a stretch, so there
        // is no win.
        Run("click Button", "enter casa1", "wait 0.6", "leave casa1", "wait 0.6");
        Assert.False(Disc().isKinematic);
        Run("enter casa1", "wait 0.6");
        Assert.False(Disc().isKinematic);
        // The timer restarted on re-entry: 0.6 + 0.5 = 1.1 s passes the one-second mark.
        Run("wait 0.5");
        Assert.True(Disc().isKinematic);
    }

    [Fact]
    public void RepeatReloadsTheBoardAndCountsDown()
    {
        Board("Gin", "Rum");
        int countdown = PlayerPrefs.GetInt("VUDrinkoCom");
        // The first press drops the disc and the second, now "REPEAT", reloads the board. Together
        // with the first load this makes two screen views, and the countdown falls by one.
        Run("click Button", "click Button", "wait 0.04");
        Assert.NotNull(Find("STRELA"));
        Assert.Equal(2, Count("analytics: screen view DRINKO_Igra"));
        Assert.Equal(countdown - 1, PlayerPrefs.GetInt("VUDrinkoCom"));
        // The countdown has run out but the ad has not loaded, as when offline: Repeat still reloads.
        PlayerPrefs.SetInt("VUDrinkoCom", 0);
        // Reflection swaps the controller's private interstitial for an ad that has not loaded;
        // with the countdown at zero, Repeat must still reload the board.
        typeof(Igra).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Find("KONTROLER").GetComponent<Igra>(), new InterstitialAd("offline"));
        Run("click Button", "click Button", "wait 0.04");
        Assert.NotNull(Find("STRELA"));
        Assert.Equal(3, Count("analytics: screen view DRINKO_Igra"));
    }

    [Fact]
    public void AdShowsOnceWhenTheCountdownRunsOut()
    {
        Board("Gin", "Rum");
        PlayerPrefs.SetInt("VUDrinkoCom", 0);
        // At zero, Repeat shows the interstitial, resets the countdown to 5–7 and does not reload,
        // so the arrow stays gone.
        Run("click Button", "click Button");
        Assert.Equal(1, Count("interstitial: ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"));
        Assert.InRange(PlayerPrefs.GetInt("VUDrinkoCom"), 5, 7);
        Assert.Null(Find("STRELA"));
        // The next press reloads the board without showing a second ad.
        Run("click Button", "wait 0.04");
        Assert.NotNull(Find("STRELA"));
        Assert.Equal(1, Count("interstitial: ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"));
    }

    [Fact]
    public void BackLeavesTheBoardForTheDrinkScreen()
    {
        Board("Gin", "Rum");
        Run("click Back", "wait 0.04");
        Assert.Equal("Podesavanje", Application.loadedLevelName);
        // The drink screen comes back with its five default rows, not the two rows used for the
        // board.
        Assert.Equal(new[] { "01.", "02.", "03.", "04.", "05." }, Rows());
    }

    [Fact]
    public void PegColoursChangeWithTimeAndDifferFromPegToPeg()
    {
        Board("Gin", "Rum");
        Transform tabla = Find("Tabla").transform;
        // Compares the first vertex colour of each peg mesh: two neighbouring pegs differ, and the
        // same peg changes after 0.2 s.
        Color first = tabla.GetChild(0).GetComponent<MeshFilter>().mesh.colors[0];
        Assert.NotEqual(first, tabla.GetChild(1).GetComponent<MeshFilter>().mesh.colors[0]);
        Run("wait 0.2");
        Assert.NotEqual(first, tabla.GetChild(0).GetComponent<MeshFilter>().mesh.colors[0]);
    }
}
