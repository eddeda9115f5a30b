using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

using GoogleMobileAds;

using GoogleMobileAds.Api;

/// <summary>
/// In-level controller for dialogs, pause flags, score saving and scene loads. Other scripts find
/// it on "UICanvas" or by the "Canvas" tag.
/// </summary>
public class UIScript : MonoBehaviour
{

    public int score;
    public GameObject btn_pause;
    public GameObject objective;
    public GameObject dia_pause, dia_success, dia_failed,dia_message;
    /// <summary>
    /// Static, so these flags outlive the scene until MyStart sets them again.
    /// </summary>
    public static bool isGameStart, isGameOver, isGamePuased;

    public Text messageText;
    public int Total_enemy;
    public int current_enemy;
    public bool showCam = true;
    // Use this for initialization

    void Start()
    {
      
    }

    public void MyStart()
    {
       
        // The game stays frozen while the objective panel shows, and BtnOk restores time.
        Time.timeScale = 0;
        isGamePuased = false;
        isGameOver = false;
        isGameStart = true;
        loadingScreenBG.SetActive(false);
        objective.SetActive(true);

    }

    //a loading screen and progress bar
    AsyncOperation ao;

    public GameObject loadingScreenBG;
    public Slider progresBar;

    // Update is called once per frame

    

    void Update()
    {
        // Escape, which is the Android back key, only closes the objective panel, while it shows,
        // and restores time.
        if (Input.GetKeyDown(KeyCode.Escape) && objective.activeSelf)
        {
            BtnOk();
        }
    }

    public void Display_value()
    { //use from enemy or stage completed script

        isGameStart = true;
    }

    public void Dia_Success()
    {

        // Build index minus 2 is the saved button index, so a level at build index 5 stores 3. The
        // value is only ever raised here.
        if (PlayerPrefs.GetInt("LockLevels") < (SceneManager.GetActiveScene().buildIndex - 2))
        { //unlocking adition levels with e.g levl 1 complete we are unlocking levl 2 for further product
            PlayerPrefs.SetInt("LockLevels", SceneManager.GetActiveScene().buildIndex - 2);
        }

        btn_pause.SetActive(false);
        // Time keeps running here, unlike in Dia_Failed.
        dia_success.SetActive(true);
        isGameOver = true;

        // The score is added to the saved total on every call.
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
       
    }
    
    public void Dia_Failed()
    {
        Time.timeScale = 0;
        isGameOver = true;

        dia_failed.SetActive(true);
    }

    public void Dia_Paused()
    {

        isGameStart = true;
        isGamePuased = true;
        Time.timeScale = 0;
       
        dia_pause.SetActive(true);
    }

    public void ShowMessage(string msgText)
    {
        messageText.text = msgText;
        dia_message.SetActive(true);
        // Invoke runs on scaled time, so the 2-second hide waits while timeScale is 0.
        Invoke("HideMessageBox", 2f);
    }

    public void Btn_MainMenu()
    {
        // Levels and this button load build index 2, the level menu.
        LoadTheLevel(2);
    }

    public void Btn_Paused()
    {
        Display_value();
        Dia_Paused();
    }

    public void Btn_Restart()
    {
        

        // timeScale is global and carries into the next scene, so it is restored before loading.
        Time.timeScale = 1;
        LoadTheLevel(SceneManager.GetActiveScene().buildIndex);
    }

    public void Btn_Resume()
    {
        isGamePuased = false;

        Time.timeScale = 1;
        dia_pause.SetActive(false);
    }

    public void Btn_Next()
    {

        

        Time.timeScale = 1;

        // The last level has no next one, so it goes back to the level menu.
        int next = SceneManager.GetActiveScene().buildIndex + 1;
        LoadTheLevel(next < SceneManager.sceneCountInBuildSettings ? next : 2);

    }

    public void BtnOk()
    {
        Time.timeScale = 1;
        objective.SetActive(false);
    }
    public void BtnLevels()
    {
        LoadTheLevel(2);
    }
    public void LoadTheLevel (int buildIndex)
    {
        loadingScreenBG.gameObject.SetActive(true);
        progresBar.gameObject.SetActive(true);
        StartCoroutine(LoadLevelWithRealProgressBar(buildIndex));
    }

    IEnumerator LoadLevelWithRealProgressBar(int buildIndex)
    {
        ao = SceneManager.LoadSceneAsync(buildIndex);

        ao.allowSceneActivation = true;

        while (!ao.isDone)
        {
            progresBar.value = ao.progress;

            if (ao.progress == 0.9f)
            {
                progresBar.value = 1f;

            }

            yield return null;
        }
    }

    private void HideMessageBox()
    {
        dia_message.SetActive(false);
    }
    public void FailFunction()
    {
        // Shows the failure dialog 4 seconds after the call.
        Invoke("FailFunction2", 4.0f);
    }

    void FailFunction2()
    {
        Dia_Failed();
    }
}
