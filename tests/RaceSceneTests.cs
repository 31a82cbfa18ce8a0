/*
 * Tests the race scene (scene 2) by building it through Host.Load and feeding one input line per
 * Host.Frame. After each frame they check the values CarRemoteControlC keeps in statics, the
 * enabled cameras, and the start zone's opponents. Every test starts with Host.Load(2), which
 * destroys whatever scene the previous test left. Tilt mode is chosen by a file in the test's own
 * data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Scene 2: CarRemoteControlC's touch controls and the opponents' start zone.</summary>
public class RaceSceneTests : SceneTest
{
    // Centres of the example's buttons on its 1280 x 720 screen (origin bottom left).
    private const string Left = "95 95", Right = "265 95", Accelerate = "1185 95", Brake = "1015 95";
    /// <summary>
    /// Each button centre is its rect's corner plus half its size. For CameraButton that is x =
    /// 1280 - 120 + 50 = 1210 and y = 720 - 120 + 50 = 650, with y counted up from the bottom like
    /// a touch. TiltModeBrake is the brake's place once tilt mode moves it.
    /// </summary>
    private const string CameraButton = "1210 650", SlowTime = "70 650", TiltModeBrake = "555 95";

    /// <summary>
    /// The same line is sent each frame, so a held touch stays down for all count frames.
    /// </summary>
    private static void Frames(int count, string line)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(line);
    }

    /// <summary>
    /// Looked up anew on each call, since Host.Load rebuilds every scene object.
    /// </summary>
    private static KGFTouch TouchElement()
    {
        return Host.Find("TouchElement").GetComponent<KGFTouch>();
    }

    [Fact]
    public void ThrottleAndBrakeStepByFrameAndLiftingResetsThem()
    {
        Host.Load(2);
        Frames(2, "touch " + Accelerate);
        // Two held frames give 0.08, so throttle is expected to grow by 0.04 per frame. A single
        // Brake frame later gives -0.04 from the reset zero.
        Assert.Equal(0.08f, CarRemoteControlC.motorInput, 5);
        Assert.False(TouchElement().enabled);
        Host.Frame("lift " + Accelerate);
        Assert.Equal(0, CarRemoteControlC.motorInput);
        Assert.True(TouchElement().enabled);
        Host.Frame("touch " + Brake);
        Assert.Equal(-0.04f, CarRemoteControlC.motorInput, 5);
    }

    /// <summary>
    /// At 0.04 per frame, 30 frames would reach 1.2, so the expected 1 checks the upper limit. 60
    /// frames down from 1 would reach -1.4, so the expected -1 checks the lower limit.
    /// </summary>
    [Fact]
    public void ThrottleAndSteeringStopAtOneAndMinusOne()
    {
        Host.Load(2);
        Frames(30, "touch " + Accelerate + " touch " + Right);
        Assert.Equal(1, CarRemoteControlC.motorInput);
        Assert.Equal(1, CarRemoteControlC.steerInput);
        Frames(60, "touch " + Brake + " touch " + Left);
        Assert.Equal(-1, CarRemoteControlC.motorInput);
        Assert.Equal(-1, CarRemoteControlC.steerInput);
    }

    [Fact]
    public void SteeringButtonsSteerAndALiftingFingerClearsIt()
    {
        Host.Load(2);
        Frames(2, "touch " + Left);
        // The single Right frame reads 0.04, not 0.08 - 0.04, which shows the lift left steering
        // at zero.
        Assert.Equal(-0.08f, CarRemoteControlC.steerInput, 5);
        Host.Frame("lift " + Left);
        Assert.Equal(0, CarRemoteControlC.steerInput);
        Host.Frame("touch " + Right);
        Assert.Equal(0.04f, CarRemoteControlC.steerInput, 5);
    }

    [Fact]
    public void LiftingOffAccelerateKeepsTheSteering()
    {
        // Lifting one finger while the other stays down clears only the throttle: steering keeps
        // its two-frame value of 0.08.
        Host.Load(2);
        Host.Frame("touch " + Right + " touch " + Accelerate);
        Host.Frame("touch " + Right + " lift " + Accelerate);
        Assert.Equal(0.08f, CarRemoteControlC.steerInput, 5);
        Assert.Equal(0, CarRemoteControlC.motorInput);
    }

    [Fact]
    public void TiltModeMovesTheBrakeHidesTheSteeringButtonsAndSteersByTilt()
    {
        // The file is written before Host.Load(2), so it already exists when the scene is built;
        // only its presence matters here, as it is left empty.
        File.WriteAllText(Path.Combine(data, "useAccelerometer.txt"), "");
        Host.Load(2);
        Assert.False(Host.Find("left").activeSelf);
        Assert.False(Host.Find("right").activeSelf);
        // Steering equals the tilt exactly rather than stepping, and the Left touch has no effect
        // because the left and right buttons are hidden.
        Host.Frame("tilt 0.3 touch " + TiltModeBrake + " touch " + Left);
        Assert.Equal(0.3f, CarRemoteControlC.steerInput);
        Assert.Equal(-0.04f, CarRemoteControlC.motorInput, 5);
        Host.Frame("tilt -0.5");
        Assert.Equal(-0.5f, CarRemoteControlC.steerInput);
    }

    [Fact]
    public void CameraButtonSwapsTheDepth2And3Cameras()
    {
        Host.Load(2);
        // An empty first frame lets the scene's Update run before the cameras are counted.
        Host.Frame("");
        Assert.Equal(3, Assert.Single(Camera.allCameras).depth);
        Host.Frame("click " + CameraButton);
        Assert.Equal(2, Assert.Single(Camera.allCameras).depth);
        Host.Frame("click " + CameraButton);
        Assert.Equal(3, Assert.Single(Camera.allCameras).depth);
    }

    [Fact]
    public void AClickOffTheCameraButtonChangesNoCamera()
    {
        Host.Load(2);
        Host.Frame("");
        // The screen centre (640, 360) lies outside the camera button's rect, which spans 1160 to
        // 1260 across and 600 to 700 up.
        Host.Frame("click 640 360");
        Assert.Equal(3, Assert.Single(Camera.allCameras).depth);
    }

    [Fact]
    public void SlowTimeButtonSetsTheEffectUntilAFingerLifts()
    {
        Host.Load(2);
        Host.Frame("touch " + SlowTime);
        Assert.True(CarRemoteControlC.effect);
        Assert.False(TouchElement().enabled);
        // timeScale is set by hand so the lift can be seen putting it back to 1.
        Time.timeScale = 0.3f;
        Host.Frame("lift " + SlowTime);
        Assert.False(CarRemoteControlC.effect);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKeyLoadsSceneZero()
    {
        Host.Load(2);
        // Host.Frame ends with BuildLoaded, so scene 0 is already built when this call returns.
        Host.Frame("back");
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Host.Find("SelectCar"));
        Assert.Null(Host.Find("CarRemoteControl"));
    }

    [Fact]
    public void TheBikeIsSpawnedAtItsPlace()
    {
        Host.Load(2);
        Vector3 bike = Host.Find("Bike(Clone)").transform.position;
        // Comparing tuples checks all three coordinates exactly.
        Assert.Equal((358.0773f, 5.081829f, -238.7616f), (bike.x, bike.y, bike.z));
    }

    [Fact]
    public void APlayerInTheZoneStartsTheOpponentsFromTheirStartPose()
    {
        Host.Load(2);
        // AICar2 starts at (10, 0, 0). The move leaves it at (5, 0, 5) with velocity (-5, 0, 5),
        // which the start must undo.
        Host.Frame("move AICar2 5 0 5");
        Host.Frame("enter Player");
        Host.Frame("enter Player");
        Host.Frame("enter Player");
        Host.Frame("");
        GameObject opponent = Host.Find("AICar2");
        Assert.Equal(10, opponent.transform.position.x);
        Assert.Equal(0, opponent.transform.position.z);
        Assert.Equal(0, opponent.GetComponent<Rigidbody>().velocity.z);
        Assert.All(Host.Find("StartZone").GetComponent<startCars>().gameObects, o => Assert.True(o.activeSelf));
        Assert.True(Host.Find("StartZone").GetComponent<startCars>().areStarted);
    }

    [Fact]
    public void StayingInTheZoneLeavesAStartedOpponentWhereItDrove()
    {
        Host.Load(2);
        Host.Frame("enter Player");
        // Words are handled in order, so the move happens before the second enter; the opponents
        // are already started by then, and AICar1 stays at x 5.
        Host.Frame("move AICar1 5 0 5 enter Player");
        Assert.Equal(5, Host.Find("AICar1").transform.position.x);
    }

    [Fact]
    public void AnOpponentInTheZoneStartsNothing()
    {
        Host.Load(2);
        Host.Frame("enter AICar1");
        Assert.False(Host.Find("StartZone").GetComponent<startCars>().areStarted);
        // AICar1 also shows the opponents are inactive once the scene's Start has run.
        Assert.False(Host.Find("AICar1").activeSelf);
    }

    [Fact]
    public void LeavingTheZoneParksTheOpponentsAndAllowsANewStart()
    {
        Host.Load(2);
        // The empty frames give the zone's coroutines time to finish after enter and after leave.
        foreach (string line in new[] { "enter Player", "", "", "", "leave Player", "", "" })
            Host.Frame(line);
        Assert.All(Host.Find("StartZone").GetComponent<startCars>().gameObects, o => Assert.False(o.activeSelf));
        Host.Frame("");
        Host.Frame("enter Player");
        Assert.True(Host.Find("AICar1").activeSelf);
    }
}
