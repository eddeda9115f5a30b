// The scenes of the build list, built in code and wired the way their scene files would wire the scripts
// (Unity's scene files are not written). Program.cs plays the first level with them; the tests reuse them.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent?.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    // 0 and 1, the splash and the main menu, are not in this code; of the second level, at 4, only its canvas is.
    public static void Install() =>
        Engine.BuildList.AddRange(new Action[] { () => { }, () => { }, () => LevelMenu(), () => FirstLevel(), () => Canvas() });

    // Build index 2: button b opens build index b + 3, and its second child carries the lock image.
    public static LevelSelection LevelMenu(int buttons = 5)
    {
        Make("AdmobAds", "Admob").AddComponent<AdmobAds>();
        var canvas = Make("LevelMenu");
        var menu = canvas.AddComponent<LevelSelection>();
        menu.Empty = new Sprite { name = "Empty" };
        menu.Buttons = new GameObject[buttons];
        for (int b = 0; b < buttons; b++)
        {
            var button = menu.Buttons[b] = Make("Level" + (b + 1), parent: canvas);
            button.AddComponent<Button>().interactable = false;
            Make("Label", parent: button);
            Make("Lock", parent: button).AddComponent<Image>().sprite = new Sprite { name = "Lock" };
        }
        menu.loadingScreenBG = Make("LoadingScreen", parent: canvas, active: false);
        menu.progresBar = Make("ProgressBar", parent: canvas, active: false).AddComponent<Slider>();
        return menu;
    }

    // What a level button's OnClick does: nothing while it is locked, else LoadLevel(b + 3).
    public static void Click(LevelSelection menu, int b)
    {
        if (menu.Buttons[b].GetComponent<Button>().interactable) menu.LoadLevel(b + 3);
    }

    // The canvas every level has: UIScript and its panels, found by the name "UICanvas" and the tag "Canvas".
    public static UIScript Canvas(int score = 100)
    {
        var canvas = Make("UICanvas", "Canvas");
        var ui = canvas.AddComponent<UIScript>();
        ui.score = score;
        ui.btn_pause = Make("BtnPause", parent: canvas);
        ui.objective = Make("Objective", parent: canvas, active: false);
        ui.dia_pause = Make("DiaPause", parent: canvas, active: false);
        ui.dia_success = Make("DiaSuccess", parent: canvas, active: false);
        ui.dia_failed = Make("DiaFailed", parent: canvas, active: false);
        ui.dia_message = Make("DiaMessage", parent: canvas, active: false);
        ui.messageText = Make("MessageText", parent: ui.dia_message).AddComponent<Text>();
        ui.loadingScreenBG = Make("LoadingScreen", parent: canvas);
        ui.progresBar = Make("ProgressBar", parent: canvas, active: false).AddComponent<Slider>();
        return ui;
    }

    // Build index 3: the camera's intro, the player, a key on the floor and the locked door.
    public static void FirstLevel()
    {
        Canvas();
        Make("Camera").AddComponent<CameraAnimation>();
        var player = Make("Player", "Player");
        player.AddComponent<HaveKey>();
        player.AddComponent<BoxCollider>();
        var key = Make("Key");
        key.AddComponent<detect_palyer>();
        key.AddComponent<BoxCollider>();
        var door = Make("Door");
        door.AddComponent<BoxCollider>().isTrigger = true;
        door.AddComponent<CheckForKey>().doors = new[] { Wing(door, 90), Wing(door, -90) };
    }

    static TweenRotation Wing(GameObject door, float angle)
    {
        var tween = Make("Wing", parent: door).AddComponent<TweenRotation>();
        tween.to = new Vector3(0, angle, 0);
        tween.enabled = false;
        return tween;
    }
}
