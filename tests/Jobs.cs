/*
 * End-to-end xUnit tests that drive the game through the Play base class, which sends text
 * commands such as tap, wait, enter, exit, place, axis, back and show to a fresh Host for each
 * test. Each command string goes through Host.Do, and Do returns only the output those commands
 * printed. Tests then check that output together with PlayerPrefs, object activity, component
 * fields and static fields of game scripts. Level opens a level from the select screen, waits out
 * its instruction and taps to start, and Won holds the commands that win level 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Menu and level select screens, starting from empty PlayerPrefs.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void MainMenuTogglesSettingsOpensTheStoreAndQuitsOnTheSecondBack()
    {
        Do("tap music", "tap sound");
        // A stored 1 means off: after one tap each, both keys read 1 and the music and bus sound
        // objects are inactive.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("MusicON"), PlayerPrefs.GetInt("Sound")));
        Assert.False(Named("BGMusic").activeSelf || Named("busSound").activeSelf);
        // While sound is off, its button shows the texture named sound_1.
        Assert.Equal("sound_1", Get<GUITexture>("sound").texture.name);
        Do("tap music", "tap sound");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("MusicON"), PlayerPrefs.GetInt("Sound")));
        Assert.True(Named("BGMusic").activeSelf && Named("busSound").activeSelf);
        // Tapping more prints the store address it opens.
        Assert.Contains("url: https://play.google.com/store/apps/developer?id=Sample+Publisher", Do("tap more"));
        Assert.DoesNotContain("quit", Do("back"));
        // The first back prints no quit; half a second later, a second back does.
        Assert.Contains("quit", Do("wait 0.5", "back"));
    }

    [Fact]
    public void LevelSelectShowsLevelsUpToMissionClearAndLoadsOnlyThose()
    {
        PlayerPrefs.SetInt("MissionClear", 1);
        string shown = Do("tap play", "show");
        Assert.Contains("scene: LevelSelectionHill", shown);
        Assert.Contains("level1 [", shown);
        Assert.DoesNotContain("level2 [", shown);
        // A level above MissionClear loads no scene, yet its number is still stored in level.
        Assert.DoesNotContain("scene:", Do("tap locked2"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Contains("scene: MainMenuHill", Do("tap back"));
        Assert.Contains("scene: hill", Do("tap play", "tap level1"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void LevelSelectAfterTheLastLevelShowsAllTenAndTheBackKeyWorks()
    {
        // 10 is the last level, so the list must reach level9 without printing an exception.
        PlayerPrefs.SetInt("MissionClear", 10);
        string shown = Do("tap play", "show");
        Assert.DoesNotContain("exception", shown);
        Assert.Contains("level9 [", shown);
        // Back must return to the main menu, and the 0.3 s wait leaves time for that.
        Assert.Contains("scene: MainMenuHill", Do("back", "wait 0.3"));
    }
}

/// <summary>
/// Play inside a level: instruction, pickups, checkpoints, winning and failing.
/// </summary>
public class LevelTests : Play
{
    [Fact]
    public void LevelShowsItsInstructionForFiveSecondsThenTheTapThenCountsDown()
    {
        PlayerPrefs.SetInt("MissionClear", 2);
        // Removing carriage returns makes the expected text match whatever line ending the output
        // uses; the 2 is printed on the line right after the scene.
        Assert.Contains("scene: hill\n2\n", Do("tap play", "tap level2").Replace("\r", ""));
        Assert.True(Named("mission2").activeSelf);
        Assert.False(Named("mission0").activeSelf);
        // At 4.5 s the instruction is still up, and at 5.5 s it is gone and the tap prompt shows,
        // with the timer held at two minutes until the tap.
        string during = Do("wait 4.5", "show");
        Assert.Contains("inst2: ", during);
        Assert.DoesNotContain("inst0", during);
        Assert.DoesNotContain("tap [", during);
        string after = Do("wait 1", "show");
        Assert.DoesNotContain("inst2", after);
        Assert.Contains("tap [", after);
        Assert.Contains("timer: 02 : 00", after);
        // Two minutes less 1.5 s, 118.5 s, shows as 01 : 58.
        Assert.Contains("timer: 01 : 58", Do("tap tap", "wait 1.5", "show"));
    }

    [Fact]
    public void PickupStopCountsAfterThreeSecondsAndRestartsAtFiveWhenLeftEarly()
    {
        // Level(0) also sets MissionClear to 0.
        Level(0);
        Do("enter pickup0_1", "wait 1");
        CarControl bus = Get<CarControl>("Bus");
        // After one second inside the pickup zone, the bus brake is full on, the wait prompt shows
        // and the officers start moving toward the bus.
        Assert.Equal(1, bus.brakeInput);
        Assert.True(Named("tapWait").activeSelf && Named("pickup0_1_officer2").activeSelf);
        Assert.True(Get<MoveTowardsBus>("pickup0_1_officer1").enabled);
        Assert.Equal(0.2f, Get<Animator>("pickup0_1_officer1").floats["speed"]);
        Do("exit pickup0_1");
        // Leaving early sets the required stay to 5 s.
        Assert.Equal(5, Get<TriggerAndpick>("pickup0_1").stayTime);
        Do("enter pickup0_1", "wait 4.5");
        // After re-entering, nothing is picked at 4.5 s; at 5.0 s the count reaches 1, the bus is
        // put in gear, the zone is destroyed and the officer stands at the bus position.
        Assert.Equal(0, TriggerAndpick.pickcounter);
        Assert.Contains("pickcounter =1", Do("wait 0.5"));
        Assert.Equal(1, bus.gearInput);
        Assert.Null(Named("pickup0_1"));
        Assert.False(Named("tapWait").activeSelf);
        Assert.Equal(Named("Bus").transform.position, Named("pickup0_1_officer1").transform.position);
    }

    [Fact]
    public void CheckpointHoldsTheBusCountsAndSwitchesTheCameraToFollow()
    {
        Level(4);
        Do("enter checkpoint4_1");
        Assert.Equal(1, GameManager.checkPoint);
        CarControl bus = Get<CarControl>("Bus");
        // In order: motor 0, brake 1, handbrake 1, gear 0.
        Assert.Equal((0f, 1f, 1f, 0), (bus.motorInput, bus.brakeInput, bus.handbrakeInput, bus.gearInput));
        Assert.True(Get<CamSmoothFollow>("Main Camera").enabled);
        Assert.False(Get<CamMouseOrbit>("Main Camera").enabled || Get<CamFixTo>("Main Camera").enabled);
        Do("wait 3");
        Assert.Null(Named("checkpoint4_1"));
        Assert.False(Named("taskFail").activeSelf);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(2, 2)]
    public void RightCheckpointsAndPickupsWinAndRaiseMissionClearOnlyForTheNewestLevel(int missionClear, int raised)
    {
        // Case (0, 1): winning level 0 with MissionClear 0 raises it to 1. Case (2, 2): level 0 is
        // older than the newest cleared level, so 2 is kept.
        Level(0, missionClear);
        // Won is one string of commands separated by semicolons.
        Do(Won.Split(';'));
        Assert.True(Named("taskComp").activeSelf);
        Assert.Equal(raised, PlayerPrefs.GetInt("MissionClear"));
    }

    [Theory]
    [InlineData("enter checkpoint0_1")]
    [InlineData("wait 61")]
    [InlineData("enter BoaderLine")]
    public void LevelFailsOnAnEarlyCheckpointTimeoutOrFallAndTheNextTryStartsClean(string command)
    {
        Level(0);
        // Each case fails: reaching the checkpoint before the pickup, letting the timer run past
        // 60 s, or entering the border line. No scene loads within 0.1 s.
        Assert.DoesNotContain("scene:", Do(command, "wait 0.1"));
        Assert.True(Named("taskFail").activeSelf);
        Assert.False(Named("HUD").activeSelf || Named("mission0").activeSelf);
        // The replay waits 5.1 s to pass the instruction, then taps to start.
        Do("tap overReplay", "wait 5.1", "tap tap", "wait 1");
        // fall is static, so this checks that the replay cleared the flag left by the fall case.
        Assert.False(BoaderLine.fall);
        Assert.False(Named("taskFail").activeSelf);
    }

    [Fact]
    public void ReplayAfterAFailedPickupCanBeWon()
    {
        Level(3);
        // The first try fails by going to the checkpoint after only one of the two pickups; the
        // replay collects both pickups and then wins.
        Do("enter pickup3_1", "wait 3.1", "enter checkpoint3_1", "tap overReplay", "wait 5.1", "tap tap",
            "enter pickup3_1", "wait 3.1", "enter pickup3_2", "wait 3.1", "enter checkpoint3_1");
        Assert.True(Named("taskComp").activeSelf);
    }
}

public class ScreenTests : Play
{
    /// <summary>
    /// Setups are semicolon-separated command strings that each test splits before calling Do.
    /// </summary>
    const string Failed = "enter checkpoint0_1", Paused = "tap pause;wait 0.3";

    [Theory]
    [InlineData(Won, "winReplay", "hill")]
    [InlineData(Won, "winNext", "LevelSelectionHill")]
    [InlineData(Won, "winHome", "MainMenuHill")]
    [InlineData(Won, "taskReplay", "hill")]
    [InlineData(Won, "taskNext", "hill")]
    [InlineData(Failed, "overReplay", "hill")]
    [InlineData(Failed, "overHome", "MainMenuHill")]
    [InlineData(Paused, "pauseReplay", "hill")]
    [InlineData(Paused, "pauseQuit", "MainMenuHill")]
    public void ScreenButtonsLoadTheirScenesAtNormalTime(string setup, string button, string scene)
    {
        Level(0);
        Do(setup.Split(';'));
        Assert.Contains("scene: " + scene, Do("tap " + button));
        // The pause screen sets timeScale to 0.001, so every button must restore it to 1 before
        // loading.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FailScreenQuitButtonQuits()
    {
        Level(0);
        // The leading newline makes quit match only at the start of a printed line.
        Assert.Contains("\nquit", Do("enter checkpoint0_1", "tap overQuit"));
    }

    [Fact]
    public void WinScreenHomeButtonIsSilentWithSoundOff()
    {
        // A Sound value of 1 means sound is off, as tapping sound sets it in the menu test.
        PlayerPrefs.SetInt("Sound", 1);
        Level(0);
        Do(Won.Split(';'));
        Assert.DoesNotContain("sound: button_click", Do("tap winHome"));
    }

    [Fact]
    public void PauseShowsTheWindowSlowsTimeAndHidesTheHudUntilResumed()
    {
        Level(0);
        Do(Paused.Split(';'));
        Assert.True(Named("pauseWindow").activeSelf);
        // Paused time runs at 0.001 rather than 0, and the listener volume is muted.
        Assert.Equal((0.001f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.False(Named("HUD").activeSelf || Named("missions").activeSelf || Get<GUITexture>("pause").enabled);
        Do("tap resume");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.True(Named("HUD").activeSelf && Named("missions").activeSelf && Get<GUITexture>("pause").enabled);
        // The resume button is hidden once tapped, and the host reports a tap on a hidden object.
        Assert.Contains("resume is not shown", Do("tap resume"));
    }

    [Fact]
    public void HudHandbrakeHornAndSiren()
    {
        Level(0);
        CarControl bus = Get<CarControl>("Bus");
        bus.motorInput = 1;
        Do("tap handbrake");
        // Handbrake on: motor 0, brake 1, handbrake 1. Handbrake off: motor -1, brake 0, handbrake
        // 0.
        Assert.Equal((0f, 1f, 1f), (bus.motorInput, bus.brakeInput, bus.handbrakeInput));
        Do("tap handbrake");
        Assert.Equal((-1f, 0f, 0f), (bus.motorInput, bus.brakeInput, bus.handbrakeInput));
        Assert.Contains("sound: horn", Do("tap horn"));
        Assert.Contains("sound: siren", Do("tap siren"));
        Assert.Equal("siren_1", Get<GUITexture>("siren").texture.name);
        Do("tap siren");
        // A second siren tap turns it off, setting SoundFlag to 0 and the texture to siren_0.
        Assert.Equal((0, "siren_0"), (Get<SirenBtn>("siren").SoundFlag, Get<GUITexture>("siren").texture.name));
        PlayerPrefs.SetInt("Sound", 1);
        Assert.DoesNotContain("sound:", Do("tap horn", "tap siren"));
    }
}

/// <summary>
/// Scripts running in the level world: cars, traffic, people, lights and waypoints.
/// </summary>
public class WorldTests : Play
{
    [Fact]
    public void CarsShiftByWheelRpmAndDriveTheirWheels()
    {
        Level(0);
        WheelCollider left = Get<WheelCollider>("myCar_colliderFL"), right = Get<WheelCollider>("myCar_colliderFR");
        left.rpm = right.rpm = 1200;
        Do("wait 0.02");
        // One 0.02 s step with the front wheels at 1200 rpm gives 1500 torque; at 400 rpm it gives
        // 1000.
        Assert.Equal(1500, left.motorTorque);
        left.rpm = right.rpm = 400;
        Do("wait 0.02");
        Assert.Equal(1000, right.motorTorque);
        Get<WheelCollider>("playerCar_colliderFL").rpm = Get<WheelCollider>("playerCar_colliderRL").rpm = 1200;
        Do("axis Vertical 1", "axis Horizontal -1");
        // With the player car's wheels at 1200 rpm, full throttle gives the rear wheel 300 torque,
        // and full left steer turns the front wheels to -12.
        Assert.Equal(300, Get<WheelCollider>("playerCar_colliderRR").motorTorque);
        Assert.Equal(-12, Get<WheelCollider>("playerCar_colliderFL").steerAngle);
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Do("axis Horizontal 0", "wait 1");
        // With the axis at 0, a tilt of 0.2 on x steers the front wheels to 12 within a second.
        Assert.Equal(12, Get<WheelCollider>("playerCar_colliderFR").steerAngle);
        Do("place myCar_colliderFL 5 5 5");
        // The wheel mesh follows its collider 0.2 lower on y.
        Assert.Equal(new Vector3(5, 4.8f, 5), Named("myCar_wheelFL").transform.position);
        MyCar car = Get<MyCar>("myCar");
        car.StartCoroutine(car.LoadMainMenu());
        // LoadMainMenu loads the main menu within one 0.02 s step.
        Assert.Contains("scene: MainMenuHill", Do("wait 0.02"));
    }

    [Fact]
    public void TrafficDrivesWaitsStopsForTheBusAndDrivesBack()
    {
        Level(0);
        // The truck starts at (-100, 0, 0), reaches z 20 within 3 s and is destroyed within 8
        // more.
        Assert.Equal(new Vector3(-100, 0, 0), Named("truck").transform.position);
        Assert.False(Get<MoveTowards>("controlCar").enabled);
        Assert.Equal(Named("vanStop").transform.position, Named("van").transform.position);
        MoveTowards traffic = Get<MoveTowards>("traffic");
        // The int cast truncates x, which puts the bus beside the traffic car, close enough to
        // stop it.
        Do("place Bus " + (int)traffic.transform.position.x + " 0 0");
        float stopped = traffic.transform.position.x;
        Do("wait 1");
        Assert.False(traffic.enabled);
        Assert.Equal(stopped, traffic.transform.position.x);
        Do("place Bus 0 0 0", "wait 1");
        Assert.True(traffic.enabled);
        // Once the bus leaves, the car moves on by more than 9 units within one second.
        Assert.True(traffic.transform.position.x > stopped + 9);
        Do("wait 2");
        Assert.Equal(new Vector3(-100, 0, 20), Named("truck").transform.position);
        Do("wait 8");
        Assert.Null(Named("truck"));
    }

    [Fact]
    public void PeopleWalkPatrolInALoopAndFireAndPoliceLightsAlternate()
    {
        Level(0);
        Assert.Equal("Walking", Get<Animation>("officer").playing);
        HashSet<float> red = new HashSet<float>(), blue = new HashSet<float>();
        // 50 steps of 0.02 s cover one second; each light should take only the values 0 and 4 and
        // show both of them.
        for (int i = 0; i < 50; i++)
        {
            Do("wait 0.02");
            red.Add(Get<Light>("redLight").intensity);
            blue.Add(Get<Light>("blueLight").intensity);
        }
        Assert.Equal(new HashSet<float> { 0, 4 }, red);
        Assert.Equal(new HashSet<float> { 0, 4 }, blue);
        // A bus at the officer's z makes the officer switch from walking to firing.
        Do("place Bus 0 0 " + (int)Named("officer").transform.position.z);
        Assert.Equal("Fire_standing", Get<Animation>("officer").playing);
        Do("wait 10");
        // After 10 seconds the walker's current target is walkerTarget1.
        Assert.Same(Named("walkerTarget1").transform, Get<ai>("walker").currentTarget);
    }

    [Fact]
    public void WayPointChainStartsAtItsFirstAndAimsAtTheNextWithinSixUnits()
    {
        Level(0);
        WayPoint first = Get<WayPoint>("waypoint1");
        Assert.Same(first, WayPoint.start);
        // Taking the first point at z 30: from z 23 the distance is 7, so that point stays the
        // target; from z 25 it is 5, under six, so the next point at z 60 is returned.
        Assert.Equal(new Vector3(0, 0, 30), first.CalculateTargetPosition(new Vector3(0, 0, 23)));
        Assert.Equal(new Vector3(0, 0, 60), first.CalculateTargetPosition(new Vector3(0, 0, 25)));
    }
}
