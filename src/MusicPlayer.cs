/*
 * Plays a sequence of background tracks that carries on across scene loads. Awake keeps the first
 * instance alive through loads and destroys any later copy. Start plays track 0 at the saved
 * master volume. Update counts the time while audio plays; once that reaches the clip length, it
 * stops the clip and moves to the next track, wrapping from 3 back to 0.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    static MusicPlayer musicPlayer;
    public AudioClip[] musicTracks;
    AudioSource music;
    public int currentTrack;
    public bool hasEnded;
    public float elapsedTime;
    public float playtime;  


    void Awake() {
        if (musicPlayer == null)
        {
            DontDestroyOnLoad(gameObject);
            musicPlayer = this;

        }
        else if (musicPlayer != null && musicPlayer != this) {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {        
        // Because this starts above 3, the first switch wraps to 0. Track 0 plays again before
        // tracks 1, 2 and 3 follow, so musicTracks needs at least four clips.
        currentTrack = 4;
        
        music = GetComponent<AudioSource>();
        music.clip = musicTracks[0];  
        music.Play();      
        music.volume = PlayerPrefsManager.GetMasterVolume();

    }

    void Update()
    {
        if (music.isPlaying)
        {
            elapsedTime += Time.deltaTime;
        }

        // playtime is updated after this check, so the check compares against the clip length read
        // on the previous frame.
        if(elapsedTime >= playtime)
        {
            hasEnded = true;
        }

        if (music.isPlaying)
        {
            playtime = music.clip.length;
        }      

        if (hasEnded == true)
        {            
            music.Stop();
            elapsedTime = 0f;
            SwitchTrack();
        }
    }

    void SwitchTrack()
    {
        Debug.Log("SwitchTrack called");
        if (hasEnded == true && currentTrack < 3)        {            
            currentTrack++;
            hasEnded = false;
            PlayTrack();
        }
        else if (hasEnded == true && currentTrack >= 3)
        {           
            currentTrack = 0;
            hasEnded = false;
            PlayTrack();
        }
    }

    void PlayTrack()
    {
        music.clip = musicTracks[currentTrack];
        music.Play();
    }


    public void ChangeVolume(float volume)
    {
        music.volume = volume;
    }
}
