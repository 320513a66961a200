/*
 * Plays the game's sound effects and starts or stops two audio sources according to the
 * PlayerPrefs key "sound", where 1 means muted and any other value means sound on. Effects go
 * through `source`. Most use PlayOneShot, while collision, drill and cutter assign `source.clip`
 * and call Play so that a matching stop method can halt them. Start applies the setting when the
 * scene loads and also turns the EVP.VehicleAudio component on the "Maincar" object off or on to
 * match. Soundoff applies the setting again after it changes.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

   /// <summary>
   /// Shared by every effect; one-shots can overlap here, but each clip-and-Play call replaces the
   /// clip last started with Play.
   /// </summary>
   public AudioSource source;
    /// <summary>
    /// Never given a clip in this class, so it plays whatever clip is assigned in the Inspector.
    /// </summary>
    public AudioSource source1;
    public AudioClip buttonClip;
    public AudioClip horn;
    public AudioClip gameoverclip;
    public AudioClip gamecompleteclip;
    public AudioClip collision;
    public AudioClip carbreak;
    public AudioClip BlastSound;
    public AudioClip drillSound;
    public AudioClip cuttersound;
    public AudioClip firesound;
    public AudioClip metalfiresound;
    public AudioClip texttype;
    public AudioClip  civildeath;
    void Start()
    {
        // An unset key reads as 0, so a fresh install starts with sound on.
        if(PlayerPrefs.GetInt("sound") == 1)
        {
            source.Stop();
            source1.Stop();
            // If no object carries the "Maincar" tag at Start, the car audio is left as it is.
            if (GameObject.FindGameObjectWithTag("Maincar"))
            {
                Debug.Log("active car");
                GameObject.FindGameObjectWithTag("Maincar").GetComponent<EVP.VehicleAudio>().enabled = false;
            }
        }
        else
        {
            source.Play();
            source1.Play();
            if (GameObject.FindGameObjectWithTag("Maincar"))
            {
                GameObject.FindGameObjectWithTag("Maincar").GetComponent<EVP.VehicleAudio>().enabled = true;
            }
        }
    }

    
    void Update()
    {
    }

    public void BlastSoundPlay()
    {
        // Every method below checks the same key, so while muted both the play calls and the stop
        // calls do nothing.
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(BlastSound);
        }
    }

    public void hornSound()
    {
        Debug.Log("horn sound play");
        if(PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(horn);
        }
    }
    public void playClickSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(buttonClip);
        }
    }
    public void playGameOverClip()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(gameoverclip);
        }
    }
    public void playGameCompClip()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(gamecompleteclip);
        }
    }
    public void playCollision()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            Debug.Log("on play sound");
            // Going through clip and Play, rather than PlayOneShot, is what lets
            // StopCollisionSound halt this sound later.
            source.clip = collision;
            source.Play();
        }
    }

    public void stopbackgroundmusic()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source1.Stop();
        }
    }
    public void StopCollisionSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            Debug.Log("on stop sound");
            // Stop halts the source's current playback whatever clip was playing; the reassignment
            // only sets which clip the next Play uses.
            source.clip = collision;
            source.Stop();
        }
    }

    public void playCarBreak()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(carbreak);
        }
    }


    public void drillSoundPlay()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            // drillSoundStop and cutterSoundStop stop the same source, so either one also ends the
            // other sound or a collision loop.
            source.clip = drillSound;
            source.Play();
        }
    }

    public void cutterSoundPlay()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.clip = cuttersound;
            source.Play();
        }
    }

    public void drillSoundStop()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.clip = drillSound;
            source.Stop();
        }
    }

    public void cutterSoundStop()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.clip = cuttersound;
            source.Stop();
        }
    }

    public void FireSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(firesound);
        }
    }

    public void MetalFireSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(metalfiresound);
        }
    }

    public void TextTypingSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(texttype);
        }
    }

    public void CivilianDeathSound()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            source.PlayOneShot(civildeath);
        }
    }

    /// <summary>
    /// Unlike Start, this leaves the car's vehicle audio untouched.
    /// </summary>
    public void Soundoff()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            source.Stop();
            source1.Stop();
        }
        else
        {
            source.Play();
            source1.Play();
        }
    }
}
