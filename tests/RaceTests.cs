using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 16 to 28 of shared/jobs.md, through the example's track scenes.</summary>
public class RaceTests : EngineTest
{
    static levelControll Race { get { return Script<levelControll>(); } }
    static string Hud(string name) { return Find(name).guiText.text; }
    static Vector3 Position(string name) { return Find(name).transform.position; }

    /// <summary>Loads a track and clicks continue on the pre-race menu.</summary>
    static void Start(int map)
    {
        Host.Begin(Track(map));
        Click("continue");
    }

    static void Drive(params string[] triggers) { foreach (string t in triggers) Program.Drive(t); }

    /// <summary>The start crossing, then every lap; the last lap ends the race.</summary>
    static void FinishRace(int position)
    {
        Program.Send("fcPlayerPos " + position);
        Drive("lapTrigger3");
        for (int lap = 0; lap < 3; lap++) Drive("lapTrigger1", "lapTrigger2", "lapTrigger3");
        Host.Run(0.5f);
    }

    [Fact]
    public void RaceStartsWithTheChosenCarCountdownAndHeldCars()
    {
        PlayerPrefs.SetInt("carToLoadData", 3);
        Host.Begin(Track(0));
        GameObject car = Race.spawnCar;
        Assert.Equal(("tuned_falcon_player(Clone)", 2.2f), (car.name, Race.speedCoeficient));
        Assert.Equal((0f, -5f), (car.transform.position.x, car.transform.position.z));
        Assert.Contains("texture count3", Host.Drawn);
        Host.Run(1.1f);
        Assert.Contains("texture count2", Host.Drawn);
        Assert.All(Host.Scene.Select(g => g.GetComponent<AICar_Script>()).Where(a => a != null), a => Assert.False(a.canMove));
        Host.Run(3.4f);
        Assert.DoesNotContain(Host.Drawn, d => d.StartsWith("texture count"));
        Assert.All(Host.Scene.Select(g => g.GetComponent<AICar_Script>()).Where(a => a != null), a => Assert.True(a.canMove));
        Program.Speed(30);
        Host.Run(0.2f);
        Assert.Equal(("LAP 1/3", "SPEED 66 MPH", "POS 0/4"), (Hud("textLapWhite"), Hud("textSpeedWhite"), Hud("textPosWhite")));
    }

    [Fact]
    public void TimedRaceCountsDownAndStopsAtZero()
    {
        Host.Begin(Track(Scenes.TimedTracks[0]));
        Assert.Equal("TIME LEFT: 01 00 00", Hud("textPosWhite"));
        Host.Run(6.5f);
        Assert.InRange(Race.timeRaceSeconds, 58f, 59f);
        Assert.StartsWith("TIME LEFT: 00 5", Hud("textPosWhite"));
        Race.timeRaceSeconds = 0.3f;
        for (int i = 0; i < 5; i++) Race.Countdown();
        Assert.Equal(0f, Race.timeRaceSeconds);
        Assert.Equal("01 15 03", Race.FormatTime(75.37f));
    }

    [Fact]
    public void HudShowsWrongWayAndTheChosenControlsPauseButtonPauses()
    {
        Start(0);
        Assert.DoesNotContain("button pauseButton", Host.Drawn);
        Program.Send("fcWrongWay true");
        Host.Frames(1);
        Assert.Contains("texture wrongWay", Host.Drawn);

        PlayerPrefs.SetInt("carControllTypeData", 1);
        Start(0);
        Assert.Contains("button pauseButton", Host.Drawn);
        Host.Tap(Screen.width - 10, Screen.height - 10);
        Assert.True(Script<ingameMenu>().paused);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void LapsCountOnlyInOrderAndTheFirstRoundStartsTiming()
    {
        Start(0);
        Drive("lapTrigger3");
        Assert.Equal((1, 1), (Script<roundCountMain>().loopCount, Race.numberLoop));
        Drive("lapTrigger2", "lapTrigger1", "lapTrigger3", "lapTrigger2", "lapTrigger1", "lapTrigger3");
        Drive("lapTrigger1", "lapTrigger2", "lapTrigger1", "lapTrigger3");
        Assert.Equal(1, Race.numberLoop);
        Drive("lapTrigger2", "lapTrigger2", "lapTrigger3");
        Assert.Equal(2, Race.numberLoop);
        Host.Frames(10);
        Assert.Equal("LAP 2/3", Hud("textLapWhite"));
    }

    [Fact]
    public void RaceEndShowsTheResultAndTheEndMenuGoesOn()
    {
        PlayerPrefs.SetInt("unlockedMapsData", 5);
        Start(0);
        FinishRace(1);
        Assert.Equal(("result1st", 0f), (Skin("resultPlane"), Time.timeScale));
        Assert.True(Find("mainMenuEnd").active && Find("nextRaceEnd").active && Find("restartEnd").active);
        Assert.Equal(Track(1), PlayerPrefs.GetInt("NextLevelData"));
        Click("nextRaceEnd");
        Settle();
        Assert.Equal("track1", Application.loadedLevelName);

        FinishRace(2);
        Assert.False(Find("nextRaceEnd").active);
        Click("restartEnd");
        Settle();
        Assert.Equal(("track1", false), (Application.loadedLevelName, Race.endMenuOn));

        Click("continue");
        FinishRace(4);
        Click("mainMenuEnd");
        Settle();
        Assert.Equal("mainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ResultFollowsThePositionOrTheClock()
    {
        string[] expected = { "result1st", "result2nd", "result3rd", "result4th", "resultInTime", "resultTimeOver" };
        for (int i = 0; i < 6; i++)
        {
            Time.timeScale = 1;
            Host.Begin(Track(i < 4 ? 0 : Scenes.TimedTracks[0]));
            Race.playerPosition = i + 1;
            Race.timeRaceSeconds = i == 5 ? 0 : 10;
            Race.numberLoop = 3;
            Race.StartCoroutine(Race.MainLoopCount());
            Host.Run(0.5f);
            Assert.Equal((expected[i], i == 0 || i == 4), (Skin("resultPlane"), Race.canContinueNextrace));
        }
    }

    [Fact]
    public void SaveTrackStateStoresTheNextLevelByMode()
    {
        Host.Begin(Track(0));
        Race.saveTrackState();
        Assert.Equal(1, PlayerPrefs.GetInt("NextLevelData"));
        PlayerPrefs.SetInt("unlockedMapsData", 2);
        Race.saveTrackState();
        Assert.Equal(Track(1), PlayerPrefs.GetInt("NextLevelData"));

        PlayerPrefs.DeleteAll();
        Race.selectedCarrier = 1;
        Race.saveTrackState();
        Assert.Equal((1, 1, Track(1)), (PlayerPrefs.GetInt("track0isAlreadyPlayedData"), PlayerPrefs.GetInt("unlockedMapsData"), PlayerPrefs.GetInt("NextLevelData")));
        PlayerPrefs.SetInt("NextLevelData", 9);
        Race.saveTrackState();
        Assert.Equal((1, 9), (PlayerPrefs.GetInt("unlockedMapsData"), PlayerPrefs.GetInt("NextLevelData")));

        Host.Begin(Playground);
        Race.saveTrackState();
        Assert.Equal(1, PlayerPrefs.GetInt("NextLevelData"));
    }

    [Fact]
    public void PauseMenuContinuesRestartsAndReturnsToTheTrackGroups()
    {
        Host.Begin(Track(0));
        Assert.True(Find("continue").active);
        Click("continue");
        Assert.False(Find("continue").active);
        Host.Key("escape");
        Assert.Equal((true, 0f), (Script<ingameMenu>().paused, Time.timeScale));
        Assert.True(AudioListener.pause);
        Host.Key("escape");
        Assert.Equal((false, 1f), (Script<ingameMenu>().paused, Time.timeScale));
        Host.Tap(10, Screen.height - 10);
        Assert.True(Script<ingameMenu>().paused);
        Click("restart");
        Assert.Equal(Track(0), PlayerPrefs.GetInt("LevelToLoadData"));
        Settle();
        Assert.Equal("track0", Application.loadedLevelName);
        Click("continue");
        Host.Key("escape");
        Click("mainMenu");
        Assert.Equal(("loadingLevel", 1f), (Application.loadedLevelName, Time.timeScale));
        Settle();
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.True(Find("mapPoint1").active);
    }

    [Fact]
    public void MutedGameStaysSilentThroughPauseAndContinue()
    {
        PlayerPrefs.SetInt("MuteData", 1);
        Start(0);
        Host.Key("escape");
        Host.Key("escape");
        Assert.False(Script<ingameMenu>().paused);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void StartLightsStepAndPositionShowsAfterSixSeconds()
    {
        Start(0);
        Program.Send("fcPlayerPos 2");
        Assert.Equal(("lights0", " "), (Skin("semafor"), Hud("playerPos")));
        Host.Run(3.1f);
        Assert.Equal("lights1", Skin("semafor"));
        Host.Run(3.4f);
        Assert.Equal("lights4", Skin("semafor"));
        Program.Send("fcPlayerPos 2");
        Assert.Equal("POS 2/4", Hud("playerPos"));
        Program.Send("fcEndAiRace");
        Assert.Equal(" ", Hud("playerPos"));
    }

    static AICar_Script AI(string name) { return Find(name).GetComponent<AICar_Script>(); }

    [Fact]
    public void AICarsTakeTheirCapsSkinsAndWaypoints()
    {
        Host.Begin(Track(Scenes.ReversedTrack));
        Assert.Equal((60f, 11f), (AI("TruckAI(Clone)").maxSpeedVelocity, AI("TruckAI(Clone)").steerSize));
        Assert.Equal((65f, 8f), (AI("AI_stix(Clone)").maxSpeedVelocity, AI("AI_stix(Clone)").steerSize));
        Assert.Equal((50f, 7f), (AI("205AI(Clone)").maxSpeedVelocity, AI("205AI(Clone)").steerSize));
        Assert.Equal(new[] { -4f, 0f, 4f }, new[] { "205AI(Clone)", "TruckAI(Clone)", "AI_stix(Clone)" }.Select(n => Find(n).transform.position.x));
        Assert.Matches("^205_diff[2-6]$", Find("205AI(Clone)").GetComponent<AICarManagerTextures>().mainTexture.name);
        Assert.Equal(new[] { "wp3", "wp2", "wp1", "wp0" }, AI("TruckAI(Clone)").waypoints.Select(w => w.name));
        Assert.All(Script<waypointManager>().waypoints, w => Assert.False(w.renderer.enabled));
        Assert.Equal(180f, Find("wp0").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AICarsSteerAndShiftOnceReleased()
    {
        Host.Begin(Track(0));
        AICar_Script ai = AI("TruckAI(Clone)");
        Host.Run(4.5f);
        Assert.True(ai.FrontLeftWheel.motorTorque > 0);
        Assert.Equal(ai.steerSize * ai.inputSteer, ai.FrontLeftWheel.steerAngle);
        ai.FrontLeftWheel.rpm = ai.FrontRightWheel.rpm = 1000;
        ai.Update();
        Assert.Equal(1, ai.CurrentGear);
        ai.CurrentGear = 3;
        ai.FrontLeftWheel.rpm = ai.FrontRightWheel.rpm = 300;
        ai.Update();
        Assert.Equal(0, ai.CurrentGear);
        ai.FrontLeftWheel.rpm = ai.FrontRightWheel.rpm = 100;
        ai.Update();
        Assert.Equal(0, ai.CurrentGear);
        for (int i = 0; i < 200; i++)
        {
            ai.randomWaypointPos();
            Assert.DoesNotContain(ai.randomPos, new[] { -1, 0, 1 });
        }
    }

    [Fact]
    public void StuckAICarIsPutBackUnlessTheRaceIsOver()
    {
        Host.Begin(Track(0));
        AICar_Script ai = AI("AI_stix(Clone)");
        Host.Run(4.4f);
        ai.transform.position = new Vector3(50, 0, 50);
        Host.Run(2f);
        Assert.Equal(50f, ai.transform.position.x);
        Host.Run(3f);
        Assert.Contains(ai.transform.position, ai.waypoints.Select(w => w.position));
        Program.Send("stopCarAfterRace");
        Host.Run(3f);
        ai.transform.position = new Vector3(50, 0, 50);
        Host.Run(5f);
        Assert.Equal((50f, true), (ai.transform.position.x, ai.rigidbody.isKinematic));
    }

    [Fact]
    public void OffTrackCarIsPutBackFacingTheNextPoint()
    {
        Start(0);
        Assert.True(Find("cp0").collider.isTrigger);
        Assert.NotNull(Find("cp0").GetComponent<detectCollisionEnterCP>());
        Program.Drive("0", "60");
        Host.Run(1.1f);
        Transform car = Race.spawnCar.transform;
        Assert.Equal((200f, 0f), (car.position.x, car.position.z));
        Assert.Equal(270f, car.eulerAngles.y, 1);

        Drive("cp0");
        Program.Drive("0", "100");
        Host.Run(1.1f);
        Assert.Equal((0f, 100f), (car.position.x, car.position.z));
        Program.Drive("60", "100");
        Host.Run(1.1f);
        Assert.Equal((0f, 0f, 0f), (car.position.x, car.position.z, car.eulerAngles.y));
    }

    [Fact]
    public void ControlPointsWrapInBothDirections()
    {
        Host.Begin(Track(0));
        detectLeavRaceArea area = Script<detectLeavRaceArea>();
        Transform[] cp = area.ControlPoints;
        area.checkOnTrack();
        foreach (int i in new[] { 0, 1, 2, 3 }) area.CPKolize(cp[i]);
        Assert.Equal(("cp3", "cp0"), (area.CheckPoint1.name, area.CheckPoint2.name));
        area.CPKolize(cp[2]);
        Assert.Equal("cp0", area.CheckPoint2.name);

        Host.Begin(Track(Scenes.ReversedTrack));
        area = Script<detectLeavRaceArea>();
        area.checkOnTrack();
        Assert.Equal(("cp0", "cp3"), (area.CheckPoint1.name, area.CheckPoint2.name));
        foreach (int i in new[] { 3, 2, 1, 0 }) area.CPKolize(area.ControlPoints[i]);
        Assert.Equal(("cp0", "cp3"), (area.CheckPoint1.name, area.CheckPoint2.name));
    }

    [Fact]
    public void AllowedDistanceFromTheLineCanChange()
    {
        Start(0);
        Program.Drive("0", "40");
        Host.Run(1.1f);
        Assert.Equal(40f, Race.spawnCar.transform.position.z);
        Program.Send("fcNewDistance 30");
        Host.Run(1.1f);
        Assert.Equal(0f, Race.spawnCar.transform.position.z);
    }

    class EndMenuProbe : MonoBehaviour
    {
        public bool? won;
        void endMenuOn(bool w) { won = w; }
    }

    [Fact]
    public void GateCrasherCountsDownAddsGatesOnceAndDecidesAtTheEnd()
    {
        Start(Scenes.GateCrasherTrack);
        var probe = (EndMenuProbe)Host.Scene.First().AddComponent(typeof(EndMenuProbe));
        gateCrasherControll gates = Script<gateCrasherControll>();
        Host.Run(8.4f);
        Assert.Equal((28f, "00:28"), (gates.points, Hud("gateCrasher")));
        Drive("gate1", "gate1");
        Assert.Equal(30f, gates.points);

        Program.Speed(20);
        Drive("crashGate");
        GameObject part = Find("crashPart1");
        Assert.Equal(0.1f, part.rigidbody.mass);
        Assert.True(part.rigidbody.velocity.y > 0);
        Host.Run(3.1f);
        Assert.Null(Find("crashGate"));

        gates.points = gates.minPoints;
        Drive("gateEnd");
        Assert.Equal((false, " "), (probe.won, Hud("gateCrasher")));
        Host.Run(2);
        Assert.Equal(10f, gates.points);
        gates.points = 11;
        gates.fcEndCrashGateRace();
        Assert.True(probe.won);
        Assert.Equal("02:05", gates.FormatTime(125.7f));
    }

    [Fact]
    public void FadesCoverTheCameraAndGo()
    {
        Host.Begin(Track(0));
        Material cover = Find("Cube").renderer.sharedMaterial;
        Assert.Equal("Main Camera", Find("Cube").transform.parent.name);
        Host.Run(2);
        Assert.InRange(cover.GetColor("_TintColor").a, 0.4f, 0.6f);
        Host.Run(2.5f);
        Assert.Null(Find("Cube"));

        Program.Send("BlackIn");
        Host.Run(0.6f);
        Color black = Find("Cube").renderer.sharedMaterial.GetColor("_TintColor");
        Assert.Equal((0f, true), (black.r, black.a > 0.3f && black.a < 0.7f));
        Host.Run(1);
        Assert.Null(Find("Cube"));
        Program.Send("WhiteInLong");
        Host.Run(3);
        Assert.NotNull(Find("Cube"));
        Host.Run(3);
        Assert.Null(Find("Cube"));
    }

    [Fact]
    public void QualityFollowsFogAndTheLevel()
    {
        QualitySettings.SetQualityLevel(5, true);
        Host.Begin(Track(0));
        qualitySettings q = Script<qualitySettings>();
        Assert.True(q.bloom.enabled && q.ssaoe.enabled && q.aaEffect.enabled && q.mainCameraObject.hdr && RenderSettings.fog);
        Assert.Equal(1f, q.sceneLight.shadowStrength);

        QualitySettings.SetQualityLevel(2, true);
        Host.Begin(Track(0));
        q = Script<qualitySettings>();
        Assert.False(q.bloom.enabled || q.ssaoe.enabled || q.aaEffect.enabled || q.mainCameraObject.hdr);

        Application.platform = RuntimePlatform.Android;
        Host.Begin(Track(0));
        Assert.Equal((false, 0.46f), (RenderSettings.fog, Script<qualitySettings>().sceneLight.shadowStrength));
        PlayerPrefs.SetInt("FogONData", 1);
        Host.Begin(Track(0));
        Assert.True(RenderSettings.fog);
    }

    [Fact]
    public void TouchControlsAreSizedPlacedShownAndCleared()
    {
        Host.Begin(Track(0));
        Assert.False(Find("brake").active);
        Assert.Null(Find("brake").guiTexture.texture);
        Host.Run(4.1f);
        Assert.True(Find("brake").active);

        Application.platform = RuntimePlatform.Android;
        Screen.dpi = 0;
        Host.Begin(Track(0));
        Rect r = Find("brake").guiTexture.pixelInset;
        Assert.Equal((Screen.width - 60f, 254f, 60f, 60f), (r.x, r.y, r.width, r.height));
        Assert.Equal("brake", Find("brake").guiTexture.texture.name);
        Program.Send("stopCarAfterRace");
        Assert.Null(Find("brake").guiTexture.texture);
        Assert.Null(Find("handBrake").guiTexture.texture);
    }

    [Fact]
    public void HiddenRenderersStayOffAndThePlayerCarWearsTheChosenSkin()
    {
        PlayerPrefs.SetInt("205Dataskin", 3);
        Host.Begin(Track(0));
        Assert.False(Find("hiddenMesh").renderer.enabled || Find("carShadow").renderer.enabled);
        Component[] parts = Race.spawnCar.GetComponentsInChildren(typeof(Renderer));
        Assert.All(parts, p => Assert.Equal("205_diff5", ((Renderer)p).material.mainTexture.name));
    }
}
