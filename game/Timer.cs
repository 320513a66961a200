/*
 * Counts a minutes-and-seconds clock down from 9:59 each frame, writes it to a UI Text as "MM :
 * SS", and calls GameCompleteScript.TimeUp once when it reaches 0:00. `sec` is a float reduced by
 * Time.deltaTime, and its whole part drives both the display and the minute rollover.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{

    public float sec = 59;
    public int min = 9;
    public GameObject text;
    public GameCompleteScript gamecompscript;
    bool timeUpCalled = false;
    void Start()
    {
        sec = 59;
        min = 9;

    }

    /// <summary>
    /// Adds n seconds and carries into `min` once the sum reaches 59. For example, sec 50 and n 15
    /// give min + 1 and sec 6.
    /// </summary>
    void SetTime(int n)
    {
        Debug.Log("second before : " + sec);

        if (sec + n >= 59)
        {
            min = min + 1;
            sec = (n + sec) - 59;
        }
        else
        {
            sec = sec + n;
        }

        Debug.Log("second after : " + sec);

     



    }
    void Update()
    {
        // timeUpCalled keeps TimeUp from being called again on every frame while the clock rests
        // at zero.
        if (min == 0 && (int)sec == 0 && !timeUpCalled)
        {
           
            timeUpCalled = true;

            Debug.Log("up");
            gamecompscript.TimeUp();
        }

        // Once `sec` is no longer positive it stops falling.
        if (sec > 0)
        {

            sec = sec - Time.deltaTime;
        }
        // The minute rolls over as soon as the whole seconds hit 0, so within a minute the display
        // runs from 59 down to 1. Only at min 0 does it stay at 0.
        if ((int)sec == 0)
        {
            if (min > 0)
            {
                min--;
                sec = 59;
            }
        }
        // `min` gets a single "0" prefix, and seconds below 10 are padded; min 3 with sec 7.4
        // shows "03 : 07".
        if (min > 0)
        {
            if (sec < 10)
            {
                text.GetComponent<Text>().text = "0" + min + " : 0" + ((int)sec).ToString();
            }
            else
            {
                text.GetComponent<Text>().text = "0" + min + " : " + ((int)sec).ToString();
            }
        }
        else if (min == 0)
        {
            if (sec < 10)
            {
                text.GetComponent<Text>().text = "00 : 0" + (((int)sec).ToString());
            }
            else
            {
                text.GetComponent<Text>().text = "00 : " + (((int)sec).ToString());
            }
        }
    }
    IEnumerator StopShowScore(Image img)
    {
        yield return new WaitForSeconds(4);
        img.enabled = false;
    }
}
