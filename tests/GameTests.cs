/*
 * Play restarts the engine through Game.Start and runs the loading frame, so each test begins on a
 * fresh yx1 whose scripts start at the first Run. Run then holds the same keys for a number of
 * frames. Tests set fields on the live components between runs and check what the scripts leave
 * after a counted number of frames, so the expected numbers depend on those exact counts. Static
 * fields such as CarController.kais and uiyoux.shengming are not reset by Engine.Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each of the game's features, then the rules they rest on; each runs level yx1 as
// the start program builds it. The engine is one static scene, so the tests share one class and
// run one at a time.
public class GameTests
{
    // The menu choices, then the loading screen's frame: level yx1 is loaded, not yet started.
    static void Play(params string[] choices)
    {
        Game.Start(choices);
        Engine.Frame();
    }

    /// <summary>
    /// Keys held across every frame of one Run count as pressed only on its first frame, since
    /// GetKeyDown compares against the previous frame's keys; an empty Run releases them all.
    /// </summary>
    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    static T Find<T>() where T : Component => (T)Object.FindObjectOfType(typeof(T));
    /// <summary>
    /// The AI car is built first in yx1 and the player prefabs are kept out of the scene, so the
    /// first active CarController is the AI's.
    /// </summary>
    static CarController Ai => Find<CarController>();
    static CarController Player => GameObject.Find(ProjectileLauncher.SharedTargetName).GetComponent<CarController>();

    [Fact]
    public void RaceStartsOnTheFirstFrameWithThreeLives()
    {
        Play();
        Run(1);
        // One frame of yx1 is enough for uiyoux to raise kais from 0 to 1 and to set three lives.
        Assert.Equal(1, CarController.kais);
        Assert.Equal(3, uiyoux.shengming);
    }

    [Fact]
    public void CarChoiceSpawnsThatCarAtRestAndTheCameraFollowsIt()
    {
        Play("2");
        Run(1);
        // Choice 2 spawns a clone of the second prefab at the launcher's position (-8, 0, 0), and
        // the clone keeps the name fll5mb.
        var car = GameObject.Find("fll5mb");
        Assert.Equal(Find<ProjectileLauncher>().transform.position, car.transform.position);
        Assert.Equal(new Vector3(), car.GetComponent<Rigidbody>().velocity);
        Assert.Same(car.transform, Find<SmoothFollow>().target);
        // Choice 7 is past the four cars, so the AI car is left as the only CarController.
        Play("7");
        Run(1);
        Assert.Single(Engine.scene, go => go.GetComponent<CarController>());
    }

    [Fact]
    public void BodyTakesItsMenuColourInTheFresnelShader()
    {
        Play("1", "2");
        Run(1);
        var material = Player.renderer.material;
        Assert.Equal("AboutCG 101/Reflective/Fresnel 3 Tones Side color-blend", material.shader.name);
        foreach (var property in new[] { "_Color", "_Color_1", "_Color_2" })
            Assert.Equal(Color.red, material.GetColor(property));
    }

    [Fact]
    public void BodyWithNoMenuColourKeepsItsIndexAndIndexTenLeavesTheColours()
    {
        Play("1", "2");
        // The prefab is edited before the first yx1 frame, so the clone copies duix e and
        // ColorIndex 4; with no menu colour for e, index 4 shows as yellow.
        var body = Find<ProjectileLauncher>().projectilea.GetComponent<bians>();
        body.duix = "e";
        body.ColorIndex = 4;
        Run(1);
        Assert.Equal(Color.yellow, Player.renderer.material.GetColor("_Color_1"));
        Play("1", "10");
        Run(1);
        // With colour 10 nothing is set, and GetColor gives the all-zero default for a property
        // never set.
        Assert.Equal(new Color(), Player.renderer.material.GetColor("_Color_1"));
    }

    [Fact]
    public void LoadingScreenShowsItsLabelAndLoadsTheChosenLevel()
    {
        // Only loading and yx1 are registered, so level 5 leaves the loading scene in place with
        // its label showing.
        Play("1", "1", "5");
        Assert.Contains("加载中…", Engine.labels);
        Assert.Equal("loading", Engine.level);
        Play("1", "1", "1");
        Assert.Equal("yx1", Engine.level);
    }

    [Fact]
    public void PlayerDrivesSteersAndBrakes()
    {
        Play();
        Run(30, "w");
        var car = Player;
        // The figures fit speed rising by 0.001 a frame and z growing by each frame's speed: 0.001
        // × (1 + … + 30) = 0.465.
        Assert.Equal(0.03f, car.speed, 4);
        Assert.Equal(0.465f, car.transform.position.z, 3);
        // -8 is the launcher's x, where the car spawned.
        Assert.Equal(-8f, CarController.LastX);
        Run(3, "w", "a");
        Assert.Equal("azuoz", car.animation.played);
        // A left turn takes yaw below 0, which Transform wraps to just under 360.
        Assert.Equal(359.07f, car.transform.localEulerAngles.y, 2);
        Assert.Equal(car.transform.localEulerAngles.y, CarController.cejdy, 2);
        Run(1, "w", "a");
        Assert.Equal("azuo", car.animation.played);
        Assert.Equal(1, GameObject.Find("azuod").light.intensity);
        // Swapping w and a for s switches the left light off and the brake light scda on; the next
        // frame, with no keys, lowers speed by 0.0008.
        Run(1, "s");
        Assert.Equal("azuoh", car.animation.played);
        Assert.Equal(0, GameObject.Find("azuod").light.intensity);
        Assert.Equal(1, GameObject.Find("ascda").light.intensity);
        Assert.Equal(0.0272f, car.speed, 4);
        Run(1);
        Assert.Equal(0.0264f, car.speed, 4);
        Run(100, "down");
        Assert.InRange(car.speed, -0.286f, -0.28f);
    }

    [Fact]
    public void BoostLiftsTheCapAndDrainsTheMeter()
    {
        Play();
        Run(21);
        var car = Player;
        Assert.Equal(1, car.danqil);
        car.danqil = 50;
        car.speed = 0.15f;
        // Ten boosted frames take speed from 0.15 to 0.159 and the meter from 50 to 43.7, 0.63 a
        // frame.
        Run(10, "w", "f");
        Assert.Equal(0.159f, car.speed, 4);
        Assert.Equal(43.7f, car.danqil, 3);
        // A meter of 0.5 is too low, so boost switches off and speed falls from 0.159 to 0.157 in
        // one frame even with w held.
        car.danqil = 0.5f;
        Run(1, "w");
        Assert.Equal(0, car.danqifang);
        Assert.Equal(0.157f, car.speed, 4);
    }

    [Fact]
    public void BoostNeedsMoreThanThreeAndTheMeterStopsAt180()
    {
        Play();
        Run(1);
        var car = Player;
        car.danqil = 3;
        // Exactly 3 is not enough to switch boost on.
        Run(1, "f");
        Assert.Equal(0, car.danqifang);
        car.danqil = 179.5f;
        // 0.5 short of the cap with danqitt at 20, one frame lands on 180 and not past it.
        car.danqitt = 20;
        Run(1);
        Assert.Equal(180, car.danqil);
    }

    [Fact]
    public void CarSoundsPlayAboveTheirSpeeds()
    {
        Play();
        Run(1);
        var car = Player;
        car.speed = 0.6f;
        // At 0.6, braking stays silent; the empty frame after it releases s, so the next s counts
        // as a new press.
        Run(1, "s");
        Assert.False(car.audio.isPlaying);
        Run(1);
        // At 0.63 braking plays the skid clip and at 0.55 turning plays the turn clip; a frame
        // with no keys stops the sound.
        car.speed = 0.63f;
        Run(1, "s");
        Assert.Same(car.shacsy, car.audio.clip);
        Assert.True(car.audio.isPlaying);
        car.speed = 0.55f;
        Run(1, "right");
        Assert.Same(car.TurnClip, car.audio.clip);
        Assert.True(car.audio.isPlaying);
        Run(1);
        Assert.False(car.audio.isPlaying);
    }

    [Fact]
    public void AiAcceleratesBoostsAndTurnsToItsTarget()
    {
        Play();
        Run(11);
        var ai = Ai;
        Assert.Equal(0.012f, ai.speed, 4);
        // With nandu 0.5 the AI's speed levels off between 0.073 and 0.077 after 100 frames.
        ai.nandu = 0.5f;
        Run(100);
        Assert.InRange(ai.speed, 0.073f, 0.077f);
        Assert.InRange(ai.BoostThreshold, 60, 179);
        // One more than its own threshold turns the AI's boost on.
        ai.danqil = ai.BoostThreshold + 1;
        Run(1);
        Assert.Equal(1, ai.danqifang);
        // Toward a target 90 away the AI turns 2 degrees a frame and reaches 90 on frame 46; with
        // 7 degrees to go it gets only to 96 in 10 frames, so the last degrees turn slower.
        ai.TargetYaw = 90;
        Run(1);
        Assert.Equal(2, ai.transform.localEulerAngles.y, 3);
        Run(45);
        Assert.Equal(90, ai.transform.localEulerAngles.y, 3);
        ai.TargetYaw = 97;
        Run(10);
        Assert.Equal(96, ai.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void AiTurnsTheShortWayAcrossZero()
    {
        Play();
        Run(1);
        var ai = Ai;
        // 350 to 10 goes up through 360 to 352 and 10 to 350 goes down to 8: 20 degrees the short
        // way, 2 a frame.
        foreach (var (from, to, turned) in new[] { (350, 10, 352f), (10, 350, 8f) })
        {
            ai.transform.localEulerAngles = new Vector3(0, from, 0);
            ai.HeadingDeg = from;
            ai.TargetYaw = to;
            Run(1);
            Assert.Equal(turned, ai.transform.localEulerAngles.y, 3);
        }
    }

    [Fact]
    public void TrackZonesActOnEntryAndClearIsInZoneOnExit()
    {
        Play();
        Run(1);
        var car = Player;
        var start = car.transform.position;
        // One frame inside the zone's box sends OnTriggerEnter and one frame back at the spawn
        // point sends OnTriggerExit; the car's Rigidbody is what lets the pair be tested.
        void Visit(Component zone)
        {
            car.transform.position = zone.transform.position;
            Run(1);
            Assert.Equal(1, car.IsInZone);
            car.transform.position = start;
            Run(1);
            Assert.Equal(0, car.IsInZone);
        }
        // The first TurnZone in the scene is turn1, whose zhuanwanmby is 90.
        Visit(Find<TurnZone>());
        Assert.Equal(90, car.TargetYaw);
        // The car takes the push zone's PushAmount of 0.01.
        Visit(Find<PushZone>());
        Assert.Equal(0.01f, car.jiasd);
        car.speed = 0.1f;
        Visit(Find<pzting>());
        Assert.Equal(0, car.speed);
        Assert.Equal(0, car.jiasd);
        car.speed = 0.1f;
        car.jiasd = 0.001f;
        Visit(Find<DeathZone>());
        Assert.Equal(0, car.speed);
        Assert.Equal(0, car.jiasd);
        Assert.Equal(1, CarController.kais);
        // The AI entering the death zone takes every life and sets kais to 3, while the player's
        // visit left kais at 1.
        Ai.transform.position = Find<DeathZone>().transform.position;
        Run(1);
        Assert.Equal(0, uiyoux.shengming);
        Assert.Equal(3, CarController.kais);
    }

    [Fact]
    public void ThreeLapsEndTheRaceAndEveryCarStops()
    {
        Play();
        // 3500 frames let the AI finish three laps, after which kais is 2 and both cars stand
        // still.
        Run(3500, "w");
        Assert.Equal(3, Ai.quans);
        Assert.Equal(40, Ai.LapProgress);
        Assert.Equal(2, CarController.kais);
        Assert.Equal(0, Ai.speed);
        Assert.Equal(0, Player.speed);
        var sounds = Find<djssy>();
        Assert.Same(sounds.AlertClip, sounds.audio.clip);
    }

    [Fact]
    public void LapCountsOnlyAfterCheckpointEight()
    {
        Play();
        Run(1);
        var car = Player;
        // A 10 before any 8 counts nothing, 8 then 10 counts one lap, and staying at 10 does not
        // count again.
        foreach (var (checkpoint, laps) in new[] { (10, 0), (8, 0), (10, 1), (10, 1) })
        {
            car.LapCheckpoint = checkpoint;
            Run(1);
            Assert.Equal(laps, car.quans);
        }
    }

    [Fact]
    public void ParkingAtTheMarkerFinishes()
    {
        Play();
        Run(1);
        var car = Player;
        // An offset of (1, 0, -1) from the marker is close enough, but yaw 3 does not finish and
        // yaw 1 does.
        car.transform.position = Find<mbpdwin>().transform.position + new Vector3(1, 0, -1);
        car.transform.localEulerAngles = new Vector3(0, 3, 0);
        Run(2);
        Assert.Equal(1, CarController.kais);
        car.transform.localEulerAngles = new Vector3(0, 1, 0);
        Run(2);
        Assert.Equal(2, CarController.kais);
    }

    [Fact]
    public void FlippedCarIsSetUprightAfter160Frames()
    {
        Play();
        Run(1);
        var car = Player.transform;
        car.localEulerAngles = new Vector3(0, 0, 90);
        // The car is still on its side after 160 frames; on frame 161 it is set upright and lifted
        // to y 4.
        Run(160);
        Assert.Equal(90, car.localEulerAngles.z);
        Run(1);
        Assert.Equal(0, car.localEulerAngles.z);
        Assert.Equal(4, car.position.y);
    }

    [Fact]
    public void CameraKeysPickModesAndTheCameraFollowsTheCar()
    {
        Play();
        Run(1);
        var follow = Find<SmoothFollow>();
        var car = Player.transform;
        // Key 2 gives mode 1 with height 20; key 3 gives mode 3 with fov 88 and Camerah shown; key
        // 1 gives mode 2 with fov back at 60 and Camerah inactive, so Find gives null for it.
        Run(1, "2");
        Assert.Equal(1, CameraSwitcher.CameraMode);
        Assert.Equal(20, follow.height);
        Run(1, "3");
        Assert.Equal(3, CameraSwitcher.CameraMode);
        Assert.Equal(88, follow.camera.fieldOfView);
        Assert.NotNull(GameObject.Find("Camerah"));
        Assert.NotNull(GameObject.Find("housj"));
        // In mode 3 the camera sits 0.2 behind the car in z; in mode 2 it is 18 behind and at
        // height 10/30.
        Assert.Equal(car.position.z - 0.2f, follow.transform.position.z, 3);
        Run(1, "1");
        Assert.Equal(2, CameraSwitcher.CameraMode);
        Assert.Equal(60, follow.camera.fieldOfView);
        Assert.Null(GameObject.Find("Camerah"));
        Assert.Equal(10f / 30, follow.transform.position.y, 3);
        Assert.Equal(car.position.z - 18, follow.transform.position.z, 3);
        // One frame after a 90-degree turn the camera's yaw is 4.5, a twentieth of the way.
        car.localEulerAngles = new Vector3(0, 90, 0);
        Run(1);
        Assert.Equal(4.5f, follow.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void CountdownAtTheStartAlertAfterTheFinishAndTheBarrierCostsALife()
    {
        Play();
        Run(1);
        var sounds = Find<djssy>();
        Assert.Same(sounds.dusy, sounds.audio.clip);
        Assert.True(sounds.audio.isPlaying);
        var barrier = Find<ContactSound>();
        // Touching the barrier plays its sound and costs one of the three lives.
        Player.transform.position = barrier.transform.position;
        Run(1);
        Assert.True(barrier.audio.isPlaying);
        Assert.Equal(2, uiyoux.shengming);
        // With kais forced to 2, the countdown clip stays for two more frames and the alert clip
        // is set on the third.
        CarController.kais = 2;
        Run(2);
        Assert.Same(sounds.dusy, sounds.audio.clip);
        Run(1);
        Assert.Same(sounds.AlertClip, sounds.audio.clip);
    }

    [Fact]
    public void BarrierCostsNoSecondLifeWithin61Frames()
    {
        Play();
        Run(1);
        var car = Player.transform;
        var start = car.position;
        // Each touch takes two frames: one inside the barrier, then one back at the start so that
        // the next touch enters again.
        void Touch()
        {
            car.position = Find<ContactSound>().transform.position;
            Run(1);
            car.position = start;
            Run(1);
        }
        // Counting the first entry as frame 0, entries at frames 2 and 60 cost nothing more and
        // the one at frame 62 costs the second life.
        Touch();
        Touch();
        Run(56);
        Touch();
        Assert.Equal(2, uiyoux.shengming);
        Touch();
        Assert.Equal(1, uiyoux.shengming);
    }

    [Fact]
    public void WheelTurnsWithTheFirstCarsSpeed()
    {
        Play();
        Run(20);
        var wheel = Find<lunzhuan>().transform;
        float before = wheel.localEulerAngles.x;
        Run(1);
        // Each frame the wheel's x angle grows by the AI's speed times 23.
        Assert.Equal(before + Ai.speed * 23, wheel.localEulerAngles.x, 3);
    }

    [Fact]
    public void SignColourGoesToTheEndColourAndBack()
    {
        Play();
        var sign = Find<bianss>();
        // The sign is in the scene after Play, so duration is set before its first Update; at 60
        // frames a second, 2 means 120 frames from red to green, so halfway gives green 0.5 and
        // 240 frames bring it back to red.
        sign.duration = 2;
        Run(60);
        Assert.Equal(0.5f, sign.renderer.material.color.g, 3);
        Run(60);
        Assert.Equal(Color.green.g, sign.renderer.material.color.g, 3);
        Run(120);
        Assert.Equal(Color.red.r, sign.renderer.material.color.r, 3);
        Assert.Equal(0, sign.renderer.material.color.g, 3);
    }
}
