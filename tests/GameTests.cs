/*
 * Plays the game through Program's Load, Tap, Key and Wait, then checks the resulting objects, the
 * loaded level, physics and time values, and the console output. Each test's constructor redirects
 * Console output into a StringWriter, which Output reads back, and resets the time scale. The
 * helpers find active objects by name prefix, tap objects at their screen positions, launch a
 * single chosen shape, or open the pause menu. Parallel runs are turned off because every test
 * shares static state: the console, UnityEngine.Player, Time.timeScale and
 * GameController.missCount.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    System.IO.StringWriter output = new System.IO.StringWriter();
    string Output { get { return output.ToString(); } }
    public GameTests()
    {
        System.Console.SetOut(output);
        // Resetting the time scale here keeps a test that changes it from affecting the tests that
        // run after it.
        UnityEngine.Time.timeScale = 1;
    }
    static UnityEngine.GameObject Find(string name)
    {
        // The first active object whose name starts with the given text is returned, so "Slice"
        // matches "Slice to Begin" and an inactive template is never returned.
        return UnityEngine.Player.objects.Find(o => o.name.StartsWith(name) && o.activeInHierarchy);
    }
    static void TapOn(string name)
    {
        // This throws when no active object has the name, which makes a test fail at the tap
        // rather than later on.
        UnityEngine.Vector3 p = UnityEngine.Camera.main.WorldToScreenPoint(Find(name).transform.position);
        Program.Tap(p.x, p.y);
    }
    static UnityEngine.GameObject Launch(int shape)
    {
        Program.Load("easyLove");
        LoveShapeGenerator generator = Find("generator").GetComponent<LoveShapeGenerator>();
        // Reducing the generator's list to one shape makes every launch spawn that shape. The 0.8
        // second wait covers the generator's 0.5 second start time.
        generator.LoveShapes = new UnityEngine.GameObject[] { generator.LoveShapes[shape] };
        Program.Wait(0.8f);
        return Find(generator.LoveShapes[0].name + "(Clone)");
    }
    static void Pause(string level)
    {
        Program.Load(level);
        Program.Key("Escape");
        // Escape opens the level's retry menu, and the 0.3 second wait gives it time to appear.
        Program.Wait(0.3f);
    }
    [Fact]
    public void TitleScreenPlaysOpensMoreGamesAndQuits()
    {
        Program.Load("Tittle");
        Program.Tap(300, 220);
        // The level stays the title after 0.45 seconds but has changed to Menu 0.1 second later,
        // so the change happens between the two checks.
        Program.Wait(0.45f);
        Assert.Equal("Tittle", UnityEngine.Application.loadedLevelName);
        Program.Wait(0.1f);
        Assert.Equal("Menu", UnityEngine.Application.loadedLevelName);
        Program.Load("Tittle");
        Program.Tap(300, 160);
        Program.Key("Escape");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=torvaNia\nQuit", Output);
    }
    [Fact]
    public void BackAndEscapeInTheMenuLoadTheTitle()
    {
        Program.Load("Menu");
        Program.Tap(730, 50);
        Assert.Equal("Tittle", UnityEngine.Application.loadedLevelName);
        Program.Load("Menu");
        Program.Key("Escape");
        // Splitting the output and subtracting one counts how many times a load of the title level
        // was printed.
        Assert.Equal(3, Output.Split("LoadLevel Tittle").Length - 1);
    }
    [Fact]
    public void SlicingALevelButtonLoadsItsLevelOnceItFalls()
    {
        Program.Load("Menu");
        TapOn("easyButton");
        // The button's tag changes as soon as it is cut, but the level loads only about a second
        // later.
        Assert.Equal("Finish", Find("easyButton").tag);
        Program.Wait(0.5f);
        Assert.Equal("Menu", UnityEngine.Application.loadedLevelName);
        Program.Wait(1);
        Assert.Contains("Play GameController\nLoadLevel easyLove\nESTA ENTRANDO ACA easyLove", Output);
    }
    [Fact]
    public void TheGeneratorLaunchesEveryShapeUpIntoView()
    {
        Program.Load("easyLove");
        Program.Wait(0.3f);
        UnityEngine.Transform launched = UnityEngine.Player.objects.Find(o => o.name.EndsWith("(Clone)")).transform;
        UnityEngine.Vector3 velocity = launched.rigidbody.velocity;
        // The launch speed upward must lie between 50 and 60.3, and the launched shape must still
        // be on the 480-pixel-high screen 0.5 seconds later.
        Assert.InRange(velocity.y, 50, 60.3f);
        Program.Wait(0.5f);
        Assert.InRange(UnityEngine.Camera.main.WorldToScreenPoint(launched.position).y, 0, 480);
        LoveShapeGenerator generator = Find("generator").GetComponent<LoveShapeGenerator>();
        float tilt = 0;
        for (int i = 0; i < 60; i++)
        {
            generator.genLoveShapes();
            tilt = System.Math.Max(tilt, System.Math.Abs(generator.love.transform.up.x));
        }
        // The value up.x is the sine of the launch tilt, so a largest value between 0.1 and 0.14
        // means the largest tilt is about 5.7 to 8 degrees.
        Assert.InRange(tilt, 0.1f, 0.14f);
        foreach (UnityEngine.GameObject shape in generator.LoveShapes)
        Assert.NotNull(Find(shape.name + "(Clone)"));
    }
    [Fact]
    public void SlicingAShapeScoresOnce()
    {
        UnityEngine.GameObject shape = Launch(0);
        TapOn("love(Clone)");
        UILabel score = Find("score").GetComponent<UILabel>();
        Assert.Equal("Points: 1", score.text);
        Assert.True(shape.GetComponent<divideAndExplosive>().isDown);
        Assert.NotNull(Find("splash0(Clone)"));
        Assert.Contains("Play GameController", Output);
        float y = shape.transform.position.y;
        // A second cut on the same shape and a tap on empty space both leave the score unchanged,
        // and the shape keeps falling.
        TapOn("love(Clone)");
        Program.Tap(700, 300);
        Assert.Equal("Points: 1", score.text);
        Assert.True(shape.transform.position.y < y);
    }
    [Fact]
    public void SlicingABombEndsTheGame()
    {
        UnityEngine.GameObject bomb = Launch(2);
        TapOn("bomb(Clone)");
        Assert.DoesNotContain(bomb, UnityEngine.Player.objects);
        Assert.NotNull(Find("splash5(Clone)"));
        // Cutting the bomb destroys it, shows the last splash, sets gravity to -8000, shakes the
        // camera and saves the score. The retry menu appears between 1.4 and 1.6 seconds later.
        Assert.Equal(-8000, UnityEngine.Physics.gravity.y);
        Assert.NotNull(Find("Main Camera").GetComponent<shakeGameObjectPosition>());
        Assert.Contains("PlayerPrefs easyLove = Points: 0", Output);
        Program.Wait(1.4f);
        Assert.Null(Find("retryMenuEasy"));
        Program.Wait(0.2f);
        Assert.NotNull(Find("retryMenuEasy"));
    }
    [Fact]
    public void ThreeMissesEndTheGameAndTheLaunches()
    {
        Program.Load("easyLove");
        Program.Wait(5.5f);
        GameController controller = Find("GameController").GetComponent<GameController>();
        Assert.Same(controller.missTex[3], controller.missMaterial.mainTexture);
        // Splitting the output into four parts means the miss sound played three times.
        Assert.Equal(4, Output.Split("Play missDisplay").Length);
        Assert.NotNull(Find("retryMenuEasy"));
        Program.Wait(3);
        Assert.Equal(3, GameController.missCount);
        // Three seconds after the third miss, the miss count is still 3 and no cuttable copy of a
        // shape remains.
        Assert.Null(UnityEngine.Player.objects.Find(o => o.name.EndsWith("(Clone)") && o.tag == "cutble"));
    }
    [Fact]
    public void ASlicedShapeLeavingTheViewIsNoMiss()
    {
        UnityEngine.GameObject shape = Launch(0);
        TapOn("love(Clone)");
        // Moving the camera sideways puts the cut shape out of view; the shape is then removed
        // without counting a miss.
        Find("Main Camera").transform.Translate(480, 0, 0);
        Program.Wait(0.1f);
        Assert.DoesNotContain(shape, UnityEngine.Player.objects);
        Assert.Equal(0, GameController.missCount);
    }
    [Fact]
    public void PauseButtonOpensTheLevelsRetryMenu()
    {
        Program.Load("hardLove");
        Program.Tap(35, 40);
        // Wait(0.02f) runs two frames, which is enough for the tap at the pause control to open
        // the retry menu.
        Program.Wait(0.02f);
        Assert.Equal(-8000, UnityEngine.Physics.gravity.y);
        Assert.NotNull(Find("retryMenuHard"));
    }
    [Fact]
    public void RetryMenuReloadsTheLevelScoringNothing()
    {
        Pause("easyLove");
        Assert.Contains("PlayerPrefs NivelJugado = easyLove", Output);
        TapOn("retryButton");
        // Reloading the level from the retry menu shows this score text rather than the "Points:
        // 0" text the builder sets.
        Assert.Equal("  Points :: 0", Find("score").GetComponent<UILabel>().text);
        Program.Wait(1.5f);
        Assert.Contains("ESTA ENTRANDO ACA easyLove", Output);
    }
    [Fact]
    public void APauseButtonSetsTimeScaleAndLoadsNothing()
    {
        Pause("easyLove");
        UnityEngine.Time.timeScale = 1;
        TapOn("pauseButton");
        Program.Wait(2);
        // The pause button sets the time scale to 2 and prints its level name, but no level load
        // is printed for it.
        Assert.Equal(2, UnityEngine.Time.timeScale);
        Assert.Contains("ESTA ENTRANDO ACA pause", Output);
        Assert.DoesNotContain("LoadLevel pause", Output);
    }
    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Pause("easyLove");
        Program.Tap(500, 100);
        Assert.EndsWith("OpenURL https://play.google.com/store/apps/developer?id=torvaNia\n", Output);
    }
    [Fact]
    public void MenuTextFlashesBackgroundFillsAndBloomFollowsWidth()
    {
        UnityEngine.Screen.width = 1024;
        Program.Load("Menu");
        // The width is changed after loading, so the background, which stays 1024 wide, must have
        // been sized during the load.
        UnityEngine.Screen.width = 800;
        Assert.True(Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled);
        Assert.Equal(1024, Find("background").GetComponent<UnityEngine.GUITexture>().pixelInset.width);
        SortedSet<string> texts = new SortedSet<string>();
        for (int i = 0; i < 30; i++)
        {
            Program.Wait(1 / 60f);
            texts.Add(Find("Slice").GetComponent<UnityEngine.GUIText>().text);
        }
        // Over 30 frames the text shows both values; the sorted set puts the empty text first.
        Assert.Equal(new[] { "", "Slice to Begin" }, texts);
    }
    [Fact]
    public void GameEffectsRunTheirCourse()
    {
        UnityEngine.GameObject shape = Launch(0), background = Find("background");
        Assert.Null(Find("Heart"));
        Assert.Contains(background.renderer.material.mainTexture, background.GetComponent<randomTextureChanger>().TexArray);
        Assert.NotEqual(1, background.transform.rotation.w);
        float pulse = shape.transform.localScale.x;
        TapOn("love(Clone)");
        Assert.NotEqual(pulse, shape.transform.localScale.x);
        UnityEngine.GameObject splash = Find("splash0(Clone)"), piece = Find("piece"), particle = Find("particle");
        float rise = piece.transform.position.y;
        Program.Wait(0.1f);
        Assert.Contains(splash.renderer.material.mainTexture, splash.GetComponent<splashTextureChange>().textures);
        // Within a tenth of a second the splash has faded slightly, and its piece has risen,
        // shrunk and faded, along with the shrinking particle.
        Assert.InRange(splash.renderer.material.GetColor("_TintColor").a, 0.9f, 0.99f);
        Assert.True(piece.transform.position.y > rise && piece.transform.localScale.x < 1 && piece.renderer.material.color.a < 1 && particle.transform.localScale.x < 1);
        Program.Wait(0.5f);
        Assert.DoesNotContain(piece, UnityEngine.Player.objects);
        Assert.Equal(60, Find("score").transform.position.x);
        Program.Wait(2.5f);
        Assert.DoesNotContain(splash, UnityEngine.Player.objects);
        Program.Key("Escape");
        Program.Wait(1 / 60f);
        UnityEngine.Transform menu = Find("retryMenuEasy").transform;
        // The menu starts at 30 degrees, with a rotation w of cos 15° ≈ 0.966. A w above 0.9999
        // means less than about 1.6 degrees of tilt remains.
        Assert.True(menu.localScale.x < 0.2f && menu.rotation.w < 0.99f);
        Program.Wait(1);
        Assert.True(menu.localScale.x > 0.8f && menu.rotation.w > 0.9999f);
    }
}
