// The game's two scenes, built in code as the inspector would wire them: the engine's scenes are
// not part of the source.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The constructor already lists the object in PlayerLoop.objects; the parent is set before
    /// SetActive so activity is judged through it, and during a scene build SetActive(true) wakes
    /// nothing because Load wakes the roots afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null)
            o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static GameObject Btn(string name, GameObject parent, Action click)
    {
        var o = Obj(name, parent);
        o.AddComponent<Button>().onClick = click;
        return o;
    }

    public static void MainMenu()
    {
        var canvas = Obj("Canvas");
        var gui = canvas.AddComponent<GuiManager>();
        var menu = Obj("MainMenu", canvas);
        var select = Obj("LevelSelect", canvas, false);
        var exit = Obj("ExitConfirm", canvas, false);
        var panel3 = Obj("Panel3", canvas, false);
        var showroom = Obj("Showroom", canvas, false);
        gui.Guipanels = new[] { menu, select, exit, panel3, showroom };

        // foreach gives each iteration its own name, so every button's lambda passes its own
        // label.
        foreach (var name in new[] { "Play", "Exit" })
            Btn(name, menu, () => gui.GuiButtons(name));
        foreach (var name in new[] { "Rate", "Link1", "Link2", "Gif1", "Gif2" })
            Btn(name, menu, () => gui.Openlinks(name));
        gui.Sound_On = Btn("Sound_On", menu, gui.SoundOn);
        gui.Sound_Off = Btn("Sound_Off", menu, gui.SoundOff);
        // Sound_Off starts hidden, so only Sound_On shows at first.
        gui.Sound_Off.SetActive(false);
        Btn("RewardedVideo", menu, gui.ShowRewardedvideo);

        gui.levelsPanel = Obj("levelsPanel", select);
        for (int n = 1; n <= 10; n++)
        {
            // The for variable is one variable for the whole loop; without this copy every lambda
            // would see its final value, 11.
            int lvl = n;
            // All ten level buttons start locked; a button only becomes clickable once something
            // sets interactable to true.
            Btn("Level" + n, gui.levelsPanel, () => gui.lvl_selection(lvl)).GetComponent<Button>().interactable = false;
        }
        foreach (var name in new[] { "Back", "backfromlevel" })
            Btn(name, select, () => gui.GuiButtons(name));
        foreach (var name in new[] { "Yes", "No" })
            Btn(name, exit, () => gui.GuiButtons(name));

        // carshowroom first, so carindex is reset before carselectorscript reads it.
        var room = showroom.AddComponent<carshowroom>();
        var selector = showroom.AddComponent<carselectorscript>();
        // price is a non-public instance field of carshowroom, so only reflection can set it from
        // here.
        typeof(carshowroom).GetField("price", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(room, Obj("Price", showroom).AddComponent<Text>());
        // Both scripts write the balance to the same Text.
        room.score = selector.score = Obj("Balance", showroom).AddComponent<Text>();
        Btn("NextCar", showroom, room.showNext);
        Btn("PreviousCar", showroom, room.showPrevious);
        // buybtn calls the selector's onopencars, not a carshowroom method.
        room.buybtn = Btn("buybtn", showroom, selector.onopencars);
        room.Playbtn = Btn("Playbtn", showroom, room.onplay);
        room.lockbtn = Obj("lockbtn", showroom);
        Btn("BackFromCars", showroom, room.onbackfromcarselections);
        Btn("PlayBack", showroom, room.onplayback);
        // Four showroom cars as roots outside the canvas, all at (0, 0, 5), with only the first
        // one active.
        room.Cars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            room.Cars[i] = Obj("ShowroomCar" + i, null, i == 0);
            room.Cars[i].transform.position = new Vector3(0, 0, 5);
            room.Cars[i].AddComponent<carrotate>();
        }

        // Loading_Panel starts hidden; networkerror starts shown with its NetworkOk button.
        gui.Loading_Panel = Obj("Loading_Panel", null, false);
        gui.networkerror = Obj("networkerror");
        Btn("NetworkOk", gui.networkerror, gui.networkerrorbutton);
    }

    /// <summary>
    /// A hidden root panel whose buttons each pass their own name to GameManagerButtons.
    /// </summary>
    static GameObject Panel(string name, GameManager gm, params string[] buttons)
    {
        var panel = Obj(name, null, false);
        foreach (var b in buttons)
            Btn(b, panel, () => gm.GameManagerButtons(b));
        return panel;
    }

    // An object that the car can touch.
    static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged")
    {
        var o = Obj(name, parent, true, tag);
        // The Collider only marks the object; the hit command passes it as the trigger argument.
        o.AddComponent<Collider>();
        return o;
    }

    public static void Levels()
    {
        var gm = Obj("GameManager").AddComponent<GameManager>();
        gm.levels = Obj("levels");
        gm.levelpos = Obj("levelpos");
        gm.Instructionpanels = Obj("Instructionpanels");
        var cameras = Obj("Fcameras");
        // Start n sits at (n*100, 0, n*10) turned n*30 degrees about y: Start2 is at (200, 0, 20)
        // turned 60 degrees.
        for (int n = 1; n <= 10; n++)
        {
            Obj("Level" + n, gm.levels, false);
            var start = Obj("Start" + n, gm.levelpos);
            start.transform.position = new Vector3(n * 100, 0, n * 10);
            start.transform.rotation = Quaternion.Euler(0, n * 30, 0);
            // Each level's instruction panel starts hidden and holds an InsPnl button wired to
            // gm.InsPnl.
            Btn("InsPnl", Obj("Instructions" + n, gm.Instructionpanels, false), gm.InsPnl);
            Obj("Fcamera" + n, cameras, false);
        }
        // Four gameplay panels, all hidden roots, in this order in the array.
        gm.GameplayPanels = new[]
        {
            Panel("HUD", gm, "Pause"),
            Panel("LevelComplete", gm, "Home", "Next", "Restart"),
            Panel("LevelFailed", gm, "Home", "Restart"),
            Panel("Paused", gm, "Resume", "Home", "Restart"),
        };
        // One Minimap object fills both fields.
        gm.minmap = gm.minimapdeact = Obj("Minimap", null, false);
        gm.timebox = Obj("timebox", null, false);
        gm.timebox.AddComponent<Text>();
        gm.timebox.AddComponent<Timerer>();
        gm.Enemyspawner = Obj("Enemyspawner", null, false);
        // The Enemy, tagged "enemy", lies under the hidden Enemyspawner, so it is on screen only
        // while the spawner is active.
        Solid("Enemy", gm.Enemyspawner, "enemy").AddComponent<enemyhit>();
        gm.dramasceneact = Obj("DramaScene", null, false);

        // Prefabs: never shown themselves, only copied.
        var expo = Obj("Expo", null, false);
        var expo2 = Obj("Expo2", null, false);
        gm.Cars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            gm.Cars[i] = Obj("Car" + i, null, false, "Player");
            gm.Cars[i].AddComponent<Rigidbody>();
            var explosion = gm.Cars[i].AddComponent<Explosion>();
            // Ourcar is added before expoPoint so it is the car's first child, which the hit
            // command reads with GetChild(0).
            Solid("Ourcar", gm.Cars[i], "Ourcar");
            explosion.expoPoint = Obj("expoPoint", gm.Cars[i]);
            // With the car at the origin and unturned, this is also expoPoint's local offset, so
            // it moves with the car.
            explosion.expoPoint.transform.position = new Vector3(0, 1, 2);
            explosion.Expo = expo;
            explosion.expo2 = expo2;
        }

        Solid("Finish").AddComponent<collisionlvlcomplete>();
        Solid("Ground").AddComponent<groundFallenFail>().minimap = gm.minmap;
        foreach (var animal in new[] { "Bear", "Lion", "Fox", "Lion2", "Fox2" })
        {
            // Each animal is tagged with its lower-cased name, such as "lion2".
            var o = Solid(animal, null, animal.ToLower());
            o.AddComponent<animaltest>();
            o.AddComponent<Animator>();
        }
        Solid("fld", null, "fld");
        var drama = Solid("Destination").AddComponent<destination>();
        drama.dramascene = gm.dramasceneact;
        drama.minimap = gm.minmap;
        Solid("FinishCamTrigger").AddComponent<fcam>().Fcameras = cameras;

        // A walker at the origin with speed 5 and four waypoint objects; pointu is never moved, so
        // it stays at (0, 0, 0).
        var walker = Solid("Pedestrian");
        var walk = walker.AddComponent<PersonMovement>();
        walker.AddComponent<Animator>();
        walk.speed = 5;
        walk.pointq = Obj("pointq");
        walk.pointr = Obj("pointr");
        walk.points = Obj("points");
        walk.pointu = Obj("pointu");
        walk.pointq.transform.position = new Vector3(20, 0, 0);
        walk.pointr.transform.position = new Vector3(20, 0, 20);
        walk.points.transform.position = new Vector3(0, 0, 20);
    }
}
