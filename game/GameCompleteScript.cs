/*
 * Ends a level as completed, failed or timed out, with each path guarded by `done` so only the
 * first call in a scene does the work. Every path hides the driving controls, copies the live
 * timer's text into a final timer label and hides the live timer, then shows its own result panel.
 * Each path writes a score through setScore, which also freezes time, and stores it in PlayerPrefs
 * "score" so the total carries into the next level. Completion also raises "UnLockedLevels" and
 * "LevelNo", and all three paths show an interstitial ad unless "RemoveAds" is 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameCompleteScript : MonoBehaviour
{

    public GameObject levelcomp;
    public GameObject levelfail;
    public GameObject timeup;
    public GameObject NextBtn;
    public Timer time;
    public GameObject timer;
    public GameObject timerTextFinal;
    public GameObject score;
    private int scre, secnd, min;
    public SoundManager sound1;
    public GameObject generalcontrols;

    /// <summary>
    /// Set by the first result call and never cleared here, so a later LevelComp, LevelFail or
    /// TimeUp in the same scene skips its body.
    /// </summary>
    bool done;

    void Awake()
    {
        // Loads the game-over interstitial early so the showAd calls in the result methods have
        // one ready.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }
    }

    // Use this for initialization
    void Start()
    {
        done = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void setScore(int scre)
    {
        score.SetActive(true);
        score.GetComponent<Text>().text = "" + scre;

        // Freezing time here pauses the scene behind every result panel; warningdialoge is the
        // method in this class that sets it back to 1.
        Time.timeScale = 0f;
    }

    public void LevelComp()
    {
        if (!done)
        {
            sound1.stopbackgroundmusic();
            if (PlayerPrefs.GetInt("RemoveAds") != 1)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
            }
            generalcontrols.SetActive(false);
            secnd = (int)time.sec;
            min = time.min;
            levelcomp.SetActive(true);
            timerTextFinal.SetActive(true);
            timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
            timer.SetActive(false);

            // With t = min*60 + secnd, this is 3t + (180 - t) + 2000 + stored score, i.e. 2t +
            // 2180 + stored; for 1:30, t = 90 gives 270 + 90 + 2000 = 2360 added to the stored
            // score.
            scre = (min * 60 + secnd) * 3 + (180 - (min * 60 + secnd)) + 2000 + PlayerPrefs.GetInt("score");
            // Raises unlocked to LevelNo+1 only when that is higher, so replaying an earlier level
            // keeps the later levels open.
            if (PlayerPrefs.GetInt("UnLockedLevels") < PlayerPrefs.GetInt("LevelNo") + 1)
            {
                PlayerPrefs.SetInt("UnLockedLevels", PlayerPrefs.GetInt("LevelNo") + 1);
            }
            setScore(scre);
            PlayerPrefs.SetInt("score", scre);
            // Hidden before LevelNo is incremented below, so it tests the level just finished;
            // after level 10, LevelNo becomes 11.
            if (PlayerPrefs.GetInt("LevelNo") == 10)
            {
                NextBtn.SetActive(false);
            }
            print("playerpref value in gamecomplete : " + PlayerPrefs.GetInt("LevelNo"));
            if (PlayerPrefs.GetInt("LevelNo") <= 10)
            {
                PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
            }

            done = true;
        }
        // Outside the `done` guard, so the completion clip plays on every call, including repeats.
        sound1.playGameCompClip();
    }

    public void LevelFail()
    {
        if (!done)
        {
            if (PlayerPrefs.GetInt("RemoveAds") != 1)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
            }
            generalcontrols.SetActive(false);
            sound1.stopbackgroundmusic();
            secnd = (int)time.sec;
            min = time.min;
            levelfail.SetActive(true);
            timerTextFinal.SetActive(true);
            timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
            timer.SetActive(false);

            // Failure adds nothing, so the stored total is only written back unchanged.
            scre = 0 + PlayerPrefs.GetInt("score");
            setScore(scre);
            PlayerPrefs.SetInt("score", scre);
            sound1.playGameOverClip();

            done = true;
        }
    }

    public void TimeUp()
    {
        if (!done)
        {
            secnd = (int)time.sec;
            min = time.min;
            generalcontrols.SetActive(false);
            Time.timeScale = 0f;
            timeup.SetActive(true);
            timerTextFinal.SetActive(true);
            timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
            timer.SetActive(false);

            scre = 0 + PlayerPrefs.GetInt("score");
            setScore(scre);
            PlayerPrefs.SetInt("score", scre);

            if (PlayerPrefs.GetInt("RemoveAds") != 1)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
            }
            sound1.stopbackgroundmusic();
            sound1.playGameOverClip();
            done = true;
        }
    }

    public void warningdialoge()
    {
        sound1.playClickSound();
        Time.timeScale = 1;
    }
}
