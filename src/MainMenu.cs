/*
 * Runs the title menu in stages: stage 1 shows the logo until any key is held, stage 2 shows the
 * characters, info panel and a start button, and pressing start sets stage 3, tells the PlayMusic
 * component on this object to fade out and loads Scene1.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	public float standardResolutionX = 1024;
	public float standardResolutionY = 768;
	public float w;
	public float h;
 
 	public Texture logoTex;
 	public Texture titleScreen;
 	public Texture characterRight;
 	public Texture characterLeft;
 	public Texture info;
 	public Texture startButton;
 	
 	public GUISkin menuSkin;
 	
 	public int menuStage = 1;
 	
 	public GameObject theCamera;
 
	public virtual void Start () {
	
	
	theCamera = GameObject.Find("Main Camera");
	
		w = standardResolutionX/100;
		h = standardResolutionY/100;
	}
	
	
	public virtual void Update () {
	
		if (Input.anyKey && menuStage == 1){ 
		menuStage = 2; 
		

		}

	
	
	}
	
	public virtual void OnGUI() {
 
		GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / standardResolutionX	, Screen.height / standardResolutionY, 1)); //Standard GUI thing in beginning of OnGUI
		GUI.skin = menuSkin;
		
 		if(menuStage == 1){
 		// Drawn 110 wide from w*-5, so it overhangs both screen edges by 5 percent.
 		GUI.DrawTexture (new Rect(w*-5,h*0, w*110 , h*100), logoTex, ScaleMode.StretchToFill, true, 0);} // Background
 		
 		if(menuStage == 2){
 		GUI.DrawTexture (new Rect(w*0,h*0, w*100 , h*100), characterRight, ScaleMode.StretchToFill, true, 0);
 		GUI.DrawTexture (new Rect(w*0,h*0, w*100 , h*100), characterLeft, ScaleMode.StretchToFill, true, 0);
 		GUI.DrawTexture (new Rect(w*5,h*80, w*90 , h*20), info, ScaleMode.StretchToFill, true, 0);
 		
 		if (GUI.Button(new Rect(w*40, h*50, w*20, h*30), startButton)){
 		
 		menuStage = 3;
 		
 		(gameObject.GetComponent(typeof(PlayMusic)) as PlayMusic).fadeOutReady = true;
 		
 		Application.LoadLevel("Scene1");
 		
 		}
 		
 		}
 	} 	
 		
 		
 	
 	
 	
}
