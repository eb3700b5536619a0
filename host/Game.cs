/*
 * Start copies the command-line choices into uikais's static fields, registers two scene builders
 * with Engine and has Engine load "loading", so no script runs until the first Engine.Frame.
 * BuildYx1 runs whenever yx1 is loaded and creates every object through Add, Zone and Car, which
 * place a named object at (x, 0, z) and attach components. The four player cars are built as
 * prefabs, taken out of the scene and handed to the launcher. Status reads the live scene and the
 * statics on CarController, uiyoux and CameraSwitcher, and gives one line for the frame, one per
 * label, one per car and one for the camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Does Unity's part and no more: builds the game's scenes in code from the menu choices, runs
// frames on the keys held and tells what the screen would show.
public static class Game
{
    // The menu choices, in this order: car (uikais.cepz), colour (every uikais.yanse*) and
    // level (uikais.xuangs); each left out stays 1.
    public static void Start(string[] args)
    {
        // A missing position gives 1 and a non-numeric one makes int.Parse throw, so args {"2"}
        // means car 2, colour 1 and level 1.
        int Choice(int i) => args.Length > i ? int.Parse(args[i]) : 1;
        uikais.cepz = Choice(0);
        // One colour choice goes to all six colour fields, so every body gets the same colour.
        uikais.yanseaa = uikais.yanseab = uikais.yanseb = uikais.yansec = uikais.yanseda = uikais.yansedb = Choice(1);
        uikais.xuangs = Choice(2);
        // Each factory runs whenever Engine loads its level, after the scene is emptied, so
        // objects from one level never carry into the next.
        Engine.Register("loading", () => new GameObject("shuaxin").AddComponent<shuaxin>());
        Engine.Register("yx1", BuildYx1);
        // Only the loading scene is loaded here, and its scripts first run at the next
        // Engine.Frame; yx1 is built only when Application.LoadLevel asks for it.
        Engine.Start("loading");
    }

    /// <summary>
    /// The constructor puts the Transform first, so T comes after it on the object.
    /// </summary>
    static T Add<T>(string name, float x, float z) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, z);
        return go.AddComponent<T>();
    }

    static T Zone<T>(string name, float x, float z, float sizeX, float sizeZ) where T : Component, new()
    {
        var zone = Add<T>(name, x, z);
        // The size is the full box around the position: a 10 by 10 zone at (0, 40) and a car's 2
        // by 4 box overlap while |dx| < 6 and |dz| < 7, since Engine needs twice each distance
        // below the summed sizes.
        zone.gameObject.AddComponent<Collider>().size = new Vector3(sizeX, 4, sizeZ);
        return zone;
    }

    /// <summary>
    /// The Rigidbody lets this car's collider set off zone triggers, since Engine only tests pairs
    /// where one side has one.
    /// </summary>
    static CarController Car(string name, int isPlayer, string duix)
    {
        var car = Add<CarController>(name, 0, 0);
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<Collider>().size = new Vector3(2, 2, 4);
        car.IsPlayer = isPlayer;
        car.target = car.transform;
        car.duix = duix;
        car.lucshuliang = 10;
        return car;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Level yx1: a rectangle track run clockwise from the AI car's start at the origin, and off
    // its path, left of the start, what the player can reach.
    public static void BuildYx1()
    {
        // Built first, so it is the earliest CarController in the scene, and FindObjectOfType
        // returns it even after a player car is spawned.
        Car("aicar", 0, "a");
        Zone<TurnZone>("turn1", 0, 40, 10, 10).zhuanwanmby = 90;
        Zone<TurnZone>("turn2", 40, 38, 10, 10).zhuanwanmby = 180;
        Zone<TurnZone>("turn3", 39, 0, 10, 10).zhuanwanmby = 270;
        Zone<TurnZone>("turn4", 0, 2, 10, 10).zhuanwanmby = 0;
        // The checkpoints are thin strips across each long side at z 20, 14 wide in x and 2 deep
        // in z: 8 on the far side at x 39, 10 on the start side at x 0.
        Zone<CheckpointZone>("checkpoint8", 39, 20, 14, 2).Checkpoint = 8;
        Zone<CheckpointZone>("checkpoint10", 0, 20, 14, 2).Checkpoint = 10;
        // The zones at x -8, -18 and -28 lie off the AI's path; the push zone at (-8, 10) is 10
        // ahead of the launcher's point (-8, 0), and their boxes don't reach that point.
        Zone<PushZone>("push", -8, 10, 4, 4).PushAmount = 0.01f;
        Zone<pzting>("stop", -18, 10, 4, 4);
        Zone<DeathZone>("death", -18, 30, 4, 4);
        var barrier = Zone<ContactSound>("barrier", -28, 10, 2, 20);
        // barrier.audio reads this AudioSource; without it that property is null.
        barrier.gameObject.AddComponent<AudioSource>();
        barrier.ContactClip = Clip("contact");
        Add<mbpdwin>("parking", -8, 30);

        var launcher = Add<ProjectileLauncher>("launcher", -8, 0);
        var prefabs = new List<Rigidbody>();
        string[] names = { "blldmb", "fll5mb", "lbjlmb", "bmwmb" }, bodies = { "aa", "b", "c", "da" };
        // Index i ties together the car name, the duix letter a to d and the body id, so prefab 0
        // is blldmb with duix a and body aa.
        for (int i = 0; i < 4; i++)
        {
            var car = Car(names[i], 1, "abcd"[i].ToString());
            car.maxspeed = 0.7f;
            car.shacsy = Clip("skid");
            car.TurnClip = Clip("turn");
            car.huanhsy = Clip("huanh");
            car.gameObject.AddComponent<AudioSource>();
            car.gameObject.AddComponent<Animation>();
            car.gameObject.AddComponent<Renderer>();
            car.gameObject.AddComponent<bians>().duix = bodies[i];
            prefabs.Add(car.GetComponent<Rigidbody>());
            // Removed only after every component is attached; out of the scene these cars get no
            // Start or Update, and neither Find nor FindObjectOfType sees them.
            Engine.KeepOut(car.gameObject);
        }
        // projectilea to projectiled take the prefabs' Rigidbodies in duix order a to d.
        launcher.projectilea = prefabs[0];
        launcher.projectileb = prefabs[1];
        launcher.projectilec = prefabs[2];
        launcher.projectiled = prefabs[3];
        // Sixteen lights named duix plus suffix, such as azuod; Status looks them up by name, and
        // each starts at intensity 0.
        foreach (char duix in "abcd")
            foreach (string light in new[] { "zuod", "youd", "scda", "scdb" })
                Add<Light>(duix + light, 0, 0);

        // Cameraa carries the follow script, the Camera whose fieldOfView Status prints, and
        // CameraSwitcher.
        var follow = Add<SmoothFollow>("Cameraa", 0, 0);
        follow.gameObject.AddComponent<Camera>();
        follow.gameObject.AddComponent<CameraSwitcher>();
        Add<Camera>("Camerah", 0, 0);
        // An object with only a Transform, found later by its name.
        new GameObject("housj");
        var sounds = Add<djssy>("djssy", 0, 0);
        sounds.gameObject.AddComponent<AudioSource>();
        sounds.dusy = Clip("countdown");
        sounds.AlertClip = Clip("alert");
        Add<uiyoux>("uiyoux", 0, 0);
        Add<lunzhuan>("wheel", 0, 0);
        Add<bianss>("sign", 0, 0).gameObject.AddComponent<Renderer>();
    }

    // What the screen would show, short.
    public static string Status()
    {
        // After the frame line comes one line per label of this frame, since Engine clears labels
        // before OnGUI runs.
        var lines = new List<string> { $"frame {Engine.frame} level {Engine.level} kais {CarController.kais} lives {uiyoux.shengming}" };
        lines.AddRange(Engine.labels.Select(label => "label " + label));
        foreach (var go in Engine.scene)
        {
            // Prefabs are out of the scene, so only the AI car and any spawned player car are
            // listed.
            var car = go.GetComponent<CarController>();
            if (car == null)
                continue;
            var place = $"x {car.transform.position.x:0.00} z {car.transform.position.z:0.00} yaw {car.transform.localEulerAngles.y:0.0} speed {car.speed:0.000} laps {car.quans}";
            if (car.IsPlayer == 0)
            {
                lines.Add("ai: " + place);
                continue;
            }
            // Needs all four lights named after this car's duix to be active, since Find gives
            // null for a missing or inactive one.
            var lit = new[] { "zuod", "youd", "scda", "scdb" }.Where(light => GameObject.Find(car.duix + light).light.intensity > 0);
            // Needs an AudioSource, which player cars get, and a clip whenever it is playing.
            var sound = car.audio.isPlaying ? car.audio.clip.name : "-";
            lines.Add($"player {go.name}: {place} checkpoint {car.LapCheckpoint} boost {car.danqil:0.0} {(car.danqifang == 1 ? "on" : "off")}"
                + $" animation {car.animation.played ?? "-"} lights {string.Join(",", lit.DefaultIfEmpty("-"))} sound {sound}");
        }
        var camera = GameObject.Find("Cameraa");
        // Object's bool conversion is false for null, so with no active Cameraa the camera line is
        // left out; Camerah reads hidden when inactive or absent.
        if (camera)
            lines.Add($"camera: mode {CameraSwitcher.CameraMode} fov {camera.GetComponent<Camera>().fieldOfView} at {camera.transform.position}"
                + $" Camerah {(GameObject.Find("Camerah") ? "shown" : "hidden")}");
        return string.Join(Environment.NewLine, lines);
    }
}
