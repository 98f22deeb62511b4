/*
 * Plays background music by cycling through two fixed lists of clip indices, one clip every
 * musicDuration seconds, and swapping lists whenever a pass ends.
 */
using UnityEngine;

public class MusicDJ : MonoBehaviour {
	public AudioClip[] music;
	public static float musicDuration = 1f;
	private int[] musicSorting;
	private int[] musicSorting1;
	private int[] musicSorting2;
	private int[] musicSorting3;
	private int[] musicSorting4;
    private int[] musicSorting5;
    private int[] musicSorting6;
    private int[] musicSorting7;
	private int counter;
	new AudioSource audio;
	int whoIsPlaying = 1;
	private int repeatTimes = 1;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		musicSorting1 = new int[]{5, 3, 4};
		musicSorting2 = new int[]{6, 3, 4, 3};
		
		musicSorting = musicSorting1;
		// Starting at -1 makes the first Play land on index 0.
		counter = -1;
		Play(); 	
	}
	
	void Play () {
		counter ++;
		if (counter >= musicSorting.Length) {
			counter = 0;
			// repeatTimes drops by one per clip, so at the end of a pass it is at or below zero;
			// it is reset to 1, so each list plays once, e.g. 5,3,4 then 6,3,4,3.
			if (repeatTimes <= 0) {
				repeatTimes = Random.Range (2, 4);
				repeatTimes = 1;
				
				if (whoIsPlaying == 1) {
					whoIsPlaying = 2;
					musicSorting = musicSorting2;
				}
				else {
					whoIsPlaying = 1;
					musicSorting = musicSorting1;
				}
			}
		}
		repeatTimes --;
		audio.PlayOneShot (music[musicSorting[counter]], 0.5F);
		// Play reschedules itself, so clips start on a fixed interval whatever their length.
		Invoke ("Play", musicDuration);
	}
}
