using UnityEngine;

/// <summary>
/// Background music and the sound effects, each loaded by name from Resources. The first copy
/// plays on from scene to scene, starting with the menu music.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource bgMusic;
    public SoundEffect SoundJump, SoundHurt, SoundItems, SoundShoot, SoundWitch, SoundFireWork, SoundMonsterHurt1, SoundPlayerAttack;

    void Awake()
    {
        // Copies from reloaded scenes destroy themselves and leave the music alone.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        bgMusic = gameObject.AddComponent<AudioSource>();
        SoundJump = new SoundEffect(gameObject, "Jump");
        SoundHurt = new SoundEffect(gameObject, "Hurt");
        SoundItems = new SoundEffect(gameObject, "Items");
        SoundShoot = new SoundEffect(gameObject, "Shoot");
        SoundWitch = new SoundEffect(gameObject, "Witch");
        SoundFireWork = new SoundEffect(gameObject, "FireWork");
        SoundMonsterHurt1 = new SoundEffect(gameObject, "MonsterHurt1");
        SoundPlayerAttack = new SoundEffect(gameObject, "PlayerAttack");
        LoadBGMusic("Menu");
    }

    /// <summary>
    /// Puts the named clip into the background music, and plays it when music is on.
    /// </summary>
    public void LoadBGMusic(string name)
    {
        bgMusic.clip = (AudioClip)Resources.Load(name);
        if (MyUtils.getMusic())
        {
            bgMusic.Play();
        }
    }
}

/// <summary>
/// One sound effect with its own source; it plays only when sound is on.
/// </summary>
public class SoundEffect
{
    public AudioSource source;

    public SoundEffect(GameObject owner, string clipName)
    {
        source = owner.AddComponent<AudioSource>();
        source.clip = (AudioClip)Resources.Load(clipName);
    }

    public void play()
    {
        if (MyUtils.getSound())
        {
            source.Play();
        }
    }
}
