/*
 * Owns the game's two audio channels and the player's audio settings. Awake takes the effects
 * source from child 0 and the music source from child 1, then loads saved mute and volume values
 * and updates the buttons and sliders. The volume sliders and mute buttons call back into this
 * class, which changes the source and writes the value to PlayerPrefs. Effects play as one-shots
 * on the effects source, so they overlap. Music replaces the clip on the music source.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Manager : MonoBehaviour
{
    //0--soundBtn 1--musicBtn 2--soundSlider 3--musicSlider
    private enum pref_type { soundBtn, musicBtn, soundSlider, musicSlider,onStart }

    private static Sound_Manager Instance;

    [HideInInspector]
    public AudioListener audioListener;
    [HideInInspector]
    public AudioSource sound_audioSource, music_audioSource;

    //GameObject
    //slider--outside 

    public GameObject sound_btn, music_btn;
    public Slider soundSlider, musicSlider;

    //slider--Pause_panel

    public GameObject sound_btn_pause, music_btn_pause;
    public Slider soundSlider_pause, musicSlider_pause;
    // ALL AUDIO CLIPS
    public AudioClip menu_sound, gamePlay_sound, accept_order_sound, bore_male_sound, button_sound, coin_sound, complete_sound, fail_sound, dimond_sound, tip_sound, drink_sound, dustbin_sound, frying_sound, order_show_sound, reject_order_sound, ready_petty_chiken_drink_sound, timer_sound, money_count_sound;

    public AudioClip[] menBoringSounds, menGoingSounds, womenBoringSounds, womenGoingSounds, womenThankuSounds;

    public static Sound_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Sound_Manager>();
            }
            return Instance;
        }
    }

    /// <summary>
    /// The sources must be assigned before load_prefrences, because loading writes mute and volume
    /// straight onto them.
    /// </summary>
    private void Awake()
    {
        // gets the components

        audioListener = GetComponent<AudioListener>();

        sound_audioSource = transform.GetChild(0).gameObject.GetComponent<AudioSource>();
        music_audioSource = transform.GetChild(1).gameObject.GetComponent<AudioSource>();

        // on start load the prefrences

        load_prefrences();
    }

    // slider callback function

    public void change_sound_Vol()
    {
        // Whichever slider is active decides the volume, with the main-menu slider first. If
        // neither is active, the volume is unchanged but is still saved.
        if (soundSlider.gameObject.activeInHierarchy)
        {
            sound_audioSource.volume = soundSlider.value;
        }
        else if (soundSlider_pause.gameObject.activeInHierarchy)
        {
            sound_audioSource.volume = soundSlider_pause.value;
        }
        save_prefrences(pref_type.soundSlider);
    }
    public void change_music_Vol()
    {
        if (musicSlider.gameObject.activeInHierarchy)
        {
            music_audioSource.volume = musicSlider.value;
        }
        else if (musicSlider_pause.gameObject.activeInHierarchy)
        {
            music_audioSource.volume = musicSlider_pause.value;
        }
        save_prefrences(pref_type.musicSlider);
    }

    //mute button callback function

    public void sound_btn_clicked()
    {
        // change the mute state

        sound_audioSource.mute = !sound_audioSource.mute;

        // save mute state

        save_prefrences(pref_type.soundBtn);

        // update the mute state on UI

        update_UI(pref_type.soundBtn);

        // play btn click sound

        instance.play_btn_click_sound();

    }
    /// <summary>
    /// Flips the mute state, saves it, updates both music button visuals, and plays the click
    /// sound.
    /// </summary>
    public void music_btn_clicked()
    {
        // change the mute state

        music_audioSource.mute = !music_audioSource.mute;

        // save mute state

        save_prefrences(pref_type.musicBtn);

        // update the mute state on UI

        update_UI(pref_type.musicBtn);

        // play btn click sound

        instance.play_btn_click_sound();
    }

    /*
     * @param -- preference type
     * purpose -- save the changes made by user in PlayerPrefer.
     */
    void save_prefrences(pref_type pref)
    {
        // is_sound and is_music store 1 when the channel is muted and 0 when it plays.
        if (pref == pref_type.soundBtn)
        {
            if (sound_audioSource.mute == true)
            {
                PlayerPrefs.SetInt("is_sound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("is_sound", 0);
            }
        }
        else if (pref == pref_type.musicBtn)
        {
            if (music_audioSource.mute == true)
            {
                PlayerPrefs.SetInt("is_music", 1);
            }
            else
            {
                PlayerPrefs.SetInt("is_music", 0);
            }
        }
        else if (pref == pref_type.soundSlider)
        {
            PlayerPrefs.SetFloat("sound_Vol", sound_audioSource.volume);
        }
        else if (pref == pref_type.musicSlider)
        {
            PlayerPrefs.SetFloat("music_Vol", music_audioSource.volume);
        }
    }
    /*
     * purpose -- loads the values we stored in playerPrefers in our fields.Update the values accordingly
     */
    void load_prefrences()
    {
        // if key exists

        if (PlayerPrefs.HasKey("is_sound"))
        {
            // The saved value 1 mutes the source; any other saved value unmutes it.
            if (PlayerPrefs.GetInt("is_sound") == 1)
            {
                sound_audioSource.mute = true;
            }
            else
            {
                sound_audioSource.mute = false;
            }

        }
        else
        {
            PlayerPrefs.GetInt("is_sound", 0);
        }

        // if key exists

        if (PlayerPrefs.HasKey("is_music"))
        {
            if (PlayerPrefs.GetInt("is_music") == 1)
            {
                music_audioSource.mute = true;
            }
            else
            {
                music_audioSource.mute = false;
            }

        }
        else
        {
            PlayerPrefs.GetInt("is_music", 0);
        }

        // if key exists

        if (PlayerPrefs.HasKey("sound_Vol"))
        {
            sound_audioSource.volume = PlayerPrefs.GetFloat("sound_Vol");
        }
        else
        {
            // When no volume is saved yet, the source's current volume is written as the starting
            // value.
            PlayerPrefs.SetFloat("sound_Vol", sound_audioSource.volume);
        }

        // if key exists

        if (PlayerPrefs.HasKey("music_Vol"))
        {
            music_audioSource.volume = PlayerPrefs.GetFloat("music_Vol");
        }
        else
        {
            PlayerPrefs.SetFloat("music_Vol", music_audioSource.volume);
        }

        // then update the UI

        update_UI(pref_type.onStart);
    }
    /*
     * purpose -- update the UI according to the preferences
     */
    void update_UI(pref_type pref)
    {
        // Both the main and the pause-panel buttons are updated together. Their child 0 is shown
        // while the channel is muted and hidden otherwise.
        if ((pref == pref_type.soundBtn) || (pref == pref_type.onStart))
        {
            if (sound_audioSource.mute == true)
            {
                sound_btn.transform.GetChild(0).gameObject.SetActive(true);
                sound_btn_pause.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                sound_btn.transform.GetChild(0).gameObject.SetActive(false);
                sound_btn_pause.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if ((pref == pref_type.musicBtn) || (pref == pref_type.onStart))
        {
            if (music_audioSource.mute == true)
            {
                music_btn.transform.GetChild(0).gameObject.SetActive(true);
                music_btn_pause.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                music_btn.transform.GetChild(0).gameObject.SetActive(false);
                music_btn_pause.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        // Slider positions are pushed from the sources only at start. After that, the sliders
        // drive the sources through the change callbacks.
        if (pref == pref_type.onStart)
        {
            soundSlider.value = sound_audioSource.volume;
            soundSlider_pause.value = sound_audioSource.volume;
            musicSlider.value = music_audioSource.volume;
            musicSlider_pause.value = music_audioSource.volume;
        }
    }
    /*
     * play the audios
     */
    public void play_accept_order_item_sound()
    {
        // PlayOneShot adds the clip on top of anything already playing on the effects source,
        // without replacing its clip.
        sound_audioSource.PlayOneShot(accept_order_sound);
    }
    public void play_bore_male_sound()
    {
        sound_audioSource.PlayOneShot(bore_male_sound);
    }
    public void play_btn_click_sound()
    {
        sound_audioSource.PlayOneShot(button_sound);
    }
    public void play_coin_sound()
    {
        sound_audioSource.PlayOneShot(coin_sound);
    }
    public void play_complete_sound()
    {
        sound_audioSource.PlayOneShot(complete_sound);
    }
    public void play_fail_sound()
    {
        sound_audioSource.PlayOneShot(fail_sound);
    }
    public void play_dimond_sound()
    {
        sound_audioSource.PlayOneShot(dimond_sound);
    }
    public void play_tip_sound()
    {
        sound_audioSource.PlayOneShot(tip_sound);
    }
    public void play_drink_sound()
    {
        sound_audioSource.PlayOneShot(drink_sound);
    }
    public void play_dustbin_sound()
    {
        sound_audioSource.PlayOneShot(dustbin_sound);
    }
    public void play_frying_sound()
    {
        sound_audioSource.PlayOneShot(frying_sound);
    }
    public void play_order_show_sound()
    {
        sound_audioSource.PlayOneShot(order_show_sound);
    }
    public void play_order_reject_sound()
    {
        sound_audioSource.PlayOneShot(reject_order_sound);
    }
    public void play_ready_petty_chiken_drink_sound()
    {
        // Shared by the fryer and drink stations as the ready cue.
        sound_audioSource.PlayOneShot(ready_petty_chiken_drink_sound);
    }   
    public void play_timer_sound()
    {
        sound_audioSource.PlayOneShot(timer_sound);
    }
    public void play_money_count_sound()
    {
    }
    public void play_menu_sound()
    {
        // Setting a new clip and calling Play restarts the music channel from the start of that
        // clip.
        music_audioSource.clip = menu_sound;
        music_audioSource.Play();
    }
    public void play_gamePlay_sound()
    {
        music_audioSource.clip = gamePlay_sound;
        music_audioSource.Play();
    }
    public void stop_gamePlay_sound()
    {
        // Stops whatever clip the music source holds, whether menu or gameplay music.
        music_audioSource.Stop();
    }
    public void play_men_boring_sound()
    {
        // UnityEngine.Random.Range with int bounds excludes the maximum, so any index from 0 to
        // Length-1 can be picked. The array must not be empty.
        sound_audioSource.PlayOneShot(menBoringSounds[UnityEngine.Random.Range(0, menBoringSounds.Length)]);
    }
    public void play_men_going_sound()
    {
        sound_audioSource.PlayOneShot(menGoingSounds[UnityEngine.Random.Range(0, menGoingSounds.Length)]);
    }
    public void play_women_boring_sound()
    {
        sound_audioSource.PlayOneShot(womenBoringSounds[UnityEngine.Random.Range(0, womenBoringSounds.Length)]);
    }
    public void play_women_going_sound()
    {
        sound_audioSource.PlayOneShot(womenGoingSounds[UnityEngine.Random.Range(0, womenGoingSounds.Length)]);
    }
    public void play_women_thanku_sound()
    {
        sound_audioSource.PlayOneShot(womenThankuSounds[UnityEngine.Random.Range(0, womenThankuSounds.Length)]);
    }
}
