/*
 * Draws a first-person HUD: a centred crosshair, one full-screen overlay slot (welcome image or
 * map), a sliding text panel, a clock box and an optional inventory window for replaying recorded
 * audio. Start hides the cursor, caches the flashlight's Light and the layout rects, then after
 * seven seconds clears the welcome overlay and lets the panel slide in. Update turns flags into
 * flashlight intensity and panel position, while OnGUI draws everything and flips those flags on
 * number-key releases. The arrays records, recordedAudioClips and paused are read with the same
 * index, one entry per recording.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class GuiScript : MonoBehaviour {

	private Texture2D textureToDisplay;
	private GameObject flashLight;
	private Light myLight;
	private Rect crosshairPosition;
	private Rect inventoryPosition;
	private bool invShowing;
	private bool mapshowing;
	private bool ainfShowing = true;
	private bool infoShowing = true;
	private bool flashLightShowing;
	public string labelText = "Welcome to Starley Cross.";
	public string contentText = "Press 'I' to open and close the information box.";
	public GUISkin customSkin;
	public int xPos = -400;
	public int yPos = 40;
	public string mapText = "Map";
	public string ainfText = "Additional Information";
	public string infoText = "Info";
	public string invText = "Inventory";
	public Texture2D mapTexture;
	public Texture2D welcomeTexture;
	public Texture2D crosshairTexture;
	public AudioSource personalSpeaker;
	[System.NonSerialized]		//Makes sure these aren't saved when we leave the play mode.
	public Vector2 scrollPosition;
	[System.NonSerialized]
	public string charText = "";
	[System.NonSerialized]
	public Array records = new Array();
	[System.NonSerialized]
	public Array recordedAudioClips = new Array();
	[System.NonSerialized]
	public Array paused = new Array();
	private int affectedSliderID;
	public Vector2 windowScrollPosition;
	
	/// <summary>
	/// Clears every pause flag so that, after Play loads a new clip, no row still offers UnPause.
	/// </summary>
	public virtual void ResetPausedAudios () {
		for (var i = 0; i < paused.length; i++) {
			paused[i] = false;
		}
	}

	/// <summary>
	/// Window callback for GUILayout.Window, so recordedAudioClips and paused must hold at least as
	/// many entries as records.
	/// </summary>
	public virtual void InventoryContent (int windowID) {
		if (records.length != 0) {
			GUILayout.BeginHorizontal();
			windowScrollPosition = GUILayout.BeginScrollView(windowScrollPosition);
			for (var i = 0; i < records.length; i++) {
				var myRecord = (recordedAudioClips[i] as AudioClip);
				// Only the row loaded into personalSpeaker shows the live playback time; every
				// other row shows 0.
				var mySliderValue = affectedSliderID == i ? personalSpeaker.time : 0;
				
				GUILayout.Space(20);
				GUILayout.Label(records[i] + "'s [Audio Record]");
				GUILayout.BeginHorizontal();
					GUILayout.BeginVertical();
						if (GUILayout.Button("Play", GUILayout.MinWidth(64))) {
							affectedSliderID = i;
							personalSpeaker.clip = myRecord;
							ClickScript.StopAllAudio();
							personalSpeaker.Play();
							ResetPausedAudios();
							ClickScript.paused = false;
						}
						if (Boo.Lang.Runtime.RuntimeServices.ToBool(paused[i])) {
							// The button is drawn for every row, but it only acts on the row
							// currently loaded into personalSpeaker.
							if (GUILayout.Button("UnPause", GUILayout.MinWidth(64)) && affectedSliderID == i) {
								personalSpeaker.UnPause();
								paused[i] = false;
							}
						}
						else {
							if (GUILayout.Button("Pause", GUILayout.MinWidth(64)) && affectedSliderID == i) {
								personalSpeaker.Pause();
								paused[i] = true;
							}
						}
					GUILayout.EndVertical();
					GUILayout.BeginVertical();
						GUILayout.Space(20);
						// The slider's returned value only feeds the time label below and is not
						// written back to personalSpeaker.time.
						mySliderValue = GUILayout.HorizontalSlider(mySliderValue, 0, Mathf.Round(myRecord.length), GUILayout.MinWidth(Screen.width / 2 - 256));
					GUILayout.EndVertical();
					// Minutes and seconds are not zero-padded, so a 125-second clip reads 2:5.
					GUILayout.Label(Mathf.Floor(mySliderValue / 60) + ":" + Mathf.Floor(mySliderValue % 60) + " / " + 
									Mathf.Floor(myRecord.length / 60) + ":" + Mathf.Floor(myRecord.length % 60), GUILayout.MinWidth(80));
				GUILayout.EndHorizontal();
			}
			GUILayout.EndScrollView();
			GUILayout.EndHorizontal();
		}
		else {
			GUILayout.Space(Screen.height / 2);	// Centers the text in the box.
			GUILayout.Label("First you need to record a conversation in order to be able to listen to it.");
		}
	}

	/// <summary>
	/// Clearing infoShowing makes Update slide the panel on-screen.
	/// </summary>
	public virtual IEnumerator WelcomeInfo () {
		yield return new WaitForSeconds(7);
		ainfShowing = false;
		textureToDisplay = null;
		infoShowing = false;
	}
	
	public virtual IEnumerator Start () {

		Cursor.visible = false;
		textureToDisplay = welcomeTexture;
		
		// If the object is missing, myLight stays null, and Update checks for that.
		flashLight = GameObject.Find("/First Person Controller/Flashlight");
		if (flashLight == null)
			Debug.Log("Could not load the Flashlight!");
		else
			myLight = (Light) flashLight.GetComponent("Light");
			
		crosshairPosition = new Rect((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2,
													crosshairTexture.width, crosshairTexture.height);
		// The inventory window is two-thirds of the screen and centred, so at 1920x1080 it is 1280
		// wide at x=320; both rects are computed only once here.
		inventoryPosition = new Rect((Screen.width - Screen.width / 1.5f) / 2, (Screen.height - Screen.height / 1.5f) / 2,
													Screen.width / 1.5f, Screen.height / 1.5f);
		
		yield return StartCoroutine(WelcomeInfo());
	}
	
	public virtual void Update () {
		// myLight stays null when the flashlight object is missing.
		if (flashLightShowing && myLight != null)
		{
			myLight.intensity = 6;
		}
		if (flashLightShowing == false && myLight != null)
		{
			myLight.intensity = 0;
		}
		if (infoShowing == false) {
			// Showing moves 10 px per frame, from -400 to 10 in 41 frames; hiding moves 20 px per
			// frame, so from 10 it stops at -410.
			if (xPos < 10) {
				xPos += 10;
				infoText = "Close";
			}
		}
		else {
			if (xPos > -400) {
				xPos -= 20;
				infoText = "Info";
			}
		}
	}
	
	public virtual void OnGUI () {
		if (invShowing) {
			// Storing the returned rect keeps the window where the player dragged it.
			inventoryPosition = GUILayout.Window(0, inventoryPosition, InventoryContent, "My Inventory");
		}
		GUI.DrawTexture(crosshairPosition, crosshairTexture);
		// A null texture leaves this label empty, which is how the map and the welcome overlay are
		// hidden.
		GUI.Label(new Rect(15, 15, Screen.width - 30, Screen.height - 30), textureToDisplay);
		
		GUI.skin = customSkin;
		GUI.skin.box.fontSize = 21;
		GUI.Box(new Rect(10,10,400,32), labelText);
		// The group is offset by xPos, so the scroll view and its Info/Close button slide
		// together.
		GUI.BeginGroup(new Rect(xPos, yPos, Screen.width, Screen.height));
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(400), GUILayout.MaxHeight(Screen.height - 100));
		GUI.skin.label.fontSize = 16; //Character Info!
		GUILayout.Label(contentText);
		GUILayout.EndScrollView();
		if (GUI.Button(new Rect(420, 5, 50, 30), infoText)) {
			infoShowing = !infoShowing;
		}
		GUI.EndGroup();
		// Pads single-digit values with a zero, so a time of 65.4 rounds to 65, and 65 % 60 gives
		// 5, shown as 05.
		object seconds = Mathf.Round(NightDay.myTime) % 60 >= 10 ? (object)(Mathf.Round(NightDay.myTime) % 60) : "0" + (Mathf.Round(NightDay.myTime) % 60);
		var counter = "[" + NightDay.Hours + ":" + seconds + "] ";
		GUI.Box(new Rect(Screen.width - 385, 5 , 350, 32), counter + charText);
	
		// Reacting only to KeyUp toggles once per key release rather than on every OnGUI pass.
		if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Alpha1) {
			print("Display Map");
			if (mapshowing == false) {
				mapshowing = true;
				// The map and the additional-information image share textureToDisplay, so showing
				// one turns the other's flag off.
				ainfShowing = false;
				mapText = "Map";
				textureToDisplay = mapTexture;
			}
			else if (mapshowing == true) {
				mapshowing = false;
				mapText = "No more Map";
				textureToDisplay = null;
			}	
		}
		
		if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Alpha5) {
			print("Display Additional Information");
			if (ainfShowing == false) {
				ainfShowing = true;
				mapshowing = false;
				ainfText = "Additional Information";
				textureToDisplay = welcomeTexture;
			}
			else if (ainfShowing == true) {
				ainfShowing = false;
				ainfText = "No more Additional Information";
				textureToDisplay = null;
			}	
		}
		
		if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Alpha2) {
			print("Display Inventory");
			if (invShowing == false) {
				invShowing = true;
				invText = "Inventory";
				Cursor.visible = true;	//Cursor appears when in the inventory mode!
			}
			else if (invShowing == true) {
				invShowing = false;
				invText = "No more Inventory";
				Cursor.visible = false;
			}
		}
		
		// Only the flag changes here; Update applies the intensity on the next frame.
		if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Alpha4) {
			if (flashLightShowing == false) 
				flashLightShowing = true;
			else if (flashLightShowing == true)
				flashLightShowing = false;
		}
		
		// Has the same effect as clicking the Info/Close button.
		if (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Alpha3) {
			if (infoShowing == false)
				infoShowing = true;
			else if (infoShowing == true)
				infoShowing = false;
		}
	}

	public virtual void Main () {
	}
}
