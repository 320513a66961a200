/*
 * Types a string into a UI Text one character at a time, playing the typing sound on each tick,
 * then clears and hides the Text's parent one second after the last character. Only one string
 * runs at a time: `enable` makes GetString ignore new calls until DisappearDialoge resets it, and
 * `count` is the shared index of the next character.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextTypingscript : MonoBehaviour {

    #region Private Fields
    private char[] line;
    private char[] linesmall;
    private int count;
    private int smallcount;
    public SoundManager sound;

    private bool enable;
    #endregion

    #region MonoBehaviour CallBacks

    // Use this for initialization
    void Start ()
    {
        count = 0;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    #endregion

    #region Private Methods
    /// <summary>
    /// Shows the Text and its parent before typing starts.
    /// </summary>
    public void GetString(string s, Text text1)
    {
        if (!enable)
        {
            line = s.ToCharArray();
            text1.enabled = true;
            text1.transform.parent.gameObject.SetActive(true);
            enable = true;
            StartCoroutine(Typing(line, text1));
        }
        else
        {

        }
    }

    /// <summary>
    /// Each run waits 0.05 s, plays a tick, appends `s[count]` and starts a fresh run for the next
    /// character. For "Hi" that is three waits, so the text is complete at 0.10 s and the ending
    /// branch runs at 0.15 s.
    /// </summary>
    IEnumerator Typing(char[] s, Text text1)
    {
        yield return new WaitForSeconds(0.05f);
        if(sound != null)
        {
            sound.TextTypingSound();
        }
        
        if (count < s.Length)
        {
            text1.text += s[count];
            count++;
            StartCoroutine(Typing(s,text1));
        }
        else
        {
            StopCoroutine("Typing");
            StartCoroutine(DisappearDialoge(text1));
        }
    }

    /// <summary>
    /// Resetting `count` and `enable` lets the next GetString start from the first character.
    /// </summary>
    IEnumerator DisappearDialoge(Text text)
    {
        yield return new WaitForSeconds(1);
        count = 0;
        text.text = string.Empty;
        enable = false;
        text.transform.parent.gameObject.SetActive(false);
    }
    #endregion








}
