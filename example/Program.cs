// The start: does Unity's part for the scripts in src/. It fills the build list with the scenes, then plays
// the first level through with frames, key presses and contacts, printing the scripts' own state.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Install();
// Build index 2 holds the level menu, and the frame after the load lets its scripts start before
// the buttons are read.
Engine.LoadScene(2);
Engine.Frame(0.5f);
Menu("1. level menu");

var menu = GameObject.Find("LevelMenu").GetComponent<LevelSelection>();
Scenes.Click(menu, 0);
Console.WriteLine($"2. button 0: loading screen {menu.loadingScreenBG.activeSelf}, bar {menu.progresBar.gameObject.activeSelf}");
// One frame fills the loading bar and the next activates the level, so the canvas can only be
// looked up after both.
Engine.Frame(0.5f);
Console.WriteLine($"   bar {menu.progresBar.value}");
Engine.Frame(0.5f);
var ui = GameObject.Find("UICanvas").GetComponent<UIScript>();
Console.WriteLine($"   build index {SceneManager.GetActiveScene().buildIndex}");
Level("3. camera start");
Engine.Frame(0.5f, KeyCode.Escape);
Level("   escape");

GameObject player = GameObject.Find("Player"), key = GameObject.Find("Key"), door = GameObject.Find("Door");
Engine.Touch(player, door);
Level("4. door without key");
Engine.Touch(player, key);
Level($"   key (player has key {player.GetComponent<HaveKey>().GetKey()}, key shown {key.activeSelf})");
Engine.Touch(player, door);
// Four half-second frames make the two seconds between opening the door and winning the level.
for (int i = 0; i < 4; i++) Engine.Frame(0.5f);
var wings = door.GetComponent<CheckForKey>().doors.Select(d => d.transform.eulerAngles);
Level($"   door with key, 2 s later (doors {string.Join(" ", wings)})");

GameObject.Find("Camera").GetComponent<CameraAnimation>().CamAnimEnd();
Console.WriteLine($"5. CamAnimEnd: camera there {GameObject.Find("Camera") != null}");

ui.Btn_Next();
Engine.Frame(0.5f);
Engine.Frame(0.5f);
Console.WriteLine($"6. next: build index {SceneManager.GetActiveScene().buildIndex}");
// The canvas is looked up again because the new level replaced the one that ui came from.
GameObject.Find("UICanvas").GetComponent<UIScript>().BtnLevels();
Engine.Frame(0.5f);
Engine.Frame(0.5f);
Menu("7. levels");

void Menu(string step)
{
    var buttons = GameObject.Find("LevelMenu").GetComponent<LevelSelection>().Buttons;
    var open = Enumerable.Range(0, buttons.Length).Where(b => buttons[b].GetComponent<Button>().interactable);
    var locks = buttons.Select(b => b.transform.GetChild(1).GetComponent<Image>().sprite.name);
    Console.WriteLine($"{step}: buttons open {string.Join(",", open)} ({string.Join(" ", locks)}), next ad {LevelSelection.adsCounter}");
}

void Level(string step) => Console.WriteLine($"{step}: objective {ui.objective.activeSelf}, time scale {Time.timeScale}, "
    + $"message {(ui.dia_message.activeSelf ? "\"" + ui.messageText.text + "\"" : "hidden")}, success {ui.dia_success.activeSelf}, "
    + $"LockLevels {PlayerPrefs.GetInt("LockLevels")}, TotalScore {PlayerPrefs.GetInt("TotalScore")}");
