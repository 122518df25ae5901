// The example program's scenes, prefabs and objects: only what the scripts' fields, child indexes and Find paths
// need, as the scene files would hold them. Art and models are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    static GameObject Obj(string name, Transform parent = null, bool shown = true, Vector3 at = default, bool ui = false)
    {
        // Objects made with ui carry a RectTransform, and the casts to RectTransform in the
        // builders below rely on that. The parent is set before the position, so at is measured
        // from the parent: the Rotor at (0, 3, 0) sits 3 above its model.
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = at;
        // This is set last. Engine.Wake stops at any object that is not active in the hierarchy,
        // so an object made hidden, with all its children, is not woken when Engine.Build wakes
        // the new root objects.
        go.SetActive(shown);
        return go;
    }

    static GameObject Ui(string name, Transform parent = null, bool shown = true, Vector3 at = default) => Obj(name, parent, shown, at, true);

    /// <summary>
    /// The tap and look commands never use a label; look only prints its text after the object's
    /// path.
    /// </summary>
    static Text Label(string name, Transform parent, string text, bool shown = true)
    {
        var label = Ui(name, parent, shown).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Button names repeat (Home, Retry, Back). The tap command takes the first entry, in creation
    /// order, whose object is active in the hierarchy, so the panel that is shown decides which
    /// button fires.
    /// </summary>
    static GameObject Button(string name, Transform parent, Action click, Vector3 at = default)
    {
        // Entries whose objects a scene change has destroyed are dropped each time a button is
        // made, so the list follows the loaded scene without being cleared on every load.
        buttons.RemoveAll(b => !b.go);
        var go = Ui(name, parent, true, at);
        buttons.Add((name, go, click));
        return go;
    }

    /// <summary>
    /// One root object holds both AudioSources. The first one becomes music_audio, which look
    /// reports as playing or stopped.
    /// </summary>
    static void BootScene()
    {
        var go = Ui("AudioMgr");
        var music = go.AddComponent<AudioSource>();
        var effect = go.AddComponent<AudioSource>();
        var image = go.AddComponent<Image>();
        var audio = go.AddComponent<AudioMgr>();
        audio.music_audio = music;
        audio.effect_audio = effect;
        audio.img = image;
    }

    /// <summary>
    /// This builder runs inside Engine.Build, which wakes the new root objects once it returns.
    /// LanguagePanel is hidden then, so it and its buttons are skipped at that point.
    /// </summary>
    static void MainScene()
    {
        var main = Obj("Main").AddComponent<Main>();
        // Chinese and English can be tapped only after something shows this panel, since tap
        // ignores objects not active in the hierarchy.
        var languages = main.language_panel = Ui("LanguagePanel", null, false);
        Button("Chinese", languages.transform, () => main.ChooseLanguage(true));
        Button("English", languages.transform, () => main.ChooseLanguage(false));
        // The title holds one label per language, named Chinese and English, under the Language
        // component.
        var title = Ui("Title").AddComponent<Language>();
        Label("Chinese", title.transform, "直升机飞行");
        Label("English", title.transform, "Helicopter Flight");
        var camera = Obj("MenuCamera", null, true, new Vector3(0, 10, -30));
        camera.AddComponent<Camera>();
        camera.AddComponent<Camera_Rotation>();
        Button("Start", null, main.Btn_Start);
        Button("Language", null, main.OpenLanguage);
        Button("MoreGame", null, main.Btn_MoreGame);
        Button("KeFu", null, main.Btn_KeFu);
        Button("YinSi", null, main.Btn_YinSi);
        Button("Exit", null, main.Btn_Exit);
    }

    static void SelectAirPlaneScene()
    {
        var manager = Obj("SeletAirManager").AddComponent<SeletAirManager>();
        manager.choose_par = Ui("choose_par").transform;
        Ui("Title", manager.choose_par);
        manager.air_par = Obj("air_par").transform;
        for (int i = 1; i <= 3; i++)
        {
            // Each pass gets its own copy. The for loop's i is one variable shared by all passes
            // and would be 4 by the time any button is tapped; with slot, Plane1 to Plane3 pass 1,
            // 2 and 3.
            int slot = i;
            // The three buttons sit at x 300, 600 and 900, all at y 300.
            Button("Plane" + i, manager.choose_par, () => manager.SeletAirPlane(slot), new Vector3(300 * i, 300, 0));
            // The models start hidden on layer 11, the layer Boot names Aircraft.
            Obj("Model" + i, manager.air_par, false).layer = 11;
        }
        manager.circle = (RectTransform)Ui("circle").transform;
        manager.white = (RectTransform)Ui("white").transform;
        manager.go_lock = Ui("go_lock", null, false);
        Button("Left", null, manager.Btn_Left);
        Button("Right", null, manager.Btn_Right);
        Button("Choose", null, manager.Choice);
    }

    static void SelectLvScene()
    {
        var select = Obj("SelectLv").AddComponent<SelectLv>();
        select.ChooseMode = Ui("ChooseMode");
        Button("LevelMode", select.ChooseMode.transform, select.Btn_LevelMode);
        var freedom = Button("FreedomMode", select.ChooseMode.transform, select.Btn_FreedomMode);
        select.lockImg = Ui("Lock", freedom.transform);
        Button("Back", select.ChooseMode.transform, select.Btn_Back);

        select.Level_Mode = Ui("Level_Mode", null, false);
        select.level_panel = (RectTransform)Ui("level_panel", select.Level_Mode.transform).transform;
        for (int i = 1; i <= 10; i++)
        {
            // The lambda captures text before it is set. It reads the variable at tap time, when
            // it already holds the Text label made below, so each level button passes its own
            // label.
            Text text = null;
            var level = Button("Lv" + i, select.level_panel, () => select.Btn_SelectLv(text));
            var on = Ui("on", level.transform);
            // Only level 1 gets the number 1 and a hidden Lock. Levels 2 to 10 start with empty
            // labels and a shown Lock child.
            Label("shader", on.transform, i == 1 ? "1" : "");
            text = Label("Text", on.transform, i == 1 ? "1" : "");
            Ui("Lock", level.transform, i != 1);
        }
        Button("Back", select.Level_Mode.transform, select.Btn_Back);

        select.task_panel = (RectTransform)Ui("task_panel", null, false).transform;
        var task = Ui("Task", select.task_panel).AddComponent<Task>();
        task.Title_text = Label("Title", task.transform, "");
        task.Title_shader = Label("TitleShader", task.transform, "");
        task.Task_text = Label("Mission", task.transform, "");
        task.Task_shader = Label("MissionShader", task.transform, "");
        task.Star = (RectTransform)Ui("Star", task.transform).transform;
        for (int i = 1; i <= 3; i++)
            Ui("On", Ui("Star" + i, task.Star).transform, false);
        Button("CloseTask", select.task_panel, select.Btn_CloseTask);
        Button("StartGame", select.task_panel, select.Btn_StartGame);
    }

    static void GameScene()
    {
        var manager = Ui("GameManager").AddComponent<GameManager>();
        var sticks = Ui("Sticks", manager.transform);
        var controls = Ui("Buttons", manager.transform);
        // With its parents at the origin, the stick sits at (200, 200, 0). The drag command uses
        // half the 200-wide background, 100, as the radius, so "drag stick 1 0" touches at (300,
        // 200, 0).
        var stick = Ui("Stick", sticks.transform, true, new Vector3(200, 200, 0)).AddComponent<JoyStick>();
        stick.bg = (RectTransform)Ui("Background", stick.transform).transform;
        stick.bg.rect = new Rect(0, 0, 200, 200);
        stick.content = Ui("Content", stick.transform).transform;
        // The drag and release commands find Stick, HeightStick and ViewPanel by these exact names
        // through GameObject.Find, so renaming them breaks those commands.
        Ui("HeightStick", sticks.transform, true, new Vector3(1700, 200, 0)).AddComponent<JoyStick_Height>();
        var view = Ui("ViewPanel", controls.transform, true, new Vector3(960, 540, 0)).AddComponent<RotatePanel>();
        Button("View", controls.transform, manager.Btn_ChangeView);
        Button("Pause", controls.transform, manager.Btn_Pause);

        // The pause, win and lose panels all start hidden and repeat Home or Retry. Tap fires
        // whichever copy is on the panel that is shown.
        manager.pause_panel = Ui("PausePanel", null, false);
        Button("Resume", manager.pause_panel.transform, manager.Btn_Resume);
        Button("Home", manager.pause_panel.transform, manager.Btn_Home);
        Button("Retry", manager.pause_panel.transform, manager.Btn_Retry);
        manager.GameWin_panel = ResultPanel("WinPanel", "任务完成", "Mission complete");
        Button("Continue", manager.GameWin_panel.transform, manager.Btn_Continue);
        Button("Home", manager.GameWin_panel.transform, manager.Btn_Home);
        manager.GameLose_panel = ResultPanel("LosePanel", "任务失败", "Mission failed");
        Button("Retry", manager.GameLose_panel.transform, manager.Btn_Retry);
        Button("Home", manager.GameLose_panel.transform, manager.Btn_Home);

        // The hint object starts hidden; the manager gets the same object as new_user.
        var user = Ui("NewUser", null, false).AddComponent<NewUser>();
        manager.new_user = user.gameObject;
        user.vertical_ui = (RectTransform)Ui("VerticalHint", user.transform).transform;
        Ui("Hand", user.vertical_ui).AddComponent<Animation>();
        user.move_ui = (RectTransform)Ui("MoveHint", user.transform).transform;
        var pad = Ui("Pad", user.move_ui);
        Ui("Base", pad.transform);
        Ui("Hand", pad.transform).AddComponent<Animation>();
        user.landespace_ani = new AnimationClip { name = "landscape" };
        user.vertical_ani = new AnimationClip { name = "vertical" };
        user.tips = Label("Tips", Ui("TipsPanel", user.transform).transform, "");

        // Both maps are built, but only GrassMap is shown. The ray cast here skips objects not
        // active in the hierarchy, so the hidden SnowMap's ground cannot be hit.
        manager.snow_map = Map("SnowMap", false);
        manager.grass_map = Map("GrassMap", true);

        var plane = Obj("AirPlane");
        plane.AddComponent<AudioSource>();
        var air = plane.AddComponent<AirPlane>();
        var collision = plane.AddComponent<AirPlaneCollision>();
        // Three hidden models on layer 11, with the same names as the models in the selection
        // scene; each has its own rotor and tail rotor.
        for (int i = 1; i <= 3; i++)
        {
            var model = Obj("Model" + i, plane.transform, false);
            model.layer = 11;
            var propeller = model.AddComponent<Propeller>();
            propeller.propeller_1 = Obj("Rotor", model.transform, true, new Vector3(0, 3, 0)).transform;
            propeller.propeller_2 = Obj("TailRotor", model.transform, true, new Vector3(0, 1, -8)).transform;
        }
        air.forward_ob = Obj("Arrow", plane.transform, true, new Vector3(0, 4, 6)).transform;
        // The camera and DriveRoom are children of this pivot, and the same pivot is handed to the
        // view panel as camera_rotate.
        var pivot = Obj("CameraPivot", plane.transform);
        var camera = Obj("Camera", pivot.transform, true, new Vector3(0, 5.96f, -24.94f));
        camera.AddComponent<Camera>();
        manager.camera_trans = camera.transform;
        manager.drive_Room = Obj("DriveRoom", pivot.transform, false);
        view.camera_rotate = pivot.transform;
        collision.canvas = sticks;
        collision.MainCamera = camera.transform;
        air.text = Label("Distance", controls.transform, "");

        var mission = Obj("Mission").AddComponent<Mission>();
        user.mission_go = mission.gameObject;
        user.mission_poiner = air.forward_ob.gameObject;

        // Ring1 to Ring3 sit 5, 65 and 125 above the ring, following 5 + 60 × (i − 1).
        var ring = Obj("Ring", null, true, new Vector3(900, 0, 200)).AddComponent<Ring>();
        Obj("Base", ring.transform);
        for (int i = 1; i <= 3; i++)
            Obj("Ring" + i, ring.transform, true, new Vector3(0, 5 + 60 * (i - 1), 0));
    }

    /// <summary>
    /// The panel, its GameOver child's two language labels and so both texts start hidden.
    /// </summary>
    static GameObject ResultPanel(string name, string chinese, string english)
    {
        var panel = Ui(name, null, false);
        var result = Ui("GameOver", panel.transform);
        result.AddComponent<GameOver>();
        Label("Chinese", result.transform, chinese, false);
        Label("English", result.transform, english, false);
        return panel;
    }

    /// <summary>
    /// Ground goes on layer 8 and Mountain on layer 9, the layers Boot names Ground and Collider.
    /// Each gets a Collider so the ray cast can find it; both count as height 0 there, since the
    /// ray cast looks only at an object's height.
    /// </summary>
    static GameObject Map(string name, bool shown)
    {
        var map = Obj(name, null, shown);
        var ground = Obj("Ground", map.transform);
        ground.layer = 8;
        ground.AddComponent<Collider>();
        var mountain = Obj("Mountain", map.transform, true, new Vector3(900, 0, 600));
        mountain.layer = 9;
        mountain.AddComponent<Collider>();
        return map;
    }

    /// <summary>The route prefab of every level: gates Gate1 and Gate2, a pick-up at Pad1, a landing at Pad2.</summary>
    static GameObject Route()
    {
        // Engine.Instantiate runs this builder anew for every level prefab, so each level gets
        // fresh objects with the same layout.
        var route = Obj("Route");
        var gates = Obj("Gates", route.transform);
        var check = gates.AddComponent<Check>();
        check.check_mal = new Material { name = "check" };
        check.unCheck_mal = new Material { name = "uncheck" };
        var sequence = gates.AddComponent<CheckingSequence>();
        for (int i = 1; i <= 2; i++)
        {
            // The gates sit at x 909 and height 60, at z 150 and 300, and both start with the
            // check material. The sequence lists Gate1 and then Gate2.
            var gate = Obj("Gate" + i, gates.transform, true, new Vector3(909, 60, 150 * i));
            gate.tag = "pass";
            gate.AddComponent<Collider>();
            gate.AddComponent<MeshRenderer>().material = check.check_mal;
            sequence.sequence.Add(gate.transform);
        }
        var pads = Obj("Pads", route.transform);
        var saveMan = pads.AddComponent<SaveMan>();
        for (int i = 1; i <= 2; i++)
        {
            // The pads sit at x 1000 and 1100, z 400, tagged parkingapron and on layer 8 like the
            // map's ground.
            var pad = Obj("Pad" + i, pads.transform, true, new Vector3(900 + 100 * i, 0, 400));
            pad.tag = "parkingapron";
            pad.layer = 8;
            pad.AddComponent<Collider>();
            var parking = pad.AddComponent<Parking>();
            saveMan.point.Add(pad.transform);
            // Only Pad1 gets a Man, on layer 10, which Boot names man; Pad2's Parking keeps man
            // unset.
            if (i == 1)
            {
                var man = Obj("Man", pad.transform, true, new Vector3(10, 0, 0));
                man.layer = 10;
                man.AddComponent<Animator>();
                parking.man = man.transform;
            }
        }
        return route;
    }
}
