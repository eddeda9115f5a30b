using System;
using System.IO;
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// adsCounter is static on the script, so Engine.Reset does not clear it and it is zeroed here.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        LevelSelection.adsCounter = 0;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.5f);
    }

    /// <summary>
    /// The ad calls leave no state, only console text, so that text is captured. The old writer
    /// comes back even if act throws.
    /// </summary>
    static string Log(Action act)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(output); }
        return log.ToString();
    }

    /// <summary>
    /// Objects are triggers by default. The player is given a solid collider instead.
    /// </summary>
    static GameObject With<T>(string name, string tag = "Untagged", bool trigger = true) where T : Component, new()
    {
        var gameObject = Scenes.Make(name, tag);
        gameObject.AddComponent<T>();
        gameObject.AddComponent<BoxCollider>().isTrigger = trigger;
        return gameObject;
    }

    /// <summary>
    /// A new slider reads 0, which scripts watching health take as a death, so it starts full at 1.
    /// </summary>
    static Slider Health(GameObject gameObject)
    {
        var slider = gameObject.AddComponent<Slider>();
        slider.value = 1;
        return slider;
    }

    static GameObject Player() => With<HaveKey>("Player", "Player", false);

    /// <summary>
    /// A button counts as open only if it is clickable and its lock image shows the Empty sprite.
    /// </summary>
    static bool Open(LevelSelection menu, int b) =>
        menu.Buttons[b].GetComponent<Button>().interactable && menu.Buttons[b].transform.GetChild(1).GetComponent<Image>().sprite == menu.Empty;

    /// <summary>
    /// Saved progress 2 opens buttons 0 to 2. Saved progress 12 can open no more than the five
    /// buttons there are.
    /// </summary>
    [Theory]
    [InlineData(2, 3)]
    [InlineData(12, 5)]
    public void LevelMenu_OpensButtonsUpToSavedProgress_ClampedToTheLast(int saved, int open)
    {
        PlayerPrefs.SetInt("LockLevels", saved);
        var menu = Scenes.LevelMenu(5);
        Run(1);
        Assert.Equal(Enumerable.Range(0, 5).Select(b => b < open), Enumerable.Range(0, 5).Select(b => Open(menu, b)));
    }

    [Fact]
    public void LevelMenu_AsksTheAdRotationAcrossVisits_AndBackButtonGoesBelowTheMenu()
    {
        Scenes.Install();
        // Each visit reloads scene 2 and runs one frame, so the menu asks for an ad once per
        // visit.
        var asked = Enumerable.Range(0, 4).Select(_ => Log(() => { Engine.LoadScene(2); Run(1); })).ToList();
        Assert.All(new[] { 0, 2, 3 }, v => Assert.Contains("Chartboost: showInterstitial LevelSelection", asked[v]));
        Assert.Contains("AdMob: ShowInterstitial", asked[1]);
        Assert.DoesNotContain("showInterstitial", asked[1]);
        Assert.Equal(1, LevelSelection.adsCounter);

        // The back button needs two frames for its load to finish.
        Assert.Contains("Chartboost: showInterstitial", Log(GameObject.Find("LevelMenu").GetComponent<LevelSelection>().BckBtn));
        Run(2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LoadLevel_ShowsTheLoadingBar_FullAt90Percent_ThenActivatesTheLevel()
    {
        Scenes.Install();
        Engine.LoadScene(2);
        Run(1);
        var menu = GameObject.Find("LevelMenu").GetComponent<LevelSelection>();
        // With nothing saved only button 0 is open, so clicking button 1 must leave the loading
        // screen hidden. The load is then started directly.
        Scenes.Click(menu, 1);
        Assert.False(menu.loadingScreenBG.activeSelf);
        menu.LoadLevel(3);
        Assert.True(menu.loadingScreenBG.activeSelf && menu.progresBar.gameObject.activeSelf);
        Run(1);
        Assert.Equal(1f, menu.progresBar.value);
        Run(1);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelIntro_FreezesUntilEscape_AndCamAnimEndRemovesTheCamera()
    {
        Scenes.Install();
        Engine.LoadScene(3);
        Run(1);
        var ui = GameObject.Find("UICanvas").GetComponent<UIScript>();
        Assert.True(Time.timeScale == 0 && ui.objective.activeSelf && !ui.loadingScreenBG.activeSelf && UIScript.isGameStart);
        Engine.Frame(0.5f, KeyCode.Escape);
        Assert.True(Time.timeScale == 1 && !ui.objective.activeSelf);
        GameObject.Find("Camera").GetComponent<CameraAnimation>().CamAnimEnd();
        Assert.Null(GameObject.Find("Camera"));
    }

    [Fact]
    public void PauseAndResume()
    {
        var ui = Scenes.Canvas();
        ui.Btn_Paused();
        Engine.Frame(0.5f, KeyCode.Escape);
        Assert.True(Time.timeScale == 0 && ui.dia_pause.activeSelf && UIScript.isGamePuased);
        ui.Btn_Resume();
        Assert.True(Time.timeScale == 1 && !ui.dia_pause.activeSelf && !UIScript.isGamePuased);
    }

    [Fact]
    public void Winning_SavesProgressWithoutLoweringIt_AndAddsTheScore()
    {
        // Each of the six scenes is a bare canvas worth a score of 40.
        for (int i = 0; i <= 5; i++) Engine.BuildList.Add(() => Scenes.Canvas(40));
        Engine.LoadScene(5);
        var ui = GameObject.Find("UICanvas").GetComponent<UIScript>();
        ui.Dia_Success();
        Assert.True(ui.dia_success.activeSelf && !ui.btn_pause.activeSelf && UIScript.isGameOver);
        Assert.Equal(3, PlayerPrefs.GetInt("LockLevels"));
        // A higher saved value must survive a later win.
        PlayerPrefs.SetInt("LockLevels", 7);
        ui.Dia_Success();
        Assert.Equal(7, PlayerPrefs.GetInt("LockLevels"));
        // Two wins at 40 each give 80.
        Assert.Equal(80, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void Failing_FreezesAndShowsTheDialog_FailFunctionAfterFourSeconds()
    {
        var ui = Scenes.Canvas();
        ui.FailFunction();
        // Seven half-second frames are 3.5 s, short of four. The eighth frame reaches 4 s.
        Run(7);
        Assert.False(ui.dia_failed.activeSelf);
        Run(1);
        Assert.True(ui.dia_failed.activeSelf && Time.timeScale == 0);
    }

    [Fact]
    public void Message_HidesAfterTwoSecondsOfGameTime_NotWhileFrozen()
    {
        var ui = Scenes.Canvas();
        ui.ShowMessage("hello");
        Assert.True(ui.dia_message.activeSelf && ui.messageText.text == "hello");
        // Three frames are 1.5 s. The ten frozen frames add nothing, and one more half second
        // reaches 2 s.
        Run(3);
        Time.timeScale = 0;
        Run(10);
        Assert.True(ui.dia_message.activeSelf);
        Time.timeScale = 1;
        Run(1);
        Assert.False(ui.dia_message.activeSelf);
    }

    [Fact]
    public void DialogButtons_RestartAndNextLoadTheirLevel_OthersTheLevelMenu_RestartAndNextRestoreTime()
    {
        var buttons = new (Action<UIScript> press, int from, int to)[] { (u => u.Btn_Restart(), 3, 3), (u => u.Btn_Next(), 3, 4),
            (u => u.Btn_Next(), 4, 2), (u => u.Btn_MainMenu(), 3, 2), (u => u.BtnLevels(), 3, 2) };
        for (int b = 0; b < buttons.Length; b++)
        {
            // Every row starts from a fresh engine so that one row's load cannot carry into the
            // next.
            Engine.Reset();
            Scenes.Install();
            Engine.LoadScene(buttons[b].from);
            Time.timeScale = 0;
            buttons[b].press(GameObject.Find("UICanvas").GetComponent<UIScript>());
            // Only the first three rows, Restart and both Next presses, set time back to 1.
            Assert.Equal(b < 3 ? 1 : 0, Time.timeScale);
            Run(2);
            Assert.Equal(buttons[b].to, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void KeyAndDoor_DoorNeedsTheKey_ThenOpensAndWinsTwoSecondsLater()
    {
        Scenes.Install();
        Engine.LoadScene(3);
        Engine.Frame(0.5f);
        // The first frame starts the level, and Escape ends its intro freeze before any touch.
        Engine.Frame(0.5f, KeyCode.Escape);
        var ui = GameObject.Find("UICanvas").GetComponent<UIScript>();
        GameObject player = GameObject.Find("Player"), key = GameObject.Find("Key"), door = GameObject.Find("Door");
        Engine.Touch(player, door);
        Assert.Equal("Please Pick key to unlock the door.", ui.messageText.text);
        Engine.Touch(player, key);
        Assert.True(player.GetComponent<HaveKey>().GetKey() && !key.activeSelf);
        Engine.Touch(player, door);
        var doors = door.GetComponent<CheckForKey>().doors;
        Assert.True(doors.All(d => d.enabled) && !door.GetComponent<BoxCollider>().enabled);
        // Three frames are 1.5 s, so the win must wait for the fourth frame.
        Run(3);
        Assert.False(ui.dia_success.activeSelf);
        Run(1);
        Assert.True(ui.dia_success.activeSelf);
        Assert.Equal(90, doors[0].transform.eulerAngles.y);
    }

    [Fact]
    public void EnemySightings_CountOncePerEnemyThatSeesThePlayer()
    {
        var manager = Scenes.Make("Manager", "EnemyManager").AddComponent<EnemyDetectManager>();
        var player = Player();
        foreach (var x in new[] { 5f, 8f, 30f })
        {
            var motor = Scenes.Make("Enemy").AddComponent<v_AIMotor>();
            motor.gameObject.AddComponent<EnemyDetectPlayer>();
            motor.target = player.transform;
            motor.transform.position = new Vector3(x, 0, 0);
        }
        // Six frames give every sighting a chance to repeat, yet each enemy may count only once.
        Run(6);
        Assert.Equal(2, manager.enemyCounter);
    }

    [Fact]
    public void SecurityCamera_DrainsWhileSeen_FailsOnceWhenEmpty_RefillsUnseen()
    {
        var ui = Scenes.Canvas();
        var meter = Scenes.Make("Meter", "IntoEyes").AddComponent<Slider>();
        meter.maxValue = 100;
        meter.value = 100;
        var eyes = Scenes.Make("Eyes").AddComponent<IntoTheEyes>();
        // One frame lets the script start before it is marked as seen.
        Run(1);
        eyes.amISeen = true;
        Run(1);
        // A seen frame takes 20 off the meter, and an unseen frame fills it back to 100.
        Assert.Equal(80, meter.value);
        eyes.amISeen = false;
        Run(1);
        Assert.Equal(100, meter.value);
        eyes.amISeen = true;
        // At 20 a frame, a meter at 100 is empty after five seen frames.
        Run(5);
        Assert.Equal("Mission incomplete ! You are visible in Camera.", ui.messageText.text);
        Run(2);
        Assert.False(ui.dia_failed.activeSelf);
        Run(1);
        Assert.True(ui.dia_failed.activeSelf);
        ui.dia_failed.SetActive(false);
        Time.timeScale = 1;
        // The meter stays empty and seen, yet the failed dialog must not come back.
        Run(8);
        Assert.False(ui.dia_failed.activeSelf);
    }

    [Fact]
    public void EnemyKills_LowerTheCountOnceEach_AndWinAtZero()
    {
        var ui = Scenes.Canvas();
        ui.current_enemy = 3;
        var enemies = Enumerable.Range(0, 3).Select(i => Health(Scenes.Make("Enemy"))).ToList();
        enemies.ForEach(e => e.gameObject.AddComponent<game_over_enemy>());
        Run(1);
        enemies[0].value = 0;
        // Several frames pass after the death, yet the count drops by one only.
        Run(3);
        Assert.Equal(2, ui.current_enemy);
        Assert.False(ui.dia_success.activeSelf);
        enemies[1].value = enemies[2].value = 0;
        Run(3);
        Assert.Equal(0, ui.current_enemy);
        Assert.True(ui.dia_success.activeSelf);
    }

    [Fact]
    public void PlayerDeath_FailsTwoSecondsAfterHealthReadsZero()
    {
        var ui = Scenes.Canvas();
        var health = Health(Scenes.Make("Health"));
        health.gameObject.AddComponent<game_over_player>();
        Run(2);
        health.value = 0;
        Run(4);
        Assert.False(ui.dia_failed.activeSelf);
        // g_over is invoked after Update, so the dialog shows on the next frame's Update.
        Run(2);
        Assert.True(ui.dia_failed.activeSelf);
    }

    [Fact]
    public void Hazards_FailTheLevelForThePlayerOnly()
    {
        var ui = Scenes.Canvas();
        GameObject player = Player(), crate = With<Rigid>("Crate", trigger: false);
        foreach (var hazard in new[] { With<game_over_on_trigger>("Laser"), With<game_complete_script>("Pit") })
        {
            // The dialog is closed again so that each hazard is judged on its own.
            ui.dia_failed.SetActive(false);
            Engine.Touch(crate, hazard);
            Assert.False(ui.dia_failed.activeSelf);
            Engine.Touch(player, hazard);
            Assert.True(ui.dia_failed.activeSelf);
        }
    }

    /// <summary>
    /// A script with no body, so that a non-player object can be built with With.
    /// </summary>
    class Rigid : MonoBehaviour { }

    [Fact]
    public void EnemyCountPickups_GiveTheirMessageUntilTheCountIsRight()
    {
        var ui = Scenes.Canvas();
        var player = Player();
        // With two enemies left, every pickup must refuse.
        ui.current_enemy = 2;
        var key = With<check_for_get_key>("KeyPart");
        var map = With<check_map>("Map");
        var lights = With<disable_lights>("Switch");
        var barrier = With<levl_6_script>("Barrier", trigger: false);
        var switches = lights.GetComponent<disable_lights>();
        switches.laser_cube = Scenes.Make("Laser");
        (switches.Suc_msg, switches.Fail_msg) = ("lights off", "kill them first");
        foreach (var pickup in new[] { key, map, lights, barrier }) Engine.Touch(player, pickup);
        Assert.Equal("Please wait for enemy to come out  kill all enemies ang get Key part ", ui.messageText.text);
        Assert.False(ui.dia_success.activeSelf || barrier.GetComponent<BoxCollider>().isTrigger);
        Assert.True(key.activeSelf && lights.activeSelf);

        // The map and the barrier already accept one enemy left.
        ui.current_enemy = 1;
        Engine.Touch(player, map);
        Engine.Touch(player, barrier);
        Assert.True(ui.dia_success.activeSelf && barrier.GetComponent<BoxCollider>().isTrigger);

        // The light switch and the key part are tried with no enemies left.
        ui.current_enemy = 0;
        Engine.Touch(player, lights);
        Assert.Equal("lights off", ui.messageText.text);
        Assert.False(switches.laser_cube.activeSelf || lights.activeSelf);
        ui.dia_success.SetActive(false);
        Engine.Touch(player, key);
        Assert.True(ui.dia_success.activeSelf && !key.activeSelf);
    }

    [Fact]
    public void FinishTriggers_WinTheLevel()
    {
        var ui = Scenes.Canvas();
        var player = Player();
        var cleared = With<level_cleared>("Exit");
        Engine.Touch(player, cleared);
        Assert.True(ui.dia_success.activeSelf && !cleared.activeSelf);

        var bag = Scenes.Make("Bag");
        var bagUp = Scenes.Make("BagUp").AddComponent<TweenRotation>();
        bagUp.enabled = false;
        var level10 = With<level_10_comp>("Vault");
        level10.GetComponent<level_10_comp>().Bag = bag;
        bag.AddComponent<Animator>();
        var lifted = With<ontriger_eneter>("Lift");
        lifted.GetComponent<ontriger_eneter>().bag_up = bagUp.gameObject;
        Engine.Touch(With<Rigid>("Crate"), With<game_over_player_collide>("Room"));
        Engine.Touch(player, level10);
        Engine.Touch(player, lifted);
        // The dialog is closed so that the next check passes only on a win that comes later.
        ui.dia_success.SetActive(false);
        Assert.True(ui.dia_message.activeSelf && bagUp.enabled);
        Run(2);
        Assert.True(ui.dia_success.activeSelf);
        ui.dia_success.SetActive(false);
        Run(2);
        Assert.True(ui.dia_success.activeSelf && bag.GetComponent<Animator>().GetBool("open") && !lifted.activeSelf);
    }

    [Fact]
    public void KeyDrop_DestroyingTheEnemyShowsItsKey()
    {
        var ui = Scenes.Canvas();
        var enemy = Scenes.Make("Enemy").AddComponent<enemy_key_Sc>();
        enemy.key = Scenes.Make("Key", active: false);
        Run(1);
        // No frame runs between Destroy and the check, so the key must show during the destroy
        // call itself.
        UnityEngine.Object.Destroy(enemy.gameObject);
        Assert.True(enemy.key.activeSelf);
        Assert.Equal("Pick up Key and open the door", ui.messageText.text);
    }

    [Fact]
    public void EnemyCorridor_SendsTheNextEnemyIn_UpToTheFifth()
    {
        var corridor = Scenes.Make("Corridor").AddComponent<enemy_corridor>();
        // Each health slider sits on an enemy root, and only the first root starts active.
        corridor.Enemies = Enumerable.Range(0, 5).Select(i => Scenes.Make("Health", parent: Scenes.Make("Enemy", active: i == 0))).ToArray();
        var health = corridor.Enemies.Select(Health).ToList();
        Run(1);
        health[0].value = 0;
        Run(2);
        Assert.Equal(1, corridor.cur_index);
        Assert.True(corridor.Enemies[1].transform.root.gameObject.activeSelf);
        Assert.False(corridor.Enemies[2].transform.root.gameObject.activeSelf);
        health.ForEach(h => h.value = 0);
        // With every health at zero, the index stops at 4, the fifth enemy.
        Run(6);
        Assert.Equal(4, corridor.cur_index);
        Assert.True(corridor.Enemies[4].transform.root.gameObject.activeSelf);
    }

    [Fact]
    public void Props_SpinAndTurn()
    {
        var key = Scenes.Make("Key").AddComponent<rotate_key>();
        var part = Scenes.Make("KeyPart").AddComponent<check_for_get_key>();
        var lid = Scenes.Make("Lid").AddComponent<rotatte>();
        var bag = Scenes.Make("Bag").AddComponent<rotate_bag>();
        lid.rotating = bag.rotating = true;
        Run(2);
        Assert.Equal(new Vector3(0, 20, 0), key.transform.eulerAngles);
        Assert.Equal(new Vector3(0, 0, 20), part.transform.eulerAngles);
        // The lid has turned by -67.5 degrees, which reads back as 292.5.
        Assert.Equal(292.5f, lid.transform.eulerAngles.x, 0.01f);
        Run(20);
        Assert.False(lid.rotating || bag.rotating);
        // The lid stops at -90 degrees, which reads back as 270.
        Assert.Equal(new Vector3(270, 0, 0), lid.transform.eulerAngles);
        Assert.Equal(new Vector3(0, 20, 20), bag.transform.eulerAngles);
    }

    [Fact]
    public void Sounds_ClickPlays_AndActiveSourcesAreCollected()
    {
        var slash = Scenes.Make("Sword").AddComponent<slash_func>();
        var source = slash.gameObject.AddComponent<AudioSource>();
        // This source is inactive, so the collector must leave it out.
        Scenes.Make("Muted", active: false).AddComponent<AudioSource>();
        var collector = Scenes.Make("Audio").AddComponent<get_audio_source>();
        Run(1);
        slash.click();
        Assert.True(source.isPlaying);
        Assert.Equal(new[] { source }, collector.allAudioSources);
    }
}
