/*
 * Draws the in-game overlay: two intro screens that key presses step through, each player's face
 * with gas and poop bars read from the two control components, and a win picture with a restart
 * button. Start finds the controls and the menu camera, Update advances the intro flags, and OnGUI
 * draws in a 1024 by 768 reference space scaled to the screen. The restart button resets the time
 * scale, destroys the menu camera object and reloads the main menu.
 */
using UnityEngine;

[System.Serializable]
public class HUD : MonoBehaviour {

	public float standardResolutionX = 1024;
	public float standardResolutionY = 768;
	/// <summary>
	/// One percent of the reference size, set in Start: 10.24 and 7.68, so w*20 is a fifth of the
	/// width.
	/// </summary>
	public float w;
	public float h;
 
	public GUISkin hudSkin;
    public Texture emptyBarTex;
	public Texture gasBarTex;
	public Texture poopBarTex;
	public Texture gasWordsTex;
	public Texture poopWordsTex;
	public Texture facePlayer1Tex;
	public Texture facePlayer2Tex;
	public Texture introTex;
	public Texture intro2Tex;
	
	public PlayerControl playerControl;
 	public Player2Control player2Control;
 	
 	public bool gameIntro;
 	public bool gameIntro2;
 	
 	public bool player1Win;
 	public bool player2Win;
 	
 	public Texture player1WinTex;
 	public Texture player2WinTex;
 	public Texture restartButtonTex;
 	
 	public GameObject theCamera;
 
 	// Use this for initialization
 	public virtual void Start () {
 	
 	
 	theCamera = GameObject.Find("MainMenuCamera");
 	
 		w = standardResolutionX/100;
 		h = standardResolutionY/100;
 		

 		playerControl = GameObject.Find("PlayerHolder").GetComponent(typeof(PlayerControl)) as PlayerControl;
 		player2Control = GameObject.Find("Player2Holder").GetComponent(typeof(Player2Control)) as Player2Control;
 		
 		gameIntro = true;
 		
 	}
 	
 	// Update is called once per frame
 	
 	public virtual void Update () {
 	
 		if (Input.anyKeyDown){
 		
 			// Checked before gameIntro so that the press ending the first intro does not also
 			// clear the second in the same frame.
 			if (gameIntro2){gameIntro2 = false;}
 		
 			if (gameIntro){
 				gameIntro = false;
 				gameIntro2 = true;}
 		
 		}
 	
 	}
 	
 	public virtual void OnGUI() {
 
		GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / standardResolutionX	, Screen.height / standardResolutionY, 1)); //Standard GUI thing in beginning of OnGUI
		
		GUI.skin = hudSkin;
		hudSkin.label.fontSize = 30;
		
		
		if (gameIntro){
		GUI.DrawTexture (new Rect(w*5,h*3, w*90 , h*80), introTex, ScaleMode.StretchToFill, true, 0);}
		
		if (gameIntro2){
		GUI.DrawTexture (new Rect(w*5,h*3, w*90 , h*80), intro2Tex, ScaleMode.StretchToFill, true, 0);}
 		
		
		// Player 1 Bar
		GUI.DrawTexture (new Rect(w*0,h*87 , w*10 , h*13), facePlayer1Tex, ScaleMode.StretchToFill, true, 0);
		
		// Width is percentage/5 of w, so 100 percent fills w*20, matching the empty bar; 50
		// percent gives w*10.
		GUI.DrawTexture (new Rect(w*11,h*95 , w*playerControl.gasPercentage/5, h*4), gasBarTex , ScaleMode.StretchToFill, true, 0);
		GUI.DrawTexture (new Rect(w*11,h*88 , w*20, h*4), emptyBarTex , ScaleMode.StretchToFill, true, 0);
		
		// Drawn after the empty bar at the same spot, so it paints over it.
		GUI.DrawTexture (new Rect(w*11,h*88 , w*playerControl.poopPercentage/5, h*4), poopBarTex , ScaleMode.StretchToFill, true, 0);
 		
 		GUI.DrawTexture (new Rect(w*12,h*88.5f , w*10, h*3), poopWordsTex , ScaleMode.StretchToFill, true, 0);
 		GUI.DrawTexture (new Rect(w*12,h*95.5f , w*4, h*3), gasWordsTex , ScaleMode.StretchToFill, true, 0);
 		
 		// Player 2 Bar
 		GUI.DrawTexture (new Rect(w*90,h*87 , w*10, h*13), facePlayer2Tex, ScaleMode.StretchToFill, true, 0);
 		
 		GUI.DrawTexture (new Rect(w*69,h*95, w*player2Control.gasPercentage/5, h*4), gasBarTex , ScaleMode.StretchToFill, true, 0);
		GUI.DrawTexture (new Rect(w*69,h*88 , w*20, h*4), emptyBarTex , ScaleMode.StretchToFill, true, 0);
		
		GUI.DrawTexture (new Rect(w*69,h*88, w*player2Control.poopPercentage/5, h*4), poopBarTex , ScaleMode.StretchToFill, true, 0);
 		
 		GUI.DrawTexture (new Rect(w*78,h*88.5f , w*10, h*3), poopWordsTex , ScaleMode.StretchToFill, true, 0);
 		GUI.DrawTexture (new Rect(w*84,h*95.5f , w*4, h*3), gasWordsTex , ScaleMode.StretchToFill, true, 0);
 		
 		
 		if (player1Win){
 			GUI.DrawTexture (new Rect(w*5, h*5, w*70, h*70), player1WinTex, ScaleMode.StretchToFill, true, 0);
 			// OnGUI still runs while Time.timeScale is 0, so this button works after a win; the
 			// scale goes back to 1 before the menu loads.
 			if (GUI.Button(new Rect(w*40, h*55, w*20, h*30), restartButtonTex)){
 				Time.timeScale = 1;
 				Destroy(theCamera);
 				Application.LoadLevel("MainMenu");
 			}
 		}
 		
 		if (player2Win){
 			GUI.DrawTexture (new Rect(w*15, h*5, w*70, h*70), player2WinTex, ScaleMode.StretchToFill, true, 0);
 			if (GUI.Button(new Rect(w*40, h*55, w*20, h*30), restartButtonTex)){
 				Time.timeScale = 1;
 				Destroy(theCamera);
 				Application.LoadLevel("MainMenu");
 			}
 		}
 		
 	}			
 	
 	
 	
}
