/*
 * Keeps one persistent audio host. Awake publishes ins, keeps the object across scene loads and
 * moves straight on to the Main scene. Each PlaySound call loads its effect by name from
 * Resources/AudioClips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioMgr : MonoBehaviour
{
    public static AudioMgr ins;
    public AudioSource music_audio;
    public AudioSource effect_audio;
    public UnityEngine.UI.Image img;
    public Sprite[] spr;
    int index = 0;
    void Awake()
    {
        ins = this;
        DontDestroyOnLoad(this.gameObject);
        SceneManager.LoadScene("Main");
    }
    void ChangeSpr()
    {
        print("aaa");
        // Each call shows the next sprite. Once past the last one it loads Main and cancels any
        // further Invokes of itself.
        if (index >= spr.Length)
        {
            SceneManager.LoadScene("Main");
            CancelInvoke("ChangeSpr");
        }
        else
        {
            img.sprite = spr[index];
            index++;
        }
    }
    public void StopMusic()
    {
        music_audio.Stop();
    }
    public void PlayMusic()
    {
        music_audio.Play();
    }
    public void PlaySound(string name)
    {
        AudioClip clip =    Resources.Load<AudioClip>("AudioClips/"+name);
        effect_audio.clip = clip;
        // PlayOneShot lets overlapping effects play together instead of cutting each other off.
        effect_audio.PlayOneShot(clip);
    }
}
