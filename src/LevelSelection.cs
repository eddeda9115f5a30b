/*
 * Builds the level menu and loads scenes from it. Awake unlocks as many level buttons as the saved
 * LockLevels value allows. Start and BckBtn each try to show one interstitial through Unity Ads,
 * AdMob or Chartboost. LoadLevel and BckBtn both go through LoadTheLevel, which shows the loading
 * screen and starts a coroutine that loads the scene asynchronously and copies its progress onto a
 * slider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
using GoogleMobileAds;

using GoogleMobileAds.Api;

using UnityEngine.Advertisements;
public class LevelSelection : MonoBehaviour
{

    int  unlockLevels;
    public GameObject[] Buttons;

    public Sprite Empty;
	/// <summary>
	/// Static, so it survives scene loads: each visit to this menu moves it from 0 to 1 to 2 and
	/// back to 0, and its value picks which ad network Start uses.
	/// </summary>
	public static int adsCounter = 0;
    // Use this for initialization
    void Awake()
    {
        // Cached here so that Start or BckBtn can later show a Chartboost interstitial under this
        // same location name.
        Chartboost.cacheInterstitial(CBLocation.locationFromName("LevelSelection"));
        unlockLevels = PlayerPrefs.GetInt("LockLevels");

        // Clamps the saved index so the loop below stays inside the array; with 10 buttons, a
        // stored 12 becomes 9.
        if (unlockLevels >= Buttons.Length)
        {
            unlockLevels = Buttons.Length - 1;
        }

        Debug.Log(unlockLevels);

        // The bound is inclusive, so a stored 0, which is what PlayerPrefs returns when nothing is
        // saved, still unlocks the first button.
        for (int i=0;i<=unlockLevels;i++)
        {
            Buttons[i].gameObject.transform.GetChild(1).GetComponent<Image>().sprite=Empty;
            Buttons[i].gameObject.GetComponent<Button>().interactable =true;
        }


    }

    void Start()
    {
        if (adsCounter == 0)
        {
            adsCounter = 1;
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (!Advertisement.IsReady())
            {
                // Needs an object tagged Admob that carries AdmobAds, or this lookup fails.
                if (GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().IsInterstitialAvailable())
                {
                    GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
                }
                else
                {
                    Chartboost.showInterstitial(CBLocation.locationFromName("LevelSelection"));

                }
            }
        }
        else if (adsCounter == 1)
        {
            adsCounter = 2;
            GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
        }
        else if (adsCounter == 2)
        {
            adsCounter = 0;
            Chartboost.showInterstitial(CBLocation.locationFromName("LevelSelection"));
        }
    }

    public void LoadLevel(int leveltoLoad)
    {

        LoadTheLevel(leveltoLoad);
    }

    public void BckBtn()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (!Advertisement.IsReady())
        {
            if (GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().IsInterstitialAvailable())
            {
                GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
            }
            else
            {
                Chartboost.showInterstitial(CBLocation.locationFromName("LevelSelection"));

            }
        }
        // Loads the scene just before this one in build order, right after the ad attempt above.
        LoadTheLevel(SceneManager.GetActiveScene().buildIndex-1);
    }

    AsyncOperation ao;

    public GameObject loadingScreenBG;
    public Slider progresBar;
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

    
}
