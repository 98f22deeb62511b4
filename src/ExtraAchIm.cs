/*
 * Only exposes an Image field to be set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraAchIm : MonoBehaviour {

	public Image im;

	void Start () {
	}
}
