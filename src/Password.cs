/*
 * Draws an on-screen password prompt for one of three locks, and each prompt is shown only while
 * its flag is set and its "PrefabPasswordN(Clone)" object exists in the scene. Typed text is
 * compared with the matching password in SaveLoad. A match sets that lock's open flag, plays a
 * sound, returns to the main camera and destroys the prompt object. The second lock also starts
 * the ending: the gate animation plays, and a coroutine waits for it to finish before showing the
 * end text and the coin total.
 */
using System;

[Serializable]
public class Password : UnityEngine.MonoBehaviour
{
	    /// <summary>
	    /// Together with a live clone of the matching prefab, these flags choose which prompt is
	    /// drawn. The checks are an else-if chain, so if several apply, only the lowest-numbered
	    /// prompt appears.
	    /// </summary>
	    public bool isPass1;
	
	    public bool isPass2;
	
	    public bool isPass3;
	
	    /// <summary>
	    /// The typed text is kept in fields because GUI.TextField returns the edited string each
	    /// call and does not store it itself.
	    /// </summary>
	    private string inputPass1 = string.Empty;
	
	    private string inputPass2 = string.Empty;
	
	    private string inputPass3 = string.Empty;
	
	    /// <summary>
	    /// One message is shared by all three prompts. It is set on any failed check and drawn
	    /// under whichever prompt is open.
	    /// </summary>
	    private string wrongPass = string.Empty;
	
	    /// <summary>
	    /// Unity can call OnGUI several times per frame, once for each GUI event. Buttons report a
	    /// click only on the event that carries it, so each success or failure branch runs once per
	    /// click.
	    /// </summary>
	    public virtual void OnGUI()
	{
		    if (this.isPass1 && UnityEngine.GameObject.Find("PrefabPassword1(Clone)") != null)
		    {
		        UnityEngine.GUI.Box(new UnityEngine.Rect(70f, 100f, 470f, 300f), "PASS");
		        UnityEngine.GUI.Label(new UnityEngine.Rect(100f, 100f, 150f, 40f), (UnityEngine.Texture) UnityEngine.Resources.Load("item/marusankakusikaku"));
		        this.inputPass1 = UnityEngine.GUI.TextField(new UnityEngine.Rect(100f, 150f, 300f, 40f), this.inputPass1);
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(420f, 150f, 100f, 40f), "OK"))
		        {
		            // Empty input always counts as wrong, whatever SaveLoad.pass1 holds.
		            if (this.inputPass1 != string.Empty && SaveLoad.pass1 == this.inputPass1)
		            {
		                SaveLoad.openPass1 = true;
		                // Only the first lock removes this scene object.
		                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("ObjDoorChika"));
		                UnityEngine.GameObject.Find("getItem").audio.Play();
		                ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword1(Clone)"));
		            }
		            else
		            {
		                this.wrongPass = SaveLoad.WRONG_PASS;
		            }
		        }
		        UnityEngine.GUI.Label(new UnityEngine.Rect(100f, 200f, 300f, 40f), this.wrongPass);
		        // This is a full-width bar 30 pixels high at the bottom of the screen. It closes
		        // the prompt without changing any flag, and the typed text stays in the field for
		        // the next time the prompt opens.
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, UnityEngine.Screen.height - 30, UnityEngine.Screen.width, 30f), "Return"))
		        {
		            ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword1(Clone)"));
		        }
		    }
		    else if (this.isPass2 && UnityEngine.GameObject.Find("PrefabPassword2(Clone)") != null)
		    {
		        UnityEngine.GUI.Box(new UnityEngine.Rect(70f, 100f, 470f, 300f), SaveLoad.LEFT_TO_RIGHT);
		        this.inputPass2 = UnityEngine.GUI.TextField(new UnityEngine.Rect(100f, 150f, 300f, 40f), this.inputPass2);
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(420f, 150f, 100f, 40f), "OK"))
		        {
		            if (this.inputPass2 != string.Empty && SaveLoad.pass2 == this.inputPass2)
		            {
		                SaveLoad.openPass2 = true;
		                UnityEngine.GameObject.Find("getItem").audio.Play();
		                ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword2(Clone)"));
		                // The camera switch and prompt destruction above happen before the ending
		                // takes over the view.
		                this.endingAnim();
		            }
		            else
		            {
		                this.wrongPass = SaveLoad.WRONG_PASS;
		            }
		        }
		        UnityEngine.GUI.Label(new UnityEngine.Rect(100f, 200f, 300f, 40f), this.wrongPass);
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, UnityEngine.Screen.height - 30, UnityEngine.Screen.width, 30f), "Return"))
		        {
		            ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword2(Clone)"));
		        }
		    }
		    else if (this.isPass3 && UnityEngine.GameObject.Find("PrefabPassword3(Clone)") != null)
		    {
		        UnityEngine.GUI.Box(new UnityEngine.Rect(70f, 100f, 470f, 300f), "PASS3");
		        this.inputPass3 = UnityEngine.GUI.TextField(new UnityEngine.Rect(100f, 150f, 300f, 40f), this.inputPass3);
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(420f, 150f, 100f, 40f), "OK"))
		        {
		            if (this.inputPass3 != string.Empty && SaveLoad.pass3 == this.inputPass3)
		            {
		                SaveLoad.openPass3 = true;
		                UnityEngine.GameObject.Find("getItem").audio.Play();
		                ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword3(Clone)"));
		            }
		            else
		            {
		                this.wrongPass = SaveLoad.WRONG_PASS;
		            }
		        }
		        UnityEngine.GUI.Label(new UnityEngine.Rect(100f, 200f, 300f, 40f), this.wrongPass);
		        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, UnityEngine.Screen.height - 30, UnityEngine.Screen.width, 30f), "Return"))
		        {
		            ((CameraChanger) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(CameraChanger))).changeCameraMain();
		            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword3(Clone)"));
		        }
		    }
	}

	    /// <summary>
	    /// Starts the ending sequence. It hides the crosshair, turns on the ending camera, plays
	    /// the gate animation and its sound, then hands off to endingAnim2 for the timed part.
	    /// </summary>
	    private void endingAnim()
	{
	        SaveLoad.isEnding = true;
	        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("PrefabPassword2(Clone)"));
	        UnityEngine.GameObject.Find("crosshair").active = false;
	        UnityEngine.GameObject.Find("CameraEnding").camera.enabled = true;
	        UnityEngine.GameObject objGate = UnityEngine.GameObject.Find("ObjGate");
	        objGate.animation.Play("moveGate");
	        UnityEngine.GameObject.Find("gooon").audio.Play();
	        // A coroutine is needed so the wait in endingAnim2 does not block the frame.
	        this.StartCoroutine_Auto(this.endingAnim2());
	}

	    private System.Collections.IEnumerator endingAnim2()
	{
	        // Waits exactly the length of the "moveGate" clip that endingAnim started, so the text
	        // appears once the gate stops moving.
	        yield return new UnityEngine.WaitForSeconds(UnityEngine.GameObject.Find("ObjGate").animation["moveGate"].clip.length);
	        // Frees the cursor, which is locked during play.
	        UnityEngine.Screen.lockCursor = false;
	        UnityEngine.GameObject.Find("ending").audio.Play();
	        UnityEngine.GameObject.Find("CameraEndingTxt").renderer.enabled = true;
	        ((UnityEngine.TextMesh) UnityEngine.GameObject.Find("CameraEndingTxt").GetComponent(typeof(UnityEngine.TextMesh))).text = "The End";
	        UnityEngine.GameObject.Find("CameraEndingTxt").renderer.material.color = UnityEngine.Color.yellow;
	        UnityEngine.GameObject.Find("CameraEndingCoin").renderer.enabled = true;
	        // Counts the ten coin flags, so the result is between 0 and 10. For example, holding
	        // coins 1, 4 and 9 gives "Coin: 3".
	        int coinCount = 0;
	        if (SaveLoad.hasCoin1)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin2)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin3)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin4)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin5)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin6)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin7)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin8)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin9)
	        {
	            coinCount++;
	        }
	        if (SaveLoad.hasCoin10)
	        {
	            coinCount++;
	        }
	        ((UnityEngine.TextMesh) UnityEngine.GameObject.Find("CameraEndingCoin").GetComponent(typeof(UnityEngine.TextMesh))).text = "Coin: " + coinCount;
	        UnityEngine.GameObject.Find("CameraEndingCoin").renderer.material.color = UnityEngine.Color.red;
	    }

	    public virtual void Main()
	{
	}
}
