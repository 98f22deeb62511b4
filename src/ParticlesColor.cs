/*
 * Tints its particle system with a random blend of the Themer contrast colors, repicked every
 * frame, and prewarms non-explosion systems.
 */
using UnityEngine;

public class ParticlesColor : MonoBehaviour {

	Color startColor;
	Color endColor;
	float progress;
	ParticleSystem particleSystem;
	
	public bool isExplosion = false;

	// Use this for initialization
	void Start () {
		particleSystem = GetComponent<ParticleSystem>();
		startColor = Themer.contrast1Color;
		endColor = Themer.contrast2Color;
		particleSystem.startColor = Color.Lerp(startColor, endColor, UnityEngine.Random.Range (0f,1f));
		
		particleSystem.Clear();
		if (!isExplosion) {
			// Simulating a full duration after Clear starts the system as if already running.
			particleSystem.Simulate(particleSystem.duration);
		}
		particleSystem.Play();
	}
	
	// Update is called once per frame
	void Update () {
		startColor = Themer.contrast1Color;
		endColor = Themer.contrast2Color;
		// startColor affects newly emitted particles, so theme changes apply going forward.
		particleSystem.startColor = Color.Lerp(startColor, endColor, UnityEngine.Random.Range (0f,1f));
	}
}
