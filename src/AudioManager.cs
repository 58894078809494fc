using UnityEngine;
using MyLibrary.Struct_DataBox;

/// <summary>
/// One for the run, kept across scene loads: each registered sound is a child with its AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager myInstance;

    public static AudioManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                GameObject obj = new GameObject("AudioManager");
                DontDestroyOnLoad(obj);
                myInstance = obj.AddComponent<AudioManager>();
            }
            return myInstance;
        }
    }

    /// <summary>
    /// Registers the sound Sound/name from Resources with its volume and loop.
    /// </summary>
    public void _SetData(string name, enumSoundType type, bool blUse, float volume, bool loop)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = transform;
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = Resources.Load("Sound/" + name) as AudioClip;
        source.volume = volume;
        source.loop = loop;
    }

    public void _Play(string name)
    {
        transform.FindChild(name).GetComponent<AudioSource>().Play();
    }
}
