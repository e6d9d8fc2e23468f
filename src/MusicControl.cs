/*
 * Plays one of six sound effects once each through the AudioSource that RequireComponent makes
 * Unity add alongside it; PlayOneShot lets calls that overlap sound together instead of cutting
 * each other off.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicControl : MonoBehaviour
{
	public AudioClip dichban;
	public AudioClip bossban;
	public AudioClip otono;
	public AudioClip vongtron;
	public AudioClip dandichtrungraochan;
	public AudioClip meobiban;

	public void play_dichban()
	{
		GetComponent<AudioSource>().PlayOneShot(dichban);
	}

	public void play_bossban()
	{
		GetComponent<AudioSource>().PlayOneShot(bossban);
	}

	public void play_otono()
	{
		GetComponent<AudioSource>().PlayOneShot(otono);
	}

	public void play_vongtron()
	{
		GetComponent<AudioSource>().PlayOneShot(vongtron);
	}

	public void playdandichtrungraochan()
	{
		GetComponent<AudioSource>().PlayOneShot(dandichtrungraochan);
	}

	public void playmeobiban()
	{
		GetComponent<AudioSource>().PlayOneShot(meobiban);
	}
}
