/*
 * Central audio player for the game. Background music runs on bgthemeSource, while voices, effects
 * and creaking each use their own AudioSource so they can be muted separately. initPreferences
 * must run before effects can play: it finds the scene's AudioListener and stores it in a static
 * field, and until that is set the static PlaySound plays nothing. The first call also attaches
 * three new AudioSources to the listener's object, starts the intro music and applies the mute
 * flags saved in PlayerPrefs. Every play method sends a clip, volume and pitch through PlaySound
 * as a one-shot.
 */
using UnityEngine;

public class SoundGestion : MonoBehaviour
{
    public AudioSource grincementSource;
    public AudioSource gameEffectSource;
    public AudioSource bgthemeSource;
    public AudioSource voicesSource;
    public AudioReverbZone reverbZ;

    /// <summary>
    /// Static, so it is shared by all instances; PlaySound returns null without playing while this
    /// is null.
    /// </summary>
    private static AudioListener mListener;

    public AudioClip sc_intro;
    public AudioClip sc_bgTheme;
    public AudioClip sc_rideClic;
    public AudioClip sc_woodImpact;
    public AudioClip sc_woodCrash;
    public AudioClip sc_pickUpGold;
    public AudioClip sc_trampoline;

    public AudioClip sc_scream;
    public AudioClip sc_swoosh;
    public AudioClip sc_boom;
    public AudioClip sc_growl;
    public AudioClip[] tab_cris;
    public AudioClip[] tab_chocs;
    public AudioClip[] tab_fear;
    public AudioClip sc_bigJump;
    public AudioClip sc_firstFall;
    public AudioClip[] tab_fall;

    public AudioClip[] goldTab;
    /// <summary>
    /// Index of the next clip in goldTab, advanced and wrapped by pickUpGold.
    /// </summary>
    private int posGold;
    public AudioClip sc_grincement;

    public CustomCheckbox musicCheckB;
    public CustomCheckbox soundCheckB;

    private float deltaCran = 5;
    private int currentCran;

    private RandomLandscape mainScript;
    void Start()
    {
        bgthemeSource.loop = true;
    }

    public void initPreferences(){


        mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();

        // Only the first call finds the listener and adds the three sources; later calls skip this
        // and keep the source fields already held by this instance.
        if (mListener == null)
        {
            mListener = FindObjectOfType(typeof(AudioListener)) as AudioListener;
            grincementSource = mListener.gameObject.AddComponent<AudioSource>();
            gameEffectSource = mListener.gameObject.AddComponent<AudioSource>();
            voicesSource = mListener.gameObject.AddComponent<AudioSource>();
        }
        playIntro();

       //auex param
        if (PlayerPrefs.GetInt("isMusic") == 1)
        {
            musicCheckB.forceActivation(false);
            disableMusic(false);
        }
        if (PlayerPrefs.GetInt("isSound") == 1)
        {
            soundCheckB.forceActivation(false);
            disableSound(false);
        }

    }
    /// <summary>
    /// state true means audible; the source is muted when state is false, and isMusic stores the
    /// inverse, 1 for muted and 0 for playing.
    /// </summary>
    public void disableMusic(bool state)
    {
        bgthemeSource.mute = !state;
        if (!state)
        {
            PlayerPrefs.SetInt("isMusic", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isMusic", 0);
        }
    }
    /// <summary>
    /// Uses the same convention as disableMusic, applied to the three non-music sources and stored
    /// under isSound.
    /// </summary>
    public void disableSound(bool state)
    {
        grincementSource.mute = !state;
        voicesSource.mute = !state; ;
        gameEffectSource.mute = !state;

        if (!state)
        {
            PlayerPrefs.SetInt("isSound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isSound", 0);
        }
    }
    public void playLoose()
    {
        bgthemeSource.Stop();
        // Sets the playback position to 175 seconds before Play restarts whichever clip is
        // assigned; the PlaySound call in between also plays sc_bgTheme as a one-shot on the same
        // source.
        bgthemeSource.time = 175;

        PlaySound(sc_bgTheme, 1, 1, bgthemeSource);

        bgthemeSource.Play();
        bgthemeSource.volume = 0.17f;
    }

    /// <summary>
    /// Changes only the music volume: 0.2 for the cave and both wood levels, 0.1 for the house, and
    /// no change for any other ambiance.
    /// </summary>
    public void changeAmbiance(string ambiance){
        if (ambiance == GameInfos.LVL_CAVE)
        {
            bgthemeSource.volume = 0.2f;
        }
        else if (ambiance == GameInfos.LVL_HOUSE)
        {
            bgthemeSource.volume = 0.1f;
        }
        else if (ambiance == GameInfos.LVL_WOOD || ambiance == GameInfos.LVL_WOOD2)
        {
            bgthemeSource.volume = 0.2f;
        }
    }
    public void playIntro()
    {
        bgthemeSource.clip = sc_intro;
        bgthemeSource.Play();
        bgthemeSource.volume = 0.17f;
    }
    public void playBg()
    {
        bgthemeSource.Stop();
        bgthemeSource.clip = sc_bgTheme;
        bgthemeSource.Play();
        bgthemeSource.volume = 0.17f;
    }
    public void playGrincement(float prct)
    {
    }
    public void playFirstFall()
    {
        PlaySound(sc_firstFall, 0.6f, 1, voicesSource);
    }
    public void playFear()
    {
        // Integer Random.Range excludes its upper bound, so it picks any index from 0 to Length -
        // 1; the array must not be empty.
        PlaySound(tab_fear[Random.Range(0, tab_fear.Length)], 0.2f, 1, voicesSource);
    }
    public void playBigJump()
    {
        PlaySound(sc_bigJump, 0.6f, 1, voicesSource);
    }
    /// <summary>
    /// num must be a valid index into tab_chocs; the default plays the first clip.
    /// </summary>
    public void playChoc(int num = 0)
    {
        PlaySound(tab_chocs[num], 0.2f, 1, voicesSource);
    }
    public void playJump()
    {
        PlaySound(tab_cris[Random.Range(0, tab_cris.Length)], 0.6f, 1, voicesSource);
    }
    public void playFall()
    {
        PlaySound(tab_fall[Random.Range(0, tab_fall.Length)], 0.3f, 1, voicesSource);
    }
    public void playGrowl()
    {
        PlaySound(sc_growl, 0.3f, 0.5f, gameEffectSource);
    }
    public void playExplosion()
    {
        PlaySound(sc_boom, 0.2f, 1, gameEffectSource);
    }

    public void playSwoosh()
    {
        PlaySound(sc_swoosh, 0.4f, 3, gameEffectSource);
    }

    public void jumpOnTrampoline()
    {
        PlaySound(sc_trampoline, 0.8f, 3, gameEffectSource);
    }

    public void pickUpGold()
    {
        // With three clips, successive pickups play indices 0, 1 and 2, then posGold wraps back to
        // 0.
        PlaySound(goldTab[posGold], 0.1f, 3.5f, gameEffectSource);
        posGold++;
        if(posGold>=goldTab.Length){
            posGold = 0;
        }
    }

    public void playScoreEnd()
    {
    }
    public void woodCrash()
    {
        PlaySound(sc_woodCrash, 0.2f, 1, gameEffectSource);
    }

    public void groundImpact()
    {
        PlaySound(sc_woodImpact, 0.1f, 1, gameEffectSource);
    }

    public void woodRide()
    {
        PlaySound(sc_rideClic, 0.15f, 1, gameEffectSource);

    }

    /// <summary>
    /// Returns the source used, or null when nothing plays: a null clip, a volume at or below 0.01,
    /// or no listener yet. A null source gets a new AudioSource added to the listener's object on
    /// every such call. The pitch stays set on the source after the one-shot, so the next sound on
    /// it keeps that pitch unless it sets its own.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch, AudioSource source)
    {


        // Otherwise, play the sound as a one-shot
        if (clip != null && volume > 0.01f && mListener != null)
        {
            if (source == null)
            {
                source = mListener.gameObject.AddComponent<AudioSource>();
            }
         
            source.pitch = pitch;

            source.PlayOneShot(clip, volume);
            return source;
        }
        return null;
    }
}
