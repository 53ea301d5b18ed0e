/*
 * Shows a floating icon over a building while this object stays inside that building's trigger,
 * and slides it away on exit. The building is recognised by its collider tag, and each icon
 * appears only when the matching GuideManager flag allows touching that building. The post box
 * icon also needs a rewarded video to be available, and a flag remembers whether it was raised so
 * that it is lowered only after being shown.
 */
using UnityEngine;

public class BuildingIcon : MonoBehaviour {

	public GameObject miningIcon;
	public GameObject trashCanIcon;
	public GameObject binIcon;
	public GameObject houseIcon;
	public GameObject shopIcon;
	public GameObject kotakPosIcon;
	public VideoAdsManager videoAdsManager;

	/// <summary>
	/// Set when the post box icon is shown and cleared when it is hidden, because the video check
	/// on entry may have kept it from appearing.
	/// </summary>
	private bool isIconKotakPosUp = false;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Runs on every physics step while inside a trigger, so enabling the renderer and calling
	/// moveDown repeat each step, not only on entry.
	/// </summary>
	void OnTriggerStay(Collider coll){
		if (coll.gameObject.tag == "GunungAkik" ) {
			if ( GuideManager.isCanTouchHill) {
				miningIcon.GetComponent<SpriteRenderer>().enabled = true;
				miningIcon.GetComponent<BuildingIconAnim>().moveDown();
			}
		} else if (coll.gameObject.tag == "Refill" ) {
			if ( GuideManager.isCanTouchHouse) {
				houseIcon.GetComponent<SpriteRenderer>().enabled = true;
				houseIcon.GetComponent<BuildingIconAnim>().moveDown();
			}
		} else if(coll.gameObject.tag == "TempatSampah"){
			if ( GuideManager.isCanTouchTrash) {
				trashCanIcon.GetComponent<SpriteRenderer>().enabled = true;
				trashCanIcon.GetComponent<BuildingIconAnim>().moveDown();
			}
		}else if(coll.gameObject.tag == "TempatJualLangsung"){
			if ( GuideManager.isCanTouchBin) {
				binIcon.GetComponent<SpriteRenderer>().enabled = true;
				binIcon.GetComponent<BuildingIconAnim>().moveDown();
			}
		}else if(coll.gameObject.tag == "Shop"){
			if ( GuideManager.isCanTouchShop) {
				shopIcon.GetComponent<SpriteRenderer>().enabled = true;
				shopIcon.GetComponent<BuildingIconAnim>().moveDown();
			}
		}else if(coll.gameObject.tag == "KotakPos" ){
			if ( GuideManager.isCanTouchKotakPos && videoAdsManager.isV4VCAvalaible()) {
				kotakPosIcon.GetComponent<SpriteRenderer>().enabled = true;
				kotakPosIcon.GetComponent<BuildingIconAnim>().moveDown();
				isIconKotakPosUp = true;
			}
		}
	}

	/// <summary>
	/// Exit only calls moveUp; the renderer stays enabled until init hides it.
	/// </summary>
	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "GunungAkik" ) {
			if ( GuideManager.isCanTouchHill) {
				miningIcon.GetComponent<BuildingIconAnim>().moveUp();
			}
		} else if (coll.gameObject.tag == "Refill" ) {
			if ( GuideManager.isCanTouchHouse) {
				houseIcon.GetComponent<BuildingIconAnim>().moveUp();
			}
		} else if(coll.gameObject.tag == "Shop"){
				if ( GuideManager.isCanTouchShop) {
					shopIcon.GetComponent<BuildingIconAnim>().moveUp();
				}
		}else if(coll.gameObject.tag == "TempatSampah"){
			if ( GuideManager.isCanTouchTrash) {
				trashCanIcon.GetComponent<BuildingIconAnim>().moveUp();
			}
		}else if(coll.gameObject.tag == "TempatJualLangsung"){
			if ( GuideManager.isCanTouchBin) {
				binIcon.GetComponent<BuildingIconAnim>().moveUp();
			}
		}else if(coll.gameObject.tag == "KotakPos" ){
			if ( GuideManager.isCanTouchKotakPos && isIconKotakPosUp) {
				kotakPosIcon.GetComponent<BuildingIconAnim>().moveUp();
				isIconKotakPosUp = false;
			}
		}
	}

	/// <summary>
	/// Turns off the renderer of all six icons so none is visible until a building is entered
	/// again.
	/// </summary>
	public void init(){
		miningIcon.GetComponent<SpriteRenderer>().enabled = false;
		houseIcon.GetComponent<SpriteRenderer>().enabled = false;
		trashCanIcon.GetComponent<SpriteRenderer>().enabled = false;
		binIcon.GetComponent<SpriteRenderer>().enabled = false;
		shopIcon.GetComponent<SpriteRenderer>().enabled = false;
		kotakPosIcon.GetComponent<SpriteRenderer>().enabled = false;
	}


}
