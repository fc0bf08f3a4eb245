/*
 * Restores a saved scene state when the scene starts, then handles the player's clicks on world
 * objects each frame, reading and writing the static fields of SaveLoad. Start copies the saved
 * camera pose onto this object and fills the password texts. For item counters 1 to 18 it removes
 * the pickup once the counter is 1000 or more and replays the item's use effect when it equals
 * 9999; it also applies the elevator, wall and coin flags. Update locks or frees the cursor, then
 * casts a ray along this object's forward axis. On the frame the left button goes down, it matches
 * the hit object's name against ordered branches that raise counters to 1000 on pickup and 9999 on
 * use, move or destroy scene objects, show a message and play a sound. Because Start and Update
 * apply the same effects separately, the object names, positions and speeds in both must be kept
 * equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameMain : MonoBehaviour
{
    public void Awake ()
    {
   
    }

    /// <summary>
    /// Rebuilds the scene from SaveLoad on load, so anything already picked up, used or opened
    /// appears as it was left. Every lookup is by object name through GameObject.Find, so renaming
    /// a scene object breaks both this step and the matching branch in Update.
    /// </summary>
    public void Start()
    {
 
    	// The saved camera position is written one axis at a time, and after the three steps the
    	// transform holds SaveLoad.cameraPosition. For example, a saved (10, 2, -5) ends as (10,
    	// 2, -5) whatever position the scene started with.
    	Vector3 posCameraX = this.gameObject.transform.position;
    	posCameraX.x = SaveLoad.cameraPosition.x;
    	this.gameObject.transform.position = posCameraX;

    	Vector3 posCameraY = this.gameObject.transform.position;
    	posCameraY.y = SaveLoad.cameraPosition.y;
    	this.gameObject.transform.position = posCameraY;

    	Vector3 posCameraZ = this.gameObject.transform.position;
    	posCameraZ.z = SaveLoad.cameraPosition.z;
    	this.gameObject.transform.position = posCameraZ;



    	// Rotation is restored the same way from SaveLoad.cameraEulerAngles, x first, then y, then
    	// z.
    	Vector3 angCameraX = this.gameObject.transform.eulerAngles;
    	angCameraX.x = SaveLoad.cameraEulerAngles.x;
    	this.gameObject.transform.eulerAngles = angCameraX;
    	Vector3 angCameraY = this.gameObject.transform.eulerAngles;
    	angCameraY.y = SaveLoad.cameraEulerAngles.y;
    	this.gameObject.transform.eulerAngles = angCameraY;
    	Vector3 angCameraZ = this.gameObject.transform.eulerAngles;
    	angCameraZ.z = SaveLoad.cameraEulerAngles.z;
    	this.gameObject.transform.eulerAngles = angCameraZ;
    	//透明度は保存しない

    	        (GameObject.Find("ObjZuEnTxt100").GetComponent(typeof(TextMesh)) as TextMesh).text = SaveLoad.pass1_100;
        (GameObject.Find("ObjZuSankakuTxt10").GetComponent(typeof(TextMesh)) as TextMesh).text = SaveLoad.pass1_10;
        // 最初は数値を見えにくくする
        GameObject.Find("ObjZuSankakuTxt10").renderer.material.color = Color.gray;
        (GameObject.Find("ObjZuSikakuTxt1").GetComponent(typeof(TextMesh)) as TextMesh).text = SaveLoad.pass1_1;

        // Item counters share one scale: below 1000 the item is still in the world, 1000 means
        // picked up and held, and 9999 means used. So ">= 1000" removes the pickup object and "==
        // 9999" replays what using it did. For item1, that is removing the board that Update takes
        // off when the bar is used on ObjDoorChika.
        if(SaveLoad.item1 >= 1000){
        	Destroy(GameObject.Find("ItemBar"));
        	if(SaveLoad.item1 == 9999){
        		Destroy(GameObject.Find("ObjDoorBoard"));
       		}
    	}

    	// At 9999 the dry cell swaps the image stored in ITEM_IMG3 for the flashlight2 texture,
    	// which is loaded from Resources.
    	if(SaveLoad.item2 >= 1000){
    		Destroy(GameObject.Find("ItemDryCell"));
    		if(SaveLoad.item2 == 9999){
        		SaveLoad.ITEM_IMG3 = Resources.Load("item/flashlight2") as Texture2D;
     		}
    	}

    	if(SaveLoad.item3 >= 1000){
    		Destroy(GameObject.Find("ItemFlashlight"));
    	}

    	    	// Once the blue key is used, both objects that Update destroys when the key is
    	    	// applied to ObjBtnBo2KeYBlue are removed again here.
    	    	if(SaveLoad.item4 >= 1000){
    		Destroy(GameObject.Find("ItemKeyBlue"));
    		if(SaveLoad.item4 == 9999){
			Destroy(GameObject.Find("ObjBtnBo2KeYBlue"));
			Destroy(GameObject.Find("ObjBtnBoxKeyblue"));
    		}
    	}

    	// A used red key puts both door halves in the open pose: 160 and -160 degrees about y,
    	// plus fixed x and z. These constants are repeated in the red door branch of Update and
    	// must stay identical there, or a reloaded game shows the doors somewhere other than where
    	// they opened.
    	if(SaveLoad.item5 >= 1000){
    		Destroy(GameObject.Find("ItemKeyRed"));
    		if(SaveLoad.item5 == 9999){
			GameObject.Find("ObjHouseKeyRedDoor1").transform.eulerAngles= new Vector3(0,160,0);
			float houseKeyRedDoor1X = 181.0128f;
			Vector3 posHouseKeyRedDoor1X = GameObject.Find("ObjHouseKeyRedDoor1").transform.position;
			posHouseKeyRedDoor1X.x = houseKeyRedDoor1X;
			GameObject.Find("ObjHouseKeyRedDoor1").transform.position = posHouseKeyRedDoor1X;
			float houseKeyRedDoor1Z = 773.2406f;
			Vector3 posHouseKeyRedDoor1Z = GameObject.Find("ObjHouseKeyRedDoor1").transform.position;
			posHouseKeyRedDoor1Z.z = houseKeyRedDoor1Z;
			GameObject.Find("ObjHouseKeyRedDoor1").transform.position = posHouseKeyRedDoor1Z;

			GameObject.Find("ObjHouseKeyRedDoor2").transform.eulerAngles= new Vector3(0,-160,0);
			float houseKeyRedDoor2X = 183.8786f;
			Vector3 posHouseKeyRedDoor2X = GameObject.Find("ObjHouseKeyRedDoor2").transform.position;
			posHouseKeyRedDoor2X.x = houseKeyRedDoor2X;
			GameObject.Find("ObjHouseKeyRedDoor2").transform.position = posHouseKeyRedDoor2X;
			float houseKeyRedDoor2Z = 773.1351f;
			Vector3 posHouseKeyRedDoor2Z = GameObject.Find("ObjHouseKeyRedDoor2").transform.position;
			posHouseKeyRedDoor2Z.z = houseKeyRedDoor2Z;
			GameObject.Find("ObjHouseKeyRedDoor2").transform.position = posHouseKeyRedDoor2Z;
    		}
    	}

    	// The knife counter goes to 9999 when it cuts the rope in Update, and that value also
    	// satisfies this check, so the knife is removed in both states.
    	if(SaveLoad.item6 >= 1000){
    		Destroy(GameObject.Find("ItemKnife"));
    	}

    	// item7 reaches 1000 when the knife cuts the rope off ObjCarKei and 9999 when the ladder
    	// is placed. So the rope goes at 1000, and the ladder's renderer is turned back on at
    	// 9999.
    	if(SaveLoad.item7 >= 1000){
    		Destroy(GameObject.Find("ObjCarRope"));
    		if(SaveLoad.item7 == 9999){
			GameObject.Find("ItemLadderAfter").renderer.enabled = true;
    		}
    	}

    	// item8 reaches 9999 when ObjGomiChika is clicked in Update, which destroys that object,
    	// so it is destroyed again here.
    	if(SaveLoad.item8 >= 1000){
    		Destroy(GameObject.Find("PrefabObjMap"));
    		if(SaveLoad.item8 == 9999){
    			Destroy(GameObject.Find("ObjGomiChika"));
    		}
    	}

    	// The seven memo counters, item9 to item15, only need to reach 1000. The CubeGate branch
    	// in Update requires all seven to be exactly 1000.
    	if(SaveLoad.item9 >= 1000){
    		Destroy(GameObject.Find("PrefabObjMemoBlack"));
    	}

        if(SaveLoad.item10 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoBlue"));
        }

        if(SaveLoad.item11 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoGray"));
        }

        if(SaveLoad.item12 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoGreen"));
        }

        if(SaveLoad.item13 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoRed"));
        }

        if(SaveLoad.item14 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoYellow"));
        }

        if(SaveLoad.item15 >= 1000){
            Destroy(GameObject.Find("PrefabObjMemoColor"));
        }

        // Using the spanner, which sets the counter to 9999, destroys ObjBtnBo2Chika. The elevator
        // button branch in Update requires item16 == 9999.
        if(SaveLoad.item16 >= 1000){
        	Destroy(GameObject.Find("ItemSpanner"));
        	if(SaveLoad.item16 == 9999){
        		Destroy(GameObject.Find("ObjBtnBo2Chika"));
        	}
        }

        // At 9999 the wood box is swapped: WoodBoxAfter gets its collider and renderer turned on
        // and the check object is destroyed, matching the wood box branch in Update.
        if(SaveLoad.item17 >= 1000){
        	Destroy(GameObject.Find("WoodBoxBefore"));
        	if(SaveLoad.item17 == 9999){
 				GameObject.Find("WoodBoxAfter").collider.enabled = true;
				GameObject.Find("WoodBoxAfter").renderer.enabled = true;
        		Destroy(GameObject.Find("PrefabObjBuilding4WoodBoxCheck"));
        	}
        }

        // Taking the bicycle raises all three CharacterMotor speed limits to 35. The pickup branch
        // in Update sets the same three values, so both places must change together.
        if(SaveLoad.item18 >= 1000){
        	Destroy(GameObject.Find("ObjBicycle"));
        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxForwardSpeed = 35;
        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxSidewaysSpeed = 35;
        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxBackwardsSpeed = 35;
       	}

        // パス1クリアしていたらドアの表示を消す
        if(SaveLoad.openPass1){
            Destroy(GameObject.Find("ObjDoorChika"));
        }

        // The button, the final elevator x and the controller slope and step from Update are
        // restored; the elevator animation is not replayed here.
        if(SaveLoad.clickChikaElevatorBtn){
			(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterController)) as CharacterController).slopeLimit = 90;
			(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterController)) as CharacterController).stepOffset = 2.5f;
			//ボタンの位置を変更
			float posBtnZ = 226.0359f;
			// Button and elevator are placed by setting one axis each, z 226.0359 for the button
			// and x 695 for the elevator, keeping their other coordinates from the scene. The int
			// 695 converts implicitly to float.
			Vector3 posObjBtnChika = GameObject.Find("ObjBtnBtnChika").transform.position;
			posObjBtnChika.z = posBtnZ;
			GameObject.Find("ObjBtnBtnChika").transform.position = posObjBtnChika;

			//エレベータの位置を変更
			int posElevatorX = 695;
			Vector3 posObjElevatorChika = GameObject.Find("ObjElevatorChika").transform.position;
			posObjElevatorChika.x = posElevatorX;
			GameObject.Find("ObjElevatorChika").transform.position = posObjElevatorChika;   		
		}

        if(SaveLoad.clickChikaKabeBtn){
			//ボタンの位置を変更
			float posBtnChikaX = 773.6f;
			// This is the same single-axis move as the wall button branch of Update (x = 773.6),
			// followed by removal of WaterChika.
			Vector3 posObjBtnChikaKabe = GameObject.Find("ObjBtnChikaKabe").transform.position;
			posObjBtnChikaKabe.x = posBtnChikaX;
			GameObject.Find("ObjBtnChikaKabe").transform.position = posObjBtnChikaKabe;

			//水オブジェを消す
			Destroy(GameObject.Find("WaterChika"));
			
		}

	        // Each coin has its own bool. A collected coin's object is destroyed here so it cannot
	        // be taken again.
	        if(SaveLoad.hasCoin1){Destroy(GameObject.Find("PrefabCoin1"));}
	        if(SaveLoad.hasCoin2){Destroy(GameObject.Find("PrefabCoin2"));}
	        if(SaveLoad.hasCoin3){Destroy(GameObject.Find("PrefabCoin3"));}
	        if(SaveLoad.hasCoin4){Destroy(GameObject.Find("PrefabCoin4"));}
	        if(SaveLoad.hasCoin5){Destroy(GameObject.Find("PrefabCoin5"));}
	        if(SaveLoad.hasCoin6){Destroy(GameObject.Find("PrefabCoin6"));}
	        if(SaveLoad.hasCoin7){Destroy(GameObject.Find("PrefabCoin7"));}
	        if(SaveLoad.hasCoin8){Destroy(GameObject.Find("PrefabCoin8"));}
	        if(SaveLoad.hasCoin9){Destroy(GameObject.Find("PrefabCoin9"));}
	        if(SaveLoad.hasCoin10){Destroy(GameObject.Find("PrefabCoin10"));}
    }

    /// <summary>
    /// Runs every frame. The cursor steps come first, and each of their isEnding returns applies
    /// only inside its own branch. Click handling reacts only on the frame the left button goes
    /// down and only to hits closer than 1 unit.
    /// </summary>
    public void Update ()
    {
        // スクリーンをクリックしたらカーソルを消す
        if(Input.GetMouseButton (0) && !Screen.lockCursor && CameraChanger.getCameraEnabled() && !(GetComponent(typeof(GameMainAboutItemBtn)) as GameMainAboutItemBtn).isItemBtnPosition())
        {
	        // Returning here also skips the raycast and all click handling for this frame.
	        if(SaveLoad.isEnding) return;
            Screen.lockCursor = true;
        }

        // iを押したらカーソルを出す
        else if(Input.GetKey ("i") && Screen.lockCursor)
        {
        	if(SaveLoad.isEnding) return;
            Screen.lockCursor = false;
            (GetComponent(typeof(CameraChanger)) as CameraChanger).changeCameraOther();
            (GameObject.Find("GOAboutItem").GetComponent(typeof(PrefabScript)) as PrefabScript).setGOAboutItem();
        }

        // The ray starts at this object's position, runs along its forward axis and has no length
        // limit, so it reports the nearest collider on that line. Reach is enforced per branch by
        // !(hit.distance >= 1), which is true for distances under 1 unit.
        RaycastHit hit = new RaycastHit();
        if(Physics.Raycast(transform.position, transform.forward, out hit))
        {
        	GameObject tag = hit.collider.gameObject;
        	// GetMouseButtonDown is true only on the press frame, so holding the button does not
        	// repeat an action. Clicks over the item button area are ignored, so using the
        	// inventory does not also act on the world.
        	if(Input.GetMouseButtonDown(0) && !(GetComponent(typeof(GameMainAboutItemBtn)) as GameMainAboutItemBtn).isItemBtnPosition())
            {
    		    // In each pickup branch the counter must be below 1000, so an item is taken only
    		    // once. The counter is set to 1000, the object destroyed, a message shown and the
    		    // getItem sound played. Only the first matching branch of this else-if chain runs.
    		    if(tag.name == "ItemBar" && !(hit.distance >= 1) && SaveLoad.item1 < 1000){
    		        SaveLoad.item1 = 1000;
			        Msg.setMsg(SaveLoad.ITEM_GET1);
    			    Destroy(GameObject.Find("ItemBar"));
			        Msg.setMsg(SaveLoad.ITEM_GET1);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ItemDryCell" && !(hit.distance >= 1) && SaveLoad.item2 < 1000){
    				SaveLoad.item2 = 1000;
    				Destroy(GameObject.Find("ItemDryCell"));
			        Msg.setMsg(SaveLoad.ITEM_GET2);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ItemFlashlight" && !(hit.distance >= 1) && SaveLoad.item3 < 1000){
    				SaveLoad.item3 = 1000;
    				Destroy(GameObject.Find("ItemFlashlight"));
			        Msg.setMsg(SaveLoad.ITEM_GET3);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ItemKeyBlue" && !(hit.distance >= 1) && SaveLoad.item4 < 1000){
    				SaveLoad.item4 = 1000;
    				Destroy(GameObject.Find("ItemKeyBlue"));
			        Msg.setMsg(SaveLoad.ITEM_GET4);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ItemKeyRed" && !(hit.distance >= 1) && SaveLoad.item5 < 1000){
    				SaveLoad.item5 = 1000;
    				Destroy(GameObject.Find("ItemKeyRed"));
			        Msg.setMsg(SaveLoad.ITEM_GET5);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ItemKnife" && !(hit.distance >= 1) && SaveLoad.item6 < 1000){
    				SaveLoad.item6 = 1000;
    				Destroy(GameObject.Find("ItemKnife"));
   				    (GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Msg.setMsg(SaveLoad.ITEM_GET6);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "ObjCarKei" && !(hit.distance >= 1) && SaveLoad.item7 < 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME6){
    				// Using the knife on the car, with the knife selected and the rope not yet
    				// taken, marks the knife used (9999), gives the rope as item7 = 1000 and
    				// clears the selection. This chain runs before the later ObjCarKei message
    				// branch, which needs item7 below 1000. So that message shows only when the
    				// knife is not selected.
    				SaveLoad.item6 = 9999;
    				SaveLoad.item7 = 1000;
    				SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
   				    (GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Destroy(GameObject.Find("ObjCarRope"));
			        Msg.setMsg(SaveLoad.ITEM_GET7);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMap" && !(hit.distance >= 1) && SaveLoad.item8 < 1000){
    				SaveLoad.item8 = 1000;
    				Destroy(GameObject.Find("PrefabObjMap"));
			        Msg.setMsg(SaveLoad.ITEM_GET8);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoBlack" && !(hit.distance >= 1) && SaveLoad.item9 < 1000){
    				SaveLoad.item9 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoBlack"));
			        Msg.setMsg(SaveLoad.ITEM_GET9);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoBlue" && !(hit.distance >= 1) && SaveLoad.item10 < 1000){
    				SaveLoad.item10 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoBlue"));
			        Msg.setMsg(SaveLoad.ITEM_GET10);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoGray" && !(hit.distance >= 1) && SaveLoad.item11 < 1000){
    				SaveLoad.item11 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoGray"));
			        Msg.setMsg(SaveLoad.ITEM_GET11);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoGreen" && !(hit.distance >= 1) && SaveLoad.item12 < 1000){
    				SaveLoad.item12 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoGreen"));
			        Msg.setMsg(SaveLoad.ITEM_GET12);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoRed" && !(hit.distance >= 1) && SaveLoad.item13 < 1000){
    				SaveLoad.item13 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoRed"));
			        Msg.setMsg(SaveLoad.ITEM_GET13);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoYellow" && !(hit.distance >= 1) && SaveLoad.item14 < 1000){
    				SaveLoad.item14 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoYellow"));
			        Msg.setMsg(SaveLoad.ITEM_GET14);
			        GameObject.Find("getItem").audio.Play();
    			}

    			else if(tag.name == "PrefabObjMemoColor" && !(hit.distance >= 1) && SaveLoad.item15 < 1000){
    				SaveLoad.item15 = 1000;
    				Destroy(GameObject.Find("PrefabObjMemoColor"));
			        Msg.setMsg(SaveLoad.ITEM_GET15);
			        GameObject.Find("getItem").audio.Play();
    			}
                else if(tag.name == "ItemSpanner" && !(hit.distance >= 1) && SaveLoad.item16 < 1000){
                    SaveLoad.item16 = 1000;
                    Destroy(GameObject.Find("ItemSpanner"));
                    Msg.setMsg(SaveLoad.ITEM_GET16);
                    GameObject.Find("getItem").audio.Play();
                }
                else if(tag.name == "WoodBoxBefore" && !(hit.distance >= 1) && SaveLoad.item17 < 1000){
                    SaveLoad.item17 = 1000;
                    Destroy(GameObject.Find("WoodBoxBefore"));
                    Msg.setMsg(SaveLoad.ITEM_GET17);
                    GameObject.Find("getItem").audio.Play();
                }
                else if(tag.name == "ObjBicycle" && !(hit.distance >= 1) && SaveLoad.item18 < 1000){
                    // These speeds must match the ones Start applies for a saved item18.
                    SaveLoad.item18 = 1000;
                    Destroy(GameObject.Find("ObjBicycle"));
		        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxForwardSpeed = 35;
		        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxSidewaysSpeed = 35;
		        	(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor)) as CharacterMotor).movement.maxBackwardsSpeed = 35;
                    Msg.setMsg(SaveLoad.ITEM_GET18);
			        GameObject.Find("getItem").audio.Play();
                }
                else if(tag.name == "" && !(hit.distance >= 1) && SaveLoad.item19 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME19){
                    SaveLoad.item19 = 9999;
    				SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
    				(GameObject.Find("").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Destroy(GameObject.Find(""));
			        Msg.setMsg(SaveLoad.ITEM_GET19);
			        GameObject.Find("getItem").audio.Play();
                }
                else if(tag.name == "" && !(hit.distance >= 1) && SaveLoad.item20 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME20){
                    SaveLoad.item20 = 9999;
    				SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
    				(GameObject.Find("").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Destroy(GameObject.Find(""));
			        Msg.setMsg(SaveLoad.ITEM_GET20);
			        GameObject.Find("getItem").audio.Play();
                }

                // PrefabObjVendingMachine 0から6
                else if(tag.name.StartsWith("PrefabObjVendingMachine") && !(hit.distance >= 1)){
					// Any object whose name starts with PrefabObjVendingMachine is pushed by 300
					// along this object's forward axis and by 100 upward. Machine 0 also gets the
					// coroutine, whose upward force of 400 is applied before these two, because
					// StartCoroutine runs up to its first yield at once.
					if(tag.name == "PrefabObjVendingMachine0") StartCoroutine(clickPrefabObjVendingMachine0(tag));
					tag.rigidbody.AddForce(transform.forward*300);
					tag.rigidbody.AddForce(Vector3.up * 100);
                }

				//車２をクリックしてオブジェを動かす
				if(tag.name == "ObjCar3Sikaku" && !(hit.distance >= 1)){
					// Once the car's z reaches 1130, a click returns from Update at once, so the
					// car is no longer pushed. No later branch matches ObjCar3Sikaku anyway.
					if(tag.transform.position.z >= 1130) return;
					// The push is 500 along world z, applied once per click with the default force
					// mode.
					tag.rigidbody.AddForce(0, 0, 500);//横からの力
				}

				//赤いドア
				if(tag.name == "ObjHouseKeyRedDoor1" || tag.name == "ObjHouseKeyRedDoor2"){
					// The red key works only while held (1000) and selected, and only within 1
					// unit. It becomes 9999 and the doors jump to the same pose that Start
					// restores. The return ends this frame's handling, so no later branch runs.
					if(!(hit.distance >= 1) && SaveLoad.item5 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME5){
						//item_5
			        	SaveLoad.item5 = 9999;
						SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
						(GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        	Msg.setMsg("!!!");
			    	    GameObject.Find("getItem").audio.Play();

						//オブジェを動かす
			            GameObject.Find("ObjHouseKeyRedDoor1").transform.eulerAngles= new Vector3(0,160,0);
						float houseKeyRedDoor1X = 181.0128f;
						Vector3 posHouseKeyRedDoor1X = GameObject.Find("ObjHouseKeyRedDoor1").transform.position;
						posHouseKeyRedDoor1X.x = houseKeyRedDoor1X;
						GameObject.Find("ObjHouseKeyRedDoor1").transform.position = posHouseKeyRedDoor1X;

						float houseKeyRedDoor1Z = 773.2406f;
						Vector3 posHouseKeyRedDoor1Z = GameObject.Find("ObjHouseKeyRedDoor1").transform.position;
						posHouseKeyRedDoor1Z.z = houseKeyRedDoor1Z;
						GameObject.Find("ObjHouseKeyRedDoor1").transform.position = posHouseKeyRedDoor1Z;


			            GameObject.Find("ObjHouseKeyRedDoor2").transform.eulerAngles= new Vector3(0,-160,0);
						float houseKeyRedDoor2X = 183.8786f;
						Vector3 posHouseKeyRedDoor2X = GameObject.Find("ObjHouseKeyRedDoor2").transform.position;
						posHouseKeyRedDoor2X.x = houseKeyRedDoor2X;
						GameObject.Find("ObjHouseKeyRedDoor2").transform.position = posHouseKeyRedDoor2X;

						float houseKeyRedDoor2Z = 773.1351f;
						Vector3 posHouseKeyRedDoor2Z = GameObject.Find("ObjHouseKeyRedDoor2").transform.position;
						posHouseKeyRedDoor2Z.z = houseKeyRedDoor2Z;
						GameObject.Find("ObjHouseKeyRedDoor2").transform.position = posHouseKeyRedDoor2Z;
				        return;
					}
				}

				//木箱アクション
				if(tag.name == "PrefabObjBuilding4WoodBoxCheck" && !(hit.distance >= 1) && SaveLoad.item17 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME17){
					SaveLoad.item17 = 9999;
					SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
						GameObject.Find("WoodBoxAfter").collider.enabled = true;
						GameObject.Find("WoodBoxAfter").renderer.enabled = true;
	        		Destroy(GameObject.Find("PrefabObjBuilding4WoodBoxCheck"));
					(GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Msg.setMsg("!!!");
			    	GameObject.Find("getItem").audio.Play();
				}

				//ラダーをコンテナの上にかける
				else if(tag.name == "ItemLadderAfter" && !(hit.distance >= 1) && SaveLoad.item7 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME7){
			        GameObject.Find("ItemLadderAfter").renderer.enabled = true;
					SaveLoad.item7 = 9999;

					int firstPersonControllerZ = 1170;
					Vector3 posfirstPersonController = GameObject.Find("First Person Controller").transform.position;
					posfirstPersonController.z = firstPersonControllerZ;
					GameObject.Find("First Person Controller").transform.position = posfirstPersonController;

					SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
					(GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Msg.setMsg("!!!");
			        GameObject.Find("getItem").audio.Play();
				}

				//アイテム8の細菌をクリックして使えるようにする
				else if(tag.name == "ObjGomiChika" && !(hit.distance >= 1) && SaveLoad.item8 == 1000){
					SaveLoad.item8 = 9999;
	        		Destroy(GameObject.Find("ObjGomiChika"));
					(GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Msg.setMsg("!!!");
			    	GameObject.Find("getItem").audio.Play();
				}

				//item_8 and
				//item_1
				else if(tag.name == "ObjDoorChika" && !(hit.distance >= 1) && SaveLoad.item8 == 9999 && SaveLoad.item1 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME1){
					SaveLoad.item1 = 9999;
			        Destroy(GameObject.Find("ObjDoorBoard"));
					(GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
			        Msg.setMsg("!!!");
			    	GameObject.Find("getItem").audio.Play();
				}

				//床下に行くには項の板を外す必要がある。
				else if(tag.name == "ObjDoorChika" && !(hit.distance >= 1) && SaveLoad.item1 != 9999 && SaveLoad.item8 == 9999){
					Msg.setMsg(SaveLoad.NECESSARY_BAR);
				}

				// 項目 1
				//床下を調べたらパスワードの画面を開く
				else if(tag.name == "ObjDoorChika" && !(hit.distance >= 1) && SaveLoad.item1 == 9999 && !SaveLoad.openPass1){
			        // Unlocking the cursor, switching camera and calling setGOPassword1 is the
			        // same sequence the i key uses to open the item panel.
			        Screen.lockCursor = false;//だめだとは思うけど・・・
			        (GetComponent(typeof(CameraChanger)) as CameraChanger).changeCameraOther();
			        (GameObject.Find("GOPassword1").GetComponent(typeof(PrefabScript)) as PrefabScript).setGOPassword1();
				}

				//スパナでボタンを押す
				else if(tag.name == "ObjBtnBo2Chika" && !(hit.distance >= 1)){
					// Without the spanner held and selected, clicking this button only shows
					// SPANNER_NECESSARY. With it, item16 becomes 9999 and the elevator button
					// below becomes usable.
					if(SaveLoad.item16 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME16){
                        SaveLoad.item16 = 9999;
                        Destroy(GameObject.Find("ObjBtnBo2Chika"));
                        (GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
                        Msg.setMsg("!!!");
                        GameObject.Find("getItem").audio.Play();
                    }else{
                        Msg.setMsg(SaveLoad.SPANNER_NECESSARY);       
                    }
				}

				//エレベータのボタンを押してオブジェを動かす
				else if(tag.name == "ObjBtnBoChika" && !(hit.distance >= 1) && SaveLoad.item16 == 9999 && !SaveLoad.clickChikaElevatorBtn){
					(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterController)) as CharacterController).slopeLimit = 90;
					(GameObject.Find("First Person Controller").GetComponent(typeof(CharacterController)) as CharacterController).stepOffset = 2.5f;
					SaveLoad.clickChikaElevatorBtn = true;
					//ボタンの位置を変更
					float posBtnZ = 226.0359f;
					Vector3 posObjBtnChika = GameObject.Find("ObjBtnBtnChika").transform.position;
					posObjBtnChika.z = posBtnZ;
					GameObject.Find("ObjBtnBtnChika").transform.position = posObjBtnChika;
			        Msg.setMsg("!!!");
			        GameObject.Find("idou2").audio.Play();

					GameObject.Find("ObjElevatorChika").animation.Play("ElevatorChika");//エレベーター動く
				}
				//２回押す
				else if(tag.name == "ObjBtnBoChika" && !(hit.distance >= 1) && SaveLoad.clickChikaElevatorBtn){
			        Msg.setMsg(SaveLoad.BUTTON_BROKEN);
				}

                //棚１と２と３
				if(tag.name.StartsWith("ObjChikaTanaa") && !(hit.distance >= 1)){
					tag.rigidbody.AddForce(transform.forward*300);
					tag.rigidbody.AddForce(Vector3.up * 100);
				}

                // ボタンを押して壁を崩す
                else if(tag.name == "ObjBtnChikaKabe" && !(hit.distance >= 1) && !SaveLoad.clickChikaKabeBtn){
                    SaveLoad.clickChikaKabeBtn = true;
                    float posBtnChikaX = 773.6f;
                    Vector3 posObjBtnChikaKabe = GameObject.Find("ObjBtnChikaKabe").transform.position;
                    posObjBtnChikaKabe.x = posBtnChikaX;
                    GameObject.Find("ObjBtnChikaKabe").transform.position = posObjBtnChikaKabe;

                    //水オブジェを消す
                    Destroy(GameObject.Find("WaterChika"));
                    Msg.setMsg("!!!");
                    GameObject.Find("water1").audio.Play();
                }

                else if(tag.name == "ObjBtnBo2KeYBlue" && !(hit.distance >= 1) && SaveLoad.item4 == 1000 && SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME4){
                    SaveLoad.item4 = 9999;
                    Destroy ( GameObject.Find ( "ObjBtnBo2KeYBlue" ) );
                    Destroy ( GameObject.Find ( "ObjBtnBoxKeyblue" ) );
                    (GameObject.Find("GOAboutItem").GetComponent(typeof(AboutItem))as AboutItem).setNoItem();//アイテム説明を消す
                    Msg.setMsg("!!!");
                    GameObject.Find("getItem").audio.Play();
                }

                else if(tag.name == "ObjBtnBokeyblue" && !(hit.distance >= 1) && SaveLoad.item4 == 9999 && !SaveLoad.moveKeyBlueElevator){
                	SaveLoad.moveKeyBlueElevator = true;
                	GameObject goElevator = GameObject.Find ( "ObjElevator" );
                	//完全に住み着くまでの時間を測定
                	float length = goElevator.animation["ElevatorKeyBlue"].clip.length;
		            goElevator.animation.Play("ElevatorKeyBlue");
		            GameObject.Find("idou2").audio.Play();
		    		StartCoroutine(elevatorKeyBlueWait(length));
                }

                // パズル　１
                else if(tag.name == "CubeGate" && !(hit.distance >= 1) && !SaveLoad.openPass2){
                    if( SaveLoad.item9 == 1000  && 
                        SaveLoad.item10== 1000  && 
                        SaveLoad.item11== 1000  && 
                        SaveLoad.item12== 1000  && 
                        SaveLoad.item13== 1000  && 
                        SaveLoad.item14== 1000  && 
                        SaveLoad.item15== 1000){

                        Screen.lockCursor = false;//だめだとは思うけど・・・
                        (GetComponent(typeof(CameraChanger)) as CameraChanger).changeCameraOther();
                        (GameObject.Find("GOPassword2").GetComponent(typeof(PrefabScript)) as PrefabScript).setGOPassword2();

                    }else{
                        Msg.setMsg(SaveLoad.PASS_NOT_KNOWN);
                    }
                }

                // ここから下は仕分け

                // クリックするたびにタグが変化する可能性があるのので、この位置に書く
                else if(tag.name == "ObjCarKei" && !(hit.distance >= 1) && SaveLoad.item7 < 1000){
                    Msg.setMsg(SaveLoad.NECESSARY_LADDER_ROPE);
                }

                //コインを1~10
                else if(tag.name.StartsWith("PrefabCoin") && !(hit.distance >= 1)){
                    if(tag.name == "PrefabCoin1"){
                        SaveLoad.hasCoin1 = true;
                        Destroy(GameObject.Find("PrefabCoin1"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin2"){
                        SaveLoad.hasCoin2 = true;
                        Destroy(GameObject.Find("PrefabCoin2"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin3"){
                        SaveLoad.hasCoin3 = true;
                        Destroy(GameObject.Find("PrefabCoin3"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin4"){
                        SaveLoad.hasCoin4 = true;
                        Destroy(GameObject.Find("PrefabCoin4"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin5"){
                        SaveLoad.hasCoin5 = true;
                        Destroy(GameObject.Find("PrefabCoin5"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin6"){
                        SaveLoad.hasCoin6 = true;
                        Destroy(GameObject.Find("PrefabCoin6"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin7"){
                        SaveLoad.hasCoin7 = true;
                        Destroy(GameObject.Find("PrefabCoin7"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin8"){
                        SaveLoad.hasCoin8 = true;
                        Destroy(GameObject.Find("PrefabCoin8"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin9"){
                        SaveLoad.hasCoin9 = true;
                        Destroy(GameObject.Find("PrefabCoin9"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }else if(tag.name == "PrefabCoin10"){
                        SaveLoad.hasCoin10 = true;
                        Destroy(GameObject.Find("PrefabCoin10"));
                        Msg.setMsg(SaveLoad.ITEM_COIN_GET);
                        GameObject.Find("getItem").audio.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies an upward force of 400 to the clicked machine in the same frame as the click. After
    /// one second it makes ItemKeyRed solid by turning off isTrigger on its collider. If the key no
    /// longer exists, for example because it was picked up within that second, the coroutine ends
    /// without changes.
    /// </summary>
    public IEnumerator clickPrefabObjVendingMachine0(GameObject go)
    {
    	go.rigidbody.AddForce(Vector3.up * 400);
    	yield return new WaitForSeconds(1);
		GameObject goItemKeyRed = GameObject.Find("ItemKeyRed");
		if(goItemKeyRed == null) yield break;
    	goItemKeyRed.collider.isTrigger = false;
    }

    /// <summary>
    /// Waits the whole clip length, then clears the flag so the button can be pressed again.
    /// </summary>
    public IEnumerator elevatorKeyBlueWait(float length){
		// WaitForSeconds counts scaled time, so lowering Time.timeScale also delays the reset of
		// the flag.
		yield return new WaitForSeconds(length);
        SaveLoad.moveKeyBlueElevator = false;
    }
}
