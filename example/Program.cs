// The start: plays the engine's part. It builds the game's three scenes in code from the scripts
// in src/, runs frames, and turns typed lines into taps and trigger entries.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Game's static constructor has registered the three scenes by this point, so index 0 is "Main
// Menu". Start only asks for that scene and runs one frame, which builds it and runs each live
// script's Start and Update once.
Game.Start();
string line;
// The quit flag is checked before each read, so a Quit called during one command's frame ends the
// loop without reading another line. End of input also ends the loop.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    // A throw from a command, such as one carried out of a tapped script after its frame has run,
    // goes to standard error, and the loop moves on to the next line.
    try { Game.Command(line, Console.Out); }
    catch (Exception e) { Debug.Log(e); }
}

public static class Game
{
    /// <summary>
    /// The list order is the build index that LoadScene(int) uses, 0 to 2. The names are what
    /// LoadScene(string) matches exactly, and a name not in the list makes First throw.
    /// </summary>
    static Game()
    {
        SceneManager.scenes.Add(("Main Menu", MainMenuScene));
        SceneManager.scenes.Add(("Selection", SelectionScene));
        SceneManager.scenes.Add(("Game Play", GamePlayScene));
    }

    public static void Start(int scene = 0)
    {
        // LoadScene only records the builder in SceneManager.next. The frame that follows clears
        // the old objects and pending coroutines, builds the new scene, and then runs its scripts.
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed line: "OBJECT METHOD" taps a button, "wait SECONDS" runs frames, "enter OBJECT
    /// TARGET" drives into every active TARGET's trigger, "show" prints the screen. What a tapped
    /// script throws reaches the caller once its frame has run.
    /// </summary>
    public static void Command(string line, TextWriter output)
    {
        // Empty entries are dropped, so a run of spaces acts as one separator, and an object name
        // that contains a space can never be typed.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Branches are tried in order: "show", then "wait" with a number, then "enter", then a
        // tap. "wait x" with an unparseable number falls through to the tap branch, which looks
        // for an object named "wait". The wait loop runs one frame per 0.125 s step until the
        // seconds are reached: "wait 1" runs 8 frames, "wait 6.5" runs 52 and "wait 0" runs none.
        // The frame count ignores Time.timeScale, so frames still run while the game is paused,
        // though Time.time then stands still.
        if (words.Length == 1 && words[0] == "show")
            Show(output);
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out var seconds))
            for (float t = 0; t < seconds; t += Engine.step)
                Engine.Frame();
        else if (words.Length == 3 && words[0] == "enter")
        {
            // The mover is only the first active object of that name, but every active object with
            // the target's name is taken. So "enter Harvester Patch" reaches all 442 patches of
            // the shown field at once. The list is made before the frame runs, so a target that an
            // earlier entry switches off still gets its message.
            var mover = GameObject.Find(words[1]);
            var targets = GameObject.scene.Where(o => o.name == words[2] && o.activeInHierarchy).ToList();
            // The mover is checked first, so when both names are missing only the mover's name is
            // printed.
            if (mover == null || targets.Count == 0)
                output.WriteLine("nothing active is named " + (mover == null ? words[1] : words[2]));
            else
                Play(() =>
                {
                    // For each target, the target hears the entry before the mover does. All of
                    // this happens in one frame's input step, before that frame's Start,
                    // coroutines and Update.
                    foreach (var target in targets)
                    {
                        // Collider never returns null here, so each OnTriggerEnter receives a
                        // component whose gameObject is the other party.
                        target.SendMessage("OnTriggerEnter", Collider(mover));
                        mover.SendMessage("OnTriggerEnter", Collider(target));
                    }
                });
        }
        else if (words.Length == 2 && GameObject.Find(words[0]) is GameObject button)
            Play(() =>
            {
                // SendMessage is false only when no component of the object has a method of that
                // name, public or private. The reply goes to the same output the caller reads.
                if (!button.SendMessage(words[1]))
                    output.WriteLine(words[0] + " has no " + words[1]);
            });
        else
            output.WriteLine("unknown: " + line);
    }

    /// <summary>Takes the input in a frame; a scene that it asks for is built and started in the next.</summary>
    static void Play(Action input)
    {
        // The input runs after time has moved on and before that frame's scripts. If the input or
        // a script asked for a scene, next is set and a second frame builds and starts it, so the
        // new scene is live when Command returns. A throw out of the input skips that second frame
        // and leaves the requested scene for the next frame that runs.
        Engine.Frame(input);
        if (SceneManager.next != null)
            Engine.Frame();
    }

    /// <summary>
    /// A Collider added here stays on the object, so later entries involving the same object reuse
    /// it.
    /// </summary>
    static Collider Collider(GameObject o) => o.GetComponent<Collider>() ?? o.AddComponent<Collider>();

    /// <summary>The active objects, a line a name, with each Text's text and each Image's fill and sprite.</summary>
    static void Show(TextWriter output)
    {
        // GroupBy keeps the order in which each name first appears in the scene. Only the first
        // object of a group is read, so "Patch x442" shows one patch's components.
        foreach (var named in GameObject.scene.Where(o => o.activeInHierarchy).GroupBy(o => o.name))
        {
            var o = named.First();
            var shown = named.Count() > 1 ? $"{o.name} x{named.Count()}" : o.name;
            if (o.GetComponent<Text>() is Text text)
                shown += $" \"{text.text}\"";
            if (o.GetComponent<Image>() is Image image)
                shown += " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + (image.sprite == null ? "" : " sprite " + image.sprite.name);
            output.WriteLine(shown);
        }
    }

    /// <summary>
    /// The GameObject constructor puts the new object into the scene list, so everything a scene
    /// builder makes belongs to that scene. An object that is inactive, or that sits under an
    /// inactive parent, is skipped by Find, by Show and by the frame's scripts.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// AddComponent sends Awake at once, before the builders below assign the script's fields.
    /// Start runs only in the first frame where the script is live, after the builder has finished,
    /// so fields set here are already in place for Start.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged", bool active = true) where T : Component, new()
        => Obj(name, parent, tag, active).AddComponent<T>();

    static void MainMenuScene()
    {
        var menu = Add<MainMenu>("Menu");
        menu.Settingpopup = Obj("SettingsPopup", active: false);
        menu.exitpopup = Obj("ExitPopup", active: false);
        // Controls sits under the hidden settings popup, so its Start waits until the popup is
        // first shown.
        Add<Controlsetting>("Controls", menu.Settingpopup).setting_Board = menu.Settingpopup;
    }

    static void SelectionScene()
    {
        var showroom = Add<Car_Selection>("Showroom");
        // The arguments are id, price, braking, speed, acceleration and handling, in that order.
        showroom.obj1 = new[] { Car(1, 0, 50, 60, 40, 55), Car(2, 200, 70, 75, 60, 65), Car(3, 600, 90, 95, 85, 80) };
        showroom.tprice = Add<Text>("Price");
        showroom.tmoney = Add<Text>("Money");
        showroom.tbraking = Add<Image>("Braking");
        showroom.tspeed = Add<Image>("Speed");
        showroom.tacceleration = Add<Image>("Acceleration");
        showroom.thandling = Add<Image>("Handling");
        showroom.xlock = Obj("Lock");
        showroom.insufi_amount = Add<Image>("InsufficientMoney", active: false);
        showroom.b1 = Add<Button>("Select");
        showroom.b2 = Add<Button>("Buy");

        // This one sprite object is shared by every level button.
        var lockSprite = new Sprite { name = "LockSprite" };
        var loading = Add<Image>("Loading", active: false);
        // Each button gets levelselection before its Image, and levelselection's fields are set
        // after its Awake has already run. All ten buttons share the one hidden Loading image.
        Add<UnlockLevels>("LevelSelect").b = Enumerable.Range(1, 10).Select(id =>
        {
            var button = Add<Button>("Level" + id);
            var level = button.gameObject.AddComponent<levelselection>();
            (level.id, level.locked, level.sprite, level.i1) = (id, true, lockSprite, loading);
            button.gameObject.AddComponent<Image>();
            return button;
        }).ToArray();
        // Adds' Awake sets the static Adds.instance to this component.
        Add<Adds>("Adds");
    }

    static GameObject Car(int id, int price, int braking, int speed, int acceleration, int handling)
    {
        // Locked is id > 1, so only car 1 starts unlocked.
        var stats = Add<Car_Stats>("Car" + id);
        (stats.id, stats.price, stats.braking, stats.speed, stats.acceleration, stats.handling, stats.locked)
            = (id, price, braking, speed, acceleration, handling, id > 1);
        return stats.gameObject;
    }

    static void GamePlayScene()
    {
        var manager = Add<levelmanager>("LevelManager");
        // These are ten level roots, all hidden. Anything parented to a level stays out of reach
        // of Find and the frame's scripts until that root is switched on.
        var levels = Enumerable.Range(1, 10).Select(id => Obj("Level" + id, active: false)).ToArray();
        manager.levels = levels;
        manager.popup = Obj("LevelComplete", active: false);
        manager.paused = Obj("Paused", active: false);
        manager.nextlevelbutton = Obj("NextLevel");
        manager.harvester = Obj("HarvesterTutorial");
        manager.tractor = Obj("TractorTutorial");
        manager.harvester2 = Obj("Harvester2Tutorial");
        manager.tractor2 = Obj("Tractor2Tutorial");
        manager.playermoneytext = Add<Text>("PlayerMoney");

        var countdown = Add<GameOver>("GameOver");
        countdown.timertext = Add<Text>("Timer");
        countdown.gameover = Obj("GameOverPanel", active: false);

        // Prefabs: held by a switched-off object, so only their copies play.
        var prefabs = Obj("Prefabs", active: false);
        var cars = Add<NewCar_Controller>("Cars");
        // Three car prefabs, Car1 to Car3, each tagged "Player" and carrying an AudioSource. As
        // children of Prefabs they are inactive, so FindWithTag("Player") finds only a copy in the
        // scene, which Instantiate leaves without a parent.
        cars.cars = Enumerable.Range(1, 3).Select(id => Obj("Car" + id, prefabs, "Player").AddComponent<AudioSource>().gameObject).ToArray();
        cars.Levels = levels;
        // Spawns makes one point per level at z = 100 × index, so Level1's points sit at z 0 and
        // Level10's at z 900. Car points use x 0 and truck points x 10.
        cars.pos = Spawns("CarSpawn", levels, 0);
        var trucks = Add<New_Truck>("Trucks");
        trucks.car1 = Obj("Truck1", prefabs);
        trucks.car2 = Obj("Truck2", prefabs);
        trucks.spawn = Spawns("TruckSpawn", levels, 10);

        // Levels 1, 4 and 9 each get a harvester, all named "Harvester" and tagged "harv". Only
        // the one under the active level is found by name.
        Add<Harvester>("Harvester", levels[0], "harv").levelcompletepopup = manager.popup;
        Add<hrvester4>("Harvester", levels[3], "harv").levelcompletepopup = manager.popup;
        Add<harvester9>("Harvester", levels[8], "harv").levelcompletepopup = manager.popup;
        // Each of those three levels gets 442 patches tagged "Finish", 1326 objects in all.
        foreach (var field in new[] { levels[0], levels[3], levels[8] })
            for (int patch = 0; patch < 442; patch++)
                Add<Field>("Patch", field, "Finish");

        // Levels 2, 6 and 7 each get one loading point, and all of them share the level-complete
        // popup.
        foreach (var level in new[] { levels[1], levels[5], levels[6] })
            Add<Loadingpoint>("LoadingPoint", level).levelcompletepopup = manager.popup;

        // Levels 3, 5, 8 and 10 each get a destination at (30, 0, 40) and a fire at (-40, 0, 30),
        // both fixed points that the facing checks in the tests measure against.
        foreach (var level in new[] { levels[2], levels[4], levels[7], levels[9] })
        {
            var destination = Add<Destination>("Destination", level, "Finish");
            destination.transform.position = new Vector3(30, 0, 40);
            (destination.Rescuebtn, destination.fire, destination.levelcomplete)
                = (Obj("RescueButton", level, active: false), Obj("Fire", level, "Fire"), manager.popup);
            destination.fire.transform.position = new Vector3(-40, 0, 30);
            // The rig's hose, water cannon and both cameras are children of the level, so they
            // show only while that level is active.
            var hose = Add<Hosecontroll>("HoseRig", level);
            (hose.hose, hose.watercanon, hose.rcc_cam, hose.hosecam)
                = (Obj("Hose", level), Obj("WaterCannon", level), Obj("DrivingCamera", level), Obj("HoseCamera", level));
            Add<Arrow>("Arrow", level);
        }
    }

    /// <summary>
    /// With ten levels and x 10, this gives TruckSpawn points at (10, 0, 0) through (10, 0, 900),
    /// each a child of its own level.
    /// </summary>
    static GameObject[] Spawns(string name, GameObject[] levels, float x) => levels.Select((level, i) =>
    {
        var spawn = Obj(name, level);
        spawn.transform.position = new Vector3(x, 0, 100 * i);
        return spawn;
    }).ToArray();
}
