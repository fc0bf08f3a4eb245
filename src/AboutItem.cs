/*
 * Draws the item screen with immediate-mode GUI while its prefab clone exists: a large button for
 * the chosen item, a scrollable 5×4 grid of item buttons, a message area, a volume slider, and
 * Save and Return buttons. Item state lives in static SaveLoad fields, where a count of 9999 or
 * more shows a used image, below 1000 an empty slot, and anything between shows the item's own
 * clickable texture. Start restores the highlight frame from SaveLoad.SELECTED_ITEM. A grid click
 * updates the selection, moves the frame, checks for a double-click that loads the item into the
 * large button, and refreshes the memo digit. Return restores the player view through
 * CameraChanger and destroys the prefab.
 */
using UnityEngine;
using System;

[Serializable]
public class AboutItem : MonoBehaviour
{
	[NonSerialized]
	private const String THIS_PREFAB_NAME = "PrefabAboutItem(Clone)";
	
	Texture2D noItemImg;
	Texture2D usedItemImg;
	Texture2D selectedItemWaku;
	Texture2D selectedItemBtn_NO;
	
	String msg = String.Empty;
	
	/// <summary>
	/// A position of -9999 puts the highlight frame far outside the scroll view, so no slot looks
	/// selected; setNoItem restores these values.
	/// </summary>
	int selectedItemImgX = -9999;
	int selectedItemImgY = -9999;
	
	/// <summary>
	/// Each pair is the top-left corner of the highlight frame for slots 0–19, in the same order as
	/// the setBtn calls. Steps are 55 pixels (a 50-pixel button plus a 5-pixel gap), and x sits 3
	/// pixels right of the button, e.g. slot 6 is (58, 55) against a button at (55, 55).
	/// </summary>
	UnityScript.Lang.Array rects = new UnityScript.Lang.Array(new object[] {
		new UnityScript.Lang.Array(3, 0), new UnityScript.Lang.Array(58, 0), new UnityScript.Lang.Array(113, 0), new UnityScript.Lang.Array(168, 0), new UnityScript.Lang.Array(223, 0),
		new UnityScript.Lang.Array(3, 55), new UnityScript.Lang.Array(58, 55), new UnityScript.Lang.Array(113, 55), new UnityScript.Lang.Array(168, 55), new UnityScript.Lang.Array(223, 55),
		new UnityScript.Lang.Array(3, 110), new UnityScript.Lang.Array(58, 110), new UnityScript.Lang.Array(113, 110), new UnityScript.Lang.Array(168, 110), new UnityScript.Lang.Array(223, 110),
		new UnityScript.Lang.Array(3, 165), new UnityScript.Lang.Array(58, 165), new UnityScript.Lang.Array(113, 165), new UnityScript.Lang.Array(168, 165), new UnityScript.Lang.Array(223, 165)
	});
	
	Vector2 scrollPosition = Vector2.zero;
	
	/// <summary>
	/// This holds the time of the previous grid click; isDoubleClick compares against it and
	/// overwrites it on every call.
	/// </summary>
	float doubleClickTime;
	String doubleClickBtnName = String.Empty;
	
	/// <summary>
	/// This image stays on the large button until a double-click or the item swap in
	/// selectedItemBtn replaces it.
	/// </summary>
	Texture2D selectedItemBtnImg;
	String selectedItemBtnImgName = String.Empty;
	
	public AboutItem()
	{
		selectedItemBtnImg = selectedItemBtn_NO;
	}
	
	public void Start()
	{
		noItemImg = (Texture2D)Resources.Load("alpha");
		usedItemImg = (Texture2D)Resources.Load("used");
		selectedItemWaku = (Texture2D)Resources.Load("selectedItemWaku");
		selectedItemBtn_NO = (Texture2D)Resources.Load("item/no");
		
		// selectedItemBtn loads this same texture when it marks item2 as used (9999), so it is
		// applied again here whenever that state is already set.
		if(SaveLoad.item2 == 9999) SaveLoad.ITEM_IMG3= (Texture2D)Resources.Load("item/flashlight2");
		
		// Item name n maps to slot index n-1. Any other value, including the "NO_SELECTED_ITEM"
		// marker, falls through to setNoItem. Only the frame position is restored; the large
		// button keeps its default image.
		if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME1) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[0]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME2) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[1]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME3) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[2]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME4) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[3]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME5) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[4]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME6) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[5]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME7) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[6]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME8) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[7]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME9) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[8]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME10) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[9]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME11) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[10]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME12) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[11]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME13) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[12]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME14) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[13]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME15) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[14]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME16) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[15]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME17) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[16]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME18) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[17]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME19) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[18]);
		else if(SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME20) this.setSelectedImgPosition((UnityScript.Lang.Array)rects[19]);
		else this.setNoItem();
	}
	
	public void Update(){}
	
	public void OnGUI()
	{
		if(GameObject.Find(THIS_PREFAB_NAME) == null) return;//黒塗りだったら処理しない
		
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		
		// Controls are drawn in call order, so this full-screen box is the background and
		// everything after it appears on top.
		GUI.Box (new Rect(0, 0, Screen.width, Screen.height), SaveLoad.COPYRIGHT);
		
		this.selectedItemBtn();
		this.itemBtn();
		
		// TextArea returns the possibly edited text, and assigning it back keeps msg between
		// frames as both the display and editable text.
		msg = GUI.TextArea (new Rect(10, 260, 200, 100), msg);
		
		//音量スライダー
		GUI.Box (new Rect(Screen.width - 165, Screen.height - 80, 100, 35), "Volume");
		// The slider range is 0 to 1. The value is stored in SaveLoad and applied to the global
		// listener on every frame, not only when it changes.
		SaveLoad.VOLUME = GUI.HorizontalSlider (new Rect(Screen.width - 165, Screen.height - 60, 100, 30), SaveLoad.VOLUME, 0, 1.0f);
		AudioListener.volume = SaveLoad.VOLUME;
		
		if(GUI.Button(new Rect(Screen.width - 60, Screen.height - 80, 50, 35), "Save"))
		{
			msg = "SAVE";
			GameObject.Find("save").audio.Play();
			// "SAVE" is shown first and replaced only when saveData reports failure.
			if (SaveLoad.saveData() == false) msg = "ERROR: SAVE FAILED";
		}
		
		if(GUI.Button(new Rect(0, Screen.height - 30, Screen.width, 30), "Return"))
		{
			msg = String.Empty;
			// The player must be put back through CameraChanger before the prefab is destroyed.
			// After destruction, the lookup at the top of OnGUI stops all drawing.
			GameObject.Find("First Person Controller").GetComponent<CameraChanger>().changeCameraMain();
			
			Destroy(GameObject.Find(THIS_PREFAB_NAME));
		}//Returnボタン
		
		GUI.EndGroup();
	}
	
	//アイテム一覧のボタンの配置
	private void itemBtn()
	{
		// The on-screen view is 290×270 and the content is 270×300, so the grid scrolls vertically
		// by up to 30 pixels.
		scrollPosition = GUI.BeginScrollView(new Rect(220, 50, 290, 270), scrollPosition, new Rect(0, 0, 270, 300));//セルスクロールビュー
		this.setBtn(SaveLoad.item1, SaveLoad.ITEM_NAME1, SaveLoad.ITEM_IMG1, new Rect(0, 0, 50, 50), 0);
		this.setBtn(SaveLoad.item2, SaveLoad.ITEM_NAME2, SaveLoad.ITEM_IMG2, new Rect(55, 0, 50, 50), 1);
		this.setBtn(SaveLoad.item3, SaveLoad.ITEM_NAME3, SaveLoad.ITEM_IMG3, new Rect(110, 0, 50, 50), 2);
		this.setBtn(SaveLoad.item4, SaveLoad.ITEM_NAME4, SaveLoad.ITEM_IMG4, new Rect(165, 0, 50, 50), 3);
		this.setBtn(SaveLoad.item5, SaveLoad.ITEM_NAME5, SaveLoad.ITEM_IMG5, new Rect(220, 0, 50, 50), 4);
		
		this.setBtn(SaveLoad.item6, SaveLoad.ITEM_NAME6, SaveLoad.ITEM_IMG6, new Rect(0, 55, 50, 50), 5);
		this.setBtn(SaveLoad.item7, SaveLoad.ITEM_NAME7, SaveLoad.ITEM_IMG7, new Rect(55, 55, 50, 50), 6);
		this.setBtn(SaveLoad.item8, SaveLoad.ITEM_NAME8, SaveLoad.ITEM_IMG8, new Rect(110, 55, 50, 50), 7);
		this.setBtn(SaveLoad.item9, SaveLoad.ITEM_NAME9, SaveLoad.ITEM_IMG9, new Rect(165, 55, 50, 50), 8);
		this.setBtn(SaveLoad.item10, SaveLoad.ITEM_NAME10, SaveLoad.ITEM_IMG10, new Rect(220, 55, 50, 50), 9);

		this.setBtn(SaveLoad.item11, SaveLoad.ITEM_NAME11, SaveLoad.ITEM_IMG11, new Rect(0, 110, 50, 50), 10);
		this.setBtn(SaveLoad.item12, SaveLoad.ITEM_NAME12, SaveLoad.ITEM_IMG12, new Rect(55, 110, 50, 50), 11);
		this.setBtn(SaveLoad.item13, SaveLoad.ITEM_NAME13, SaveLoad.ITEM_IMG13, new Rect(110, 110, 50, 50), 12);
		this.setBtn(SaveLoad.item14, SaveLoad.ITEM_NAME14, SaveLoad.ITEM_IMG14, new Rect(165, 110, 50, 50), 13);
		this.setBtn(SaveLoad.item15, SaveLoad.ITEM_NAME15, SaveLoad.ITEM_IMG15, new Rect(220, 110, 50, 50), 14);

		this.setBtn(SaveLoad.item16, SaveLoad.ITEM_NAME16, SaveLoad.ITEM_IMG16, new Rect(0, 165, 50, 50), 15);
		this.setBtn(SaveLoad.item17, SaveLoad.ITEM_NAME17, SaveLoad.ITEM_IMG17, new Rect(55, 165, 50, 50), 16);
		this.setBtn(SaveLoad.item18, SaveLoad.ITEM_NAME18, SaveLoad.ITEM_IMG18, new Rect(110, 165, 50, 50), 17);
		this.setBtn(SaveLoad.item19, SaveLoad.ITEM_NAME19, SaveLoad.ITEM_IMG19, new Rect(165, 165, 50, 50), 18);
		this.setBtn(SaveLoad.item20, SaveLoad.ITEM_NAME20, SaveLoad.ITEM_IMG20, new Rect(220, 165, 50, 50), 19);

		// The frame is drawn after the buttons so it sits on top of the selected slot, using the
		// coordinates set by setSelectedImgPosition.
		GUI.Label(new Rect(selectedItemImgX, selectedItemImgY, 50, 50), selectedItemWaku);//選択中のアイテムに枠をつける
		
		GUI.EndScrollView();//セルスクロールビュー
	}
	
	/// <summary>
	/// Slots with itm ≥ 9999 show the used image, and slots with itm &lt; 1000 show the empty
	/// image. Clicks on both are ignored because the Button result is discarded, so only values
	/// 1000–9998 react. arNum must be a valid index into rects (0–19).
	/// </summary>
	private void setBtn(int itm, String itmName, Texture2D btnImg, Rect r, int arNum)
	{
		if(itm >= 9999)
		{
			GUI.Button(r, usedItemImg);//使用済み
		}
		else if(itm < 1000)
		{
			GUI.Button(r, noItemImg);//未取得状態
		}
		else if(GUI.Button(r, btnImg))
		{
			SaveLoad.SELECTED_ITEM = itmName;//セーブ用のデータ
			
			// Item 18's message gets an extra line. SELECTED_ITEM was already stored without it,
			// but selectedItemBtnImgName takes the extended text on a double-click.
			if(SaveLoad.ITEM_NAME18 == itmName) itmName += "\n"+SaveLoad.MOVEMENT_SPEED_UP;
			msg = itmName;
			
			this.setSelectedImgPosition((UnityScript.Lang.Array)rects[arNum]);
			
			//ボタンのダブルクリックを判定
			if(this.isDoubleClick())
			{
				//選択画像を変える
				selectedItemBtnImg = btnImg;
				//セーブ用のデータを利用して、選択アイテムの名前を変える
				selectedItemBtnImgName = itmName;
			}
			//メモについて判定(テスト)
			this.checkMemo();
		}
	}
	
	//枠の位置を変える
	private void setSelectedImgPosition(UnityScript.Lang.Array array)
	{
		selectedItemImgX = (int)array[0];
		selectedItemImgY = (int)array[1];
	}
	
	/// <summary>
	/// Returns true when the same item name was clicked less than 0.3 seconds before. Every call
	/// records the time and name, so clicks at 1.0, 1.2 and 1.45 on one item give false, true and
	/// true.
	/// </summary>
	private bool isDoubleClick()
	{
		GameObject.Find("kachi").audio.Play();
		var isDouble = false;
		if(doubleClickBtnName == SaveLoad.SELECTED_ITEM)
			if(Time.time - doubleClickTime < 0.3f) isDouble = true;
		doubleClickTime = Time.time;
		doubleClickBtnName = SaveLoad.SELECTED_ITEM;
		return isDouble;
	}
	
	public void setNoItem()
	{
		// This marker matches no item name, so a later Start also falls back to setNoItem.
		SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
		selectedItemImgX = -9999;
		selectedItemImgY = -9999;
		selectedItemBtnImg = selectedItemBtn_NO;
		selectedItemBtnImgName = String.Empty;
	}
	
	/// <summary>
	/// This sets the selection from outside the grid. arrayNum must be 0–19, and msg shows the
	/// given name.
	/// </summary>
	public void setSelectedItemPosition(String SELECTED_ITEM, int arrayNum)
	{
		SaveLoad.SELECTED_ITEM = SELECTED_ITEM;
		this.setSelectedImgPosition((UnityScript.Lang.Array)rects[arrayNum]);
		msg = SELECTED_ITEM;
	}
	
	//選択中のアイテムのボタン
	private void selectedItemBtn()
	{
		if(GUI.Button(new Rect(10, 50, 200, 200), selectedItemBtnImg))
		{
			msg = selectedItemBtnImgName;
			
			// The swap needs item2 and item3 both at exactly 1000, item3 loaded into the large
			// button by a double-click, and item2 highlighted in the grid. Setting item2 to 9999
			// then shows it as used and stops the swap from running again.
			if(SaveLoad.item2 == 1000 && SaveLoad.item3 == 1000 && selectedItemBtnImgName == SaveLoad.ITEM_NAME3 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME2)//並び変え
			{
				SaveLoad.item2 = 9999;
				SaveLoad.SELECTED_ITEM = SaveLoad.ITEM_NAME3;
				SaveLoad.ITEM_IMG3= (Texture2D)Resources.Load("item/flashlight2");
				msg = SaveLoad.ITEM_NAME3;
				selectedItemBtnImg = SaveLoad.ITEM_IMG3;
				this.setSelectedImgPosition((UnityScript.Lang.Array)rects[2]);
				selectedItemBtnImgName = SaveLoad.SELECTED_ITEM;
				
				GameObject.Find("getItem").audio.Play();
			}
		}
	}
	
	//メモの表示
	public void checkMemo()
	{
		// This is called only after a grid click, so the memo keeps its state until the next
		// click. Each of items 13, 10, 12, 11, 9 and 14 shows one pass2 digit field while held at
		// exactly 1000 and selected; otherwise the memo is hidden and emptied.
		var memo = GameObject.Find("GOAboutItemMemo");
		
		if(SaveLoad.item13 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME13)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_100000; //100000位の数字
		}
		else if(SaveLoad.item10 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME10)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_10000; //10000位の数字
		}
		else if(SaveLoad.item12 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME12)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_1000;
		}
		else if(SaveLoad.item11 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME11)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_100;
		}
		else if(SaveLoad.item9 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME9)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_10;
		}
		else if(SaveLoad.item14 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME14)
		{
			memo.renderer.enabled = true;
			memo.GetComponent<TextMesh>().text = SaveLoad.pass2_1; //1の位
		}
		else
		{
			memo.renderer.enabled = false;
			memo.GetComponent<TextMesh>().text = String.Empty;
		}
	}
}
