/*
 * Moves two materials back and forth between Themer's two contrast colors in opposite directions,
 * one sweep per duration. Prepara reloads the colors and pauses the cycle until a delay has
 * passed.
 */
using UnityEngine;

public class MaterialPainter : MonoBehaviour {

	Color colorStart;
	Color colorEnd;
	public Material targetMaterial;
	public Material targetMaterial2;

	bool firstColor;
	float currentTime = 0;
	Color targetColor;
	Color targetColor2;
	public float duration = 5;
	private int signe = 1;
	
	void Start () {
		if(Themer.timeLeft > 0){
			// If Themer.timeLeft is positive, painting stays off until 0.1 s after it.
			Prepara(Themer.timeLeft + 0.1f);
		}
		colorStart = Themer.contrast1Color;
		colorEnd = Themer.contrast2Color;
		targetColor = colorStart;
		targetColor2 = colorEnd;
	}

	void Update(){
		// currentTime bounces between 0 and duration; with duration 5 it rises from 0 to 5 and
		// then falls back to 0, reversing direction at each end.
		if(currentTime > duration){
			signe = -signe;
			currentTime = duration;
		}else if(currentTime < 0){
			signe = -signe;
			currentTime = 0;
		}
		currentTime += signe*Time.deltaTime;
		float time = currentTime/duration;
		targetMaterial.color = Color.Lerp(colorStart, colorEnd, time);
		targetMaterial2.color = Color.Lerp(colorEnd, colorStart, time);
	}

	private void Activa(){
		this.enabled = true;
	}
	public void Prepara(float time){
		colorStart = Themer.contrast1Color;
		colorEnd = Themer.contrast2Color;
		targetColor = colorStart;
		targetColor2 = colorEnd;
		Invoke ("Activa", time);
		this.enabled = false;
	}
}
