/*
 * On start, copies Themer's chapter-one colors into the wall, dark wall, contrast and dark UI
 * materials and the main camera background.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTheme : MonoBehaviour {

	public Renderer rend;
	public Material wall;
	public Material wallDark;
	public Material wallDark2;
	public Material contrast;
	public Material UIDark;
	public Color colorWall = Color.red;
	public Color colorEnd = Color.green;
	public Color background = Color.grey;
	public Color colorContrast1 = Color.red;
	public Color colorContrast2 = Color.red;
	public float duration = 10;
	
	/// <summary>
	/// These are material assets, so every renderer sharing one of them changes color too.
	/// </summary>
	void Start(){
		wall.color = Themer.wallCh1;
		UIDark.color = Themer.UIDarkColorCh1;
		wallDark.color = Themer.wallDarkCh1;
		wallDark2.color = Themer.wallDark2Ch1;
		contrast.color = Themer.contrast1Ch1;
		Camera.main.backgroundColor = Themer.backgroundCh1;
	}
}
