/*
 * Plays its click clip once through the object's required AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Control : MonoBehaviour
{
	public AudioClip click;

	public void play_click()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
	}
}
