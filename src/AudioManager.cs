/*
 * Keeps one AudioSource, made in Awake, in a static field so that static calls can set, play and
 * stop the music; those calls need Awake to have run first.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	static AudioSource music;
	
	void Awake()
	{
		music = gameObject.AddComponent<AudioSource>();
	}
	
	public static void SetClip(AudioClip clip)
	{
		music.clip = clip;
	}
	
	public static void PlayMusic()
	{
		music.Play();
	}
	
	public static void StopMusic()
	{
		music.Stop();
	}
}
