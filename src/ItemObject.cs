/*
 * Handles trigger events, with public flags set per scene object choosing which reaction runs when
 * the collider named "First Person Controller" enters, stays in or leaves. Reactions load the
 * GameOver scene, show a message through Msg, reveal or hide hint text, switch lighting, or change
 * the controller's climbing limits and movement speeds, often gated by SaveLoad item values or
 * flags. Some enter and exit branches undo each other, such as the hint text and the 15 versus 35
 * speed caps, so they work as pairs. Each handler runs only the first matching branch, so when
 * several flags are set the earlier one in the chain wins.
 */
using UnityEngine;
using System.Collections;

public class ItemObject : MonoBehaviour
{
	/// <summary>
	/// Prefab spawned at a vending machine's position when the check trigger fires.
	/// </summary>
	public GameObject explosion;
	/// <summary>
	/// Each flag selects one branch in the trigger handlers below.
	/// </summary>
	public bool isGOGameOverCollider;
	public bool isObjHouseMyColliderLightOn;
	public bool isObjHouseMyColliderLightOff;
	public bool isObjShopColliderLightOn;
	public bool isObjShopColliderLightOff;
	public bool isPrefabColliderLightOnContena;
	public bool isPrefabColliderLightOffContena;
	public bool isLightOnChika;
	public bool isLightOffChika;
	public bool isGOCheckcollider;
	public bool isPrefabObjBuilding4DentyuuMsg;
	public bool isPrefabObjBuilding4WoodBoxMsg;
	public bool isPrefabObjHouse4LadderMsg;
	public bool isPrefabObjHouse4LadderMsgOff;
	public bool isObjZuEn;
	public bool isObjZuSankaku;
	public bool isObjZuSikaku;
	public bool isChikaWater;
	public bool isObjStairChikaGO;
	public bool isObjStairChikaGO2;
	public bool isObjStairChikaIkeGO;
	public bool isCylinderJumpGO;
	
	// Init.
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void Main ()
	{
	}

	/// <summary>
	/// Declared as IEnumerator so Unity runs it as a coroutine, which lets the vending-machine
	/// branch wait one second between spawning the explosion and destroying the machine.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider hit)
	{
		if (isGOGameOverCollider && hit.collider.name=="First Person Controller") {
			Application.LoadLevel ("GameOver");
		} else if(isGOCheckcollider && (hit.collider.name.StartsWith("PrefabObjVendingMachine"))) {
			Instantiate(explosion, hit.gameObject.transform.position,transform.rotation);
			yield return new WaitForSeconds (1.0f);
			Destroy(hit.gameObject);
		} else if (isPrefabObjBuilding4DentyuuMsg && hit.collider.name == "First Person Controller" && SaveLoad.item10<1000) {
			// Shown only while item10 is below 1000; the two hints below likewise stop once item17
			// or item7 reaches 9999.
			Msg.setMsg(SaveLoad.OKUJYOU_ARU);
		} else if (isPrefabObjBuilding4WoodBoxMsg && hit.collider.name == "First Person Controller" && SaveLoad.item17<9999) {
			Msg.setMsg(SaveLoad.DAI_SAGASE);
		} else if (isPrefabObjHouse4LadderMsg && hit.collider.name == "First Person Controller" && SaveLoad.item7<9999) {
			Msg.setMsg(SaveLoad.LADDER_SAGASE);
		} else if (isObjZuEn && hit.collider.name == "First Person Controller"){
			// Each shape trigger reveals its own text on entry, and the matching OnTriggerExit
			// branch hides it again.
			GameObject.Find ("ObjZuEnTxt100").renderer.enabled = true;
		} else if (isObjZuSankaku && hit.collider.name == "First Person Controller"){
			GameObject.Find ("ObjZuSankakuTxt10").renderer.enabled = true;
		} else if (isObjZuSikaku && hit.collider.name == "First Person Controller"){
			GameObject.Find ("ObjZuSikakuTxt1").renderer.enabled = true;
		} else if (isChikaWater && hit.collider.name == "First Person Controller"){
			Application.LoadLevel ("GameOver");
		} else if (isLightOnChika && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = true;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
			GameObject.Find("LightPerson").light.enabled = false;
		} else if (isLightOffChika && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = false;
			RenderSettings.ambientLight = Color.black;
			GameObject.Find("LightPerson").light.enabled = true;
		} else if (isCylinderJumpGO && hit.collider.name=="First Person Controller") {
			((CharacterMotor)GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxForwardSpeed = 15.0f;
			((CharacterMotor)GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxSidewaysSpeed = 15.0f;
			((CharacterMotor)GameObject.Find("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxBackwardsSpeed = 15.0f;
		}
	}
	
	/// <summary>
	/// Runs on every physics step while the player stays inside, so these settings are reapplied
	/// for as long as the condition holds.
	/// </summary>
	void OnTriggerStay (Collider hit)
	{
		// With item7 at 9999, slopeLimit 90 allows any slope and stepOffset 3.5 lets the
		// controller step onto tall ledges; the LadderMsgOff exit branch restores 45 and 0.4.
		if (isPrefabObjHouse4LadderMsg && hit.collider.name == "First Person Controller" && SaveLoad.item7==9999) {
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).slopeLimit = 90.0f;
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).stepOffset = 3.5f;
		} else if(isObjStairChikaGO && hit.collider.name == "First Person Controller" && SaveLoad.openPass1){ 
			// The outer test already requires openPass1, so this choice depends only on item2: if
			// it is not 9999 the player is sent to a fixed point with a message, otherwise
			// climbing is allowed with stepOffset 2.5.
			if(SaveLoad.openPass1 && SaveLoad.item2!=9999){
				Msg.setMsg(SaveLoad.NOTHING_SEEN);
				// transform.position returns a Vector3 copy, so each axis is changed on a copy
				// that is then assigned back.
				Vector3 pos = GameObject.Find ("First Person Controller").transform.position;
				pos.x = 203.277f;
				GameObject.Find ("First Person Controller").transform.position = pos;
				pos = GameObject.Find ("First Person Controller").transform.position;
				pos.y = 32;
				GameObject.Find ("First Person Controller").transform.position = pos;
				pos = GameObject.Find ("First Person Controller").transform.position;
				pos.z = 232.4429f;
				GameObject.Find ("First Person Controller").transform.position = pos;
			} else {
				((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).slopeLimit = 90.0f;
				((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).stepOffset = 2.5f;
			}	
		} else if(isObjStairChikaIkeGO && hit.collider.name == "First Person Controller" && SaveLoad.clickChikaKabeBtn){
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).slopeLimit = 90.0f;
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).stepOffset = 2.5f;
		}
	}
	
	/// <summary>
	/// Besides undoing some enter effects, this switches lighting when the player leaves house,
	/// shop and container zones, and sets the speed caps back to 35.
	/// </summary>
	void OnTriggerExit (Collider hit)
	{
		// Leaving the game-over trigger does nothing, and returning here keeps the later branches
		// from running for an object with this flag.
		if (isGOGameOverCollider && hit.collider.name=="First Person Controller") {
			return;
		} else if (isObjHouseMyColliderLightOn && hit.collider.name=="First Person Controller") {
			// On-flags light the scene with the main light and a 0.2 grey ambient, and off-flags
			// turn it off with a black ambient; unlike the underground pair, these leave the
			// player's light unchanged.
			GameObject.Find("LightMain").light.enabled = true;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		} else if (isObjHouseMyColliderLightOff && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = false;
			RenderSettings.ambientLight = Color.black;
		} else if (isObjShopColliderLightOn && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = true;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		} else if (isObjShopColliderLightOff && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = false;
			RenderSettings.ambientLight = Color.black;
		} else if (isPrefabColliderLightOnContena && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = true;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		} else if (isPrefabColliderLightOffContena && hit.collider.name=="First Person Controller") {
			GameObject.Find("LightMain").light.enabled = false;
			RenderSettings.ambientLight = Color.black;
		} else if (isPrefabObjHouse4LadderMsgOff && hit.collider.name == "First Person Controller" && SaveLoad.item7==9999) {
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).slopeLimit = 45.0f;
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).stepOffset = 0.4f;
		} else if(isObjStairChikaGO2 && hit.collider.name == "First Person Controller" && SaveLoad.openPass1){
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).slopeLimit = 45.0f;
			((CharacterController)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterController))).stepOffset = 0.4f;
		} else if (isObjZuEn && hit.collider.name == "First Person Controller"){
			// Hides the hint text shown by the matching enter branch.
			GameObject.Find ("ObjZuEnTxt100").renderer.enabled = false;
		} else if (isObjZuSankaku && hit.collider.name == "First Person Controller"){
			GameObject.Find ("ObjZuSankakuTxt10").renderer.enabled = false;
		} else if (isObjZuSikaku && hit.collider.name == "First Person Controller"){
			GameObject.Find ("ObjZuSikakuTxt1").renderer.enabled = false;
		}else if (isCylinderJumpGO && hit.collider.name=="First Person Controller") {
			((CharacterMotor)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxForwardSpeed = 35.0f;
			((CharacterMotor)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxSidewaysSpeed = 35.0f;
			((CharacterMotor)GameObject.Find ("First Person Controller").GetComponent(typeof(CharacterMotor))).movement.maxBackwardsSpeed = 35.0f;
		}
	}
	
}
