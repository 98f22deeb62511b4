/*
 * Blends currentMaterial from originColor toward targetColor over duration, then disables itself.
 */
using UnityEngine;

public class MaterialColorTransition : MonoBehaviour {

	public Material targetColor;
	public Material currentMaterial;
	public Material originColor;
	public float duration;
	private float currentTime = 0;

	void Start(){
		currentMaterial.color = originColor.color;
	}

	void Update(){
		currentTime += Time.deltaTime;
		float time = currentTime/duration;
		// Lerp starts from the already blended color, so the change is fastest early on, and at
		// time 1 it lands on the target.
		currentMaterial.color = Color.Lerp (currentMaterial.color, targetColor.color, time);
		if (time >= 1) {
			time = 1;
			this.enabled = false;
		}
	}
}
