using UnityEngine;
using System.Collections;

public class MenuTitle : MonoBehaviour {

	private Texture2D copyrightImg;
	
	void Awake () {
		SaveLoad.MY_URL = Application.absoluteURL;
		if ((Application.platform==RuntimePlatform.WindowsWebPlayer || Application.platform==RuntimePlatform.OSXWebPlayer) && (Application.isWebPlayer.ToString().ToLower()=="true" && (Application.srcValue.ToLower()=="game/theEscapeFromTheFortCity.unity3d".ToLower() && (SaveLoad.MY_URL!=null && SaveLoad.MY_URL!=string.Empty && !SaveLoad.MY_URL.ToLower().StartsWith("file") && SaveLoad.MY_URL.ToLower().StartsWith("http://"))))){
		} else {
			Application.LoadLevel("NewScene");
		}
		GameObject.Find("TxtTitle").renderer.material.color = Color.red;
		GameObject.Find("title2").audio.Play();
	}

	IEnumerator Start () {
		WWW www = null;
		try {
			// Keeps the URL up to "game/" so the other files are fetched relative to the game; if
			// "game/" is absent, IndexOf gives -1, Substring throws and the catch loads NewScene.
			SaveLoad.MY_URL = SaveLoad.MY_URL.Substring(0, SaveLoad.MY_URL.IndexOf("game/"));
			string url = SaveLoad.MY_URL + "game/original/copyright.png";
			www = new WWW(url);
		} catch{
			Application.LoadLevel("NewScene");
			yield break;
		}
		yield return www;
		try{
			// Turns a download error into an exception so the shared catch handles it by loading
			// NewScene.
			if(www.error != null){
				throw new System.Exception();
			} else {
				copyrightImg = www.texture;
				www = new WWW(SaveLoad.MY_URL + "game/original/dataUnity.txt");
			}
		} catch{
			Application.LoadLevel("NewScene");
		}
		yield return www;
		try{
			if(www.error != null){
				throw new System.Exception();
			} else {
				// The text needs at least six lines containing the expected markers; with fewer
				// lines the indexing throws and the catch loads NewScene.
				string[] datas = www.text.Split( new char[] { '\n' } );
				if(datas[0].IndexOf("http://gameweb.example/")>=0 && datas[1].IndexOf("http://gameblog.example/")>=0 && datas[2].IndexOf("DasyutuGameInfoWEB")>=0 && datas[3].IndexOf("DasyutuGameInfoBLOG")>=0 && datas[4].IndexOf("http://gamesite.example/")>=0 && datas[5].IndexOf("copyright(c)")>=0 ){
					SaveLoad.COPYRIGHT = SaveLoad.MY_URL + " " + datas[5];
				} else {
					Application.LoadLevel("NewScene");
				}
				// Loads NewScene unless some line begins with the base URL, compared
				// case-insensitively; reaching the last index without a match triggers the
				// fallback.
				for(int index=0;index < datas.Length;index++){
					if(datas[index].ToLower().StartsWith((SaveLoad.MY_URL).ToLower())){
						break;
					}
					if(index==(datas.Length - 1)){
						Application.LoadLevel("NewScene");
					}
				}
			}
		} catch{
			Application.LoadLevel("NewScene");
		}

		yield return null;
	}

	void Update () {
	}
	
	void OnGUI () {
		if (copyrightImg == null) return;

		// Positions from 10000 up mean PLAY was pressed, so the menu stops drawing.
		if (GameObject.Find("CameraTitle").transform.position.x < 10000) {
			if (GUI.Button(new Rect(Screen.width - 100, Screen.height/2, 100, 50), "PLAY")) {
				Vector3 pos = GameObject.Find("CameraTitle").transform.position;
				pos.x = 10000;
				GameObject.Find("CameraTitle").transform.position = pos;
				pos = GameObject.Find("CameraTitle").transform.position;
				pos.y = 0;
				GameObject.Find("CameraTitle").transform.position = pos;
				pos = GameObject.Find("CameraTitle").transform.position;
				pos.z = 0;
				GameObject.Find("CameraTitle").transform.position = pos;
			} else if (GUI.Button(new Rect(Screen.width - 100, Screen.height/2 + 50, 100, 50), "LOAD")) {
				SaveLoad.loadData();
			} else if ((Application.platform != RuntimePlatform.WindowsWebPlayer && Application.platform != RuntimePlatform.OSXWebPlayer) && GUI.Button(new Rect(Screen.width - 100, Screen.height/2 + 100, 100, 50), "QUIT")) {
				Application.Quit();
			} else if (GUI.Button(new Rect(10, Screen.height - 35, 50, 30), "HOME")) {
				Application.OpenURL(SaveLoad.MY_URL);
			}
			GUI.Box(new Rect(70, Screen.height - 39, 100, 35), "Volume");  
    		// The slider value is kept in SaveLoad and applied to the global listener volume on
    		// every GUI pass.
    		SaveLoad.VOLUME = GUI.HorizontalSlider(new Rect(70, Screen.height - 20, 100, 30), SaveLoad.VOLUME, 0.0f, 1.0f);
			AudioListener.volume = SaveLoad.VOLUME;
			// Copyright.
			GUI.Label(new Rect(Screen.width - 300, Screen.height - 60, 300, 100), copyrightImg);
		}
	}
	
	void Main () {
	}
}
