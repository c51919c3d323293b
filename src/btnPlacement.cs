/*
 * Draws a textured button whose position and size are fractions of the screen; for example, x =
 * 0.5 on an 800-pixel-wide screen gives 400 pixels.
 */
using UnityEngine;

public class btnPlacement : MonoBehaviour {
	public float x;
	public float y;
	public float w;
	public float h; 
	public GameObject btn;
	
	public Texture btnTexture;
	Rect pos; 
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		pos.x = x*Screen.width;
		pos.y = y*Screen.height;
		pos.width = w*Screen.width;
		pos.height = h*Screen.height;
		GUI.color = Color.white; 
		GUI.Button(pos, btnTexture);
	}
	void Update () {
	
	}
}
