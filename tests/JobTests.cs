/*
 * Drives the example game end to end with xUnit facts: each loads a scene by name, feeds typed
 * command lines (wait, click, slide, press, drag, release) and reads the result back through
 * GameObject.Find and component fields. PlayerPrefs is the shared channel between scenes: Ingame
 * writes the mission keys before loading, and the home tests read the same keys back after a card
 * is clicked. Timings are measured in game seconds, where "wait 0.02" is one frame, so most
 * expected values are frame steps multiplied out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, then the rules they rest on: the scenes of the example, driven
// by its typed commands. The engine stand-in is one player loop, so the tests run one at a time.
public class JobTests
{
    /// <summary>
    /// Keyed by the icon material name a home card shows; the value is the distance and minutes
    /// text that card must show with it, compared as strings.
    /// </summary>
    static readonly Dictionary<string, (string, string)> missions = new Dictionary<string, (string, string)>
    {
        ["drug"] = ("50", "10"), ["bottle"] = ("80", "20"), ["bills"] = ("200", "30"), ["body"] = ("300", "13")
    };

    /// <summary>
    /// Registration and LoadPending run on every load, since tests load scenes several times in a
    /// row.
    /// </summary>
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Host.LoadPending();
    }

    // The keys that a chosen mission leaves for the ingame scene, then its first frame.
    static void Ingame(float target = 5000f, int fragility = 10, int leftTime = 6000)
    {
        // LEFTTIME is in seconds: 600 shows "10:00", and the default 6000 gives 100 minutes.
        PlayerPrefs.SetFloat("TARGETDIST", target);
        // Reset so the distance covered starts at zero on each run.
        PlayerPrefs.SetFloat("PLAYERDIST", 0f);
        PlayerPrefs.SetInt("LEFTTIME", leftTime);
        PlayerPrefs.SetInt("FRAGILITY", fragility);
        Load("ingame");
        // One frame, so the scene has read its keys before any assert.
        Run("wait 0.02");
    }

    static void Run(params string[] lines) => lines.ToList().ForEach(Commands.Execute);
    static T Part<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Text(string name) => Part<Text>(name).text;
    /// <summary>
    /// Counts Image parts named bars plus 1 to 7 whose alpha is 0; "Endu" checks Endu1 to Endu7.
    /// </summary>
    static int Hidden(string bars) => Enumerable.Range(1, 7).Count(i => Part<Image>(bars + i).color.a == 0);
    static string Material(string name) => Part<Image>(name).material.name;
    static float X(string name) => GameObject.Find(name).transform.position.x;
    static float Z(string name) => GameObject.Find(name).transform.position.z;

    // The road's step in one frame, read off a tile that is not about to loop.
    static float RoadStep()
    {
        // First throws if none of the three tiles lies above z 0; the result is positive while the
        // road moves toward negative z.
        var tile = new[] { "Road1", "Road2", "Road1(Clone)" }.Select(GameObject.Find).First(t => t.transform.position.z > 0f).transform;
        float z = tile.position.z;
        Run("wait 0.02");
        return z - tile.position.z;
    }

    // Between the lanes, where no traffic reaches the car.
    static void SteerClearOfTraffic() => Run("slide Handle 0.15", "wait 0.2", "release Handle 0 0");

    [Fact]
    public void HomeDealsEachCardOneOfTheFourMissions()
    {
        var seen = new HashSet<string>();
        // Twenty deals make it likely that every mission comes up, which the final count of 4
        // requires.
        for (int i = 0; i < 20; i++)
        {
            Load("home");
            Run("wait 0.02");
            for (int card = 1; card <= 3; card++)
            {
                var icon = Part<Image>($"Card{card}Icon").material.name;
                Assert.Equal(missions[icon], (Text($"Card{card}Dist"), Text($"Card{card}Time")));
                seen.Add(icon);
            }
        }
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void ClickingACardSavesItsMissionAndTheCarDrivesOffToIngame()
    {
        // Deleted first, so the later Contains proves this run wrote the file.
        File.Delete("PlayerPrefs.txt");
        Load("home");
        Run("wait 0.02", "click Card2", "wait 1");
        var (dist, minutes) = (Text("Card2Dist"), Text("Card2Time"));
        Assert.InRange(Z("HomeCar"), 10f, 30f);
        Assert.Equal(float.Parse(dist), PlayerPrefs.GetFloat("TARGETDIST", -1f));
        // Integer division: a "20" card must have saved LEFTTIME between 1200 and 1259.
        Assert.Equal(minutes, (PlayerPrefs.GetInt("LEFTTIME", -1) / 60).ToString());
        Assert.Contains("FRAGILITY", File.ReadAllText("PlayerPrefs.txt"));

        Run("wait 1.1");
        Assert.Equal(minutes, Text("TimeText").Split(':')[0]);
    }

    [Fact]
    public void TimeLimitShowsMinutesAndSecondsAndCountsDownEachSecond()
    {
        PlayerPrefs.DeleteKey("LEFTTIME");
        Load("ingame");
        Run("wait 0.02");
        // With the key deleted the clock falls back to 100 minutes.
        Assert.Equal("100:00", Text("TimeText"));

        Ingame(leftTime: 600);
        Assert.Equal("TimeLimit", Text("TimeMessage"));
        Assert.Equal("10:00", Text("TimeText"));
        Run("wait 1");
        Assert.Equal("9:59", Text("TimeText"));
        Run("wait 54");
        // 55 seconds after 600 leave 545, shown as 9:05 with seconds padded to two digits.
        Assert.Equal("9:05", Text("TimeText"));
    }

    [Fact]
    public void HandleSteersTheCarTheCameraFollowsAndReleaseCentresIt()
    {
        Ingame();
        Run("slide Handle 0.1", "wait 0.2");
        Assert.InRange(X("Car"), 0.1f, 0.3f);
        Assert.True(GameObject.Find("Car").transform.rotation.eulerAngles.y > 0f);

        // After release the slider returns to 0 and the car settles near x 1, with the camera
        // matching it to two decimals.
        Run("release Handle 0 0", "wait 3");
        Assert.Equal(0f, Part<Slider>("Handle").value);
        Assert.InRange(X("Car"), 0.95f, 1.05f);
        Assert.Equal(X("Car"), X("Camera"), 2);
    }

    [Fact]
    public void GearsLightEveryTenSecondsAndStopAtEight()
    {
        Ingame();
        SteerClearOfTraffic();
        Run("wait 10");
        Assert.Equal(("speedOn", "speedOff"), (Material("Speed1"), Material("Speed2")));
        // Road steps seen in these tests: 0.4 a frame with no gear lit, 0.45 with one, 0.8 with
        // all seven.
        Assert.Equal(0.45f, RoadStep(), 3);

        Run("wait 85");
        Assert.All(Enumerable.Range(1, 7), i => Assert.Equal("speedOn", Material("Speed" + i)));
        Assert.Equal(500f, Part<Slider>("Gauge").value);
        Assert.Equal(0.8f, RoadStep(), 3);
    }

    [Fact]
    public void RoadTilesScrollAndLoopFromMinusTwentyToForty()
    {
        Ingame();
        Assert.Equal(-0.4f, Z("Road1"), 3);
        // Road1 starts one 0.4 step below zero and its clone 20 units ahead; within a second Road1
        // passes -20 and is moved up to just below 40.
        Assert.Equal(19.6f, Z("Road1(Clone)"), 3);
        Run("wait 1");
        Assert.InRange(Z("Road1"), 39.5f, 40f);
    }

    [Fact]
    public void TrafficSpawnsInItsLaneAndIsRemovedPastMinusForty()
    {
        Ingame();
        Run("wait 14");
        var obstacle = GameObject.Find("Obstacle1(Clone)");
        Assert.Equal(-3f, obstacle.transform.position.x);
        float z = obstacle.transform.position.z;
        Run("wait 0.02");
        // Traffic moves 0.25 a frame, and after 8 more seconds it is gone from Host.Objects.
        Assert.Equal(0.25f, z - obstacle.transform.position.z, 3);
        Run("wait 8");
        Assert.DoesNotContain(obstacle, Host.Objects);
    }

    [Fact]
    public void HittingARailPushesTheCarBackFlashesAndCostsTwoGearsAndEndurance()
    {
        Ingame(fragility: 20);
        SteerClearOfTraffic();
        // Steering right for a second after 20 seconds of driving runs the car into the rail.
        Run("wait 20", "slide Handle 0.1", "wait 1", "release Handle 0 0");
        Assert.Contains("Vector1_e969=1", Part<RawImage>("FrontView").material.ToString());
        // Fragility 20 takes endurance from 100 to 80, which hides two bars.
        Assert.Equal(2, Hidden("Endu"));
        Assert.Equal("speedOff", Material("Speed1"));
        // With the gears lost the road is back to its 0.4 step.
        Assert.Equal(0.4f, RoadStep(), 3);

        Run("wait 10");
        Assert.InRange(X("Car"), 5.6f, 5.8f);
        Assert.Equal(("speedOn", "speedOff"), (Material("Speed1"), Material("Speed2")));
        // The flash is undone on wall-clock time, so the test sleeps for real instead of issuing a
        // wait.
        Thread.Sleep(1100);
        Run("wait 0.02");
        Assert.Contains("Vector1_e969=0", Part<RawImage>("FrontView").material.ToString());
    }

    [Fact]
    public void EnduranceBarsHideByBandsOfSixteenAndTheRunFailsAtSixteen()
    {
        Ingame(fragility: 4);
        // Fragility 4 takes 4 per hit, so the first hit leaves 96; bars hide once per band of 16,
        // so 20 still shows five hidden and 16 both hides the sixth and fails the run.
        var hiddenAt = new Dictionary<int, int> { [96] = 1, [80] = 2, [64] = 3, [48] = 4, [32] = 5, [20] = 5, [16] = 6 };
        for (int endurance = 96; endurance >= 16; endurance -= 4)
        {
            Part<CarController>("Car").DamageEffect(true);
            if (hiddenAt.TryGetValue(endurance, out var bars))
            {
                Assert.Equal(bars, Hidden("Endu"));
            }
            Assert.Equal(endurance <= 16 ? "Modal_fail" : null, Part<Animator>("Modal").state);
        }
    }

    [Fact]
    public void CoveringTheDistanceAdvancesTheBarsByBandsThenSucceeds()
    {
        Ingame(target: 50f);
        // Cumulative times 2, 4.66, 7.32, 9.98, 12.26 and 13.46 seconds give one more hidden bar
        // each, the sixth being the success.
        foreach (var (seconds, bars) in new[] { ("2", 1), ("2.66", 2), ("2.66", 3), ("2.66", 4), ("2.28", 5), ("1.2", 6) })
        {
            Run("wait " + seconds);
            Assert.Equal(bars, Hidden("Dist"));
            // The next bar still shows the plain "bar" sprite.
            Assert.Equal("bar", Part<Image>("Dist" + (bars + 1)).sprite.name);
            Assert.Equal(bars == 6 ? "Modal_success" : null, Part<Animator>("Modal").state);
        }
        // Hits after the success leave its result.
        Enumerable.Range(0, 9).ToList().ForEach(_ => Part<CarController>("Car").DamageEffect(true));
        // Nine hits at fragility 10 would leave endurance 10, below the failing 16, yet the modal
        // keeps the success.
        Assert.Equal(6, Hidden("Endu"));
        Assert.Equal("Modal_success", Part<Animator>("Modal").state);
    }

    [Fact]
    public void HomeButtonGoesBackToNewCardsWithTheKeysCleared()
    {
        Ingame();
        Run("click Home", "wait 0.04");
        // The -1 default comes back, so the key was deleted rather than overwritten.
        Assert.Equal(-1f, PlayerPrefs.GetFloat("TARGETDIST", -1f));
        Assert.Contains(Material("Card1Icon"), missions.Keys);
    }

    [Fact]
    public void DraggingOnThePadMovesTheCursorByTheOffset()
    {
        Ingame();
        Run("press Pad 100 100", "drag Pad 130 80");
        var cursor = Part<RectTransform>("Cursor").anchoredPosition;
        // The cursor moves by the drag offset: 130 - 100 and 80 - 100.
        Assert.Equal((30f, -20f), (cursor.x, cursor.y));
    }

    [Fact]
    public void GasButtonShowsItsTappedLookWhilePressed()
    {
        Ingame();
        Run("press Gas 0 0");
        Assert.Equal("gasTap", Material("Gas"));
        Run("release Gas 0 0");
        Assert.Equal("gasDef", Material("Gas"));
    }

    [Fact]
    public void WindowIsSetTo750x1624WindowedOnceTheFirstSceneLoads()
    {
        Load("home");
        Assert.Equal((750, 1624, false), (Screen.width, Screen.height, Screen.fullScreen));
    }
}
