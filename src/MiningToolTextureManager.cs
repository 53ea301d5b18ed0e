/*
 * Swaps the texture on both the in-hand and on-back mining tools to match an upgrade level, so the
 * two show the same upgrade.
 */
using UnityEngine;

public class MiningToolTextureManager : MonoBehaviour {

	public Texture textureUpgrade1;
	public Texture textureUpgrade2;
	public Texture textureUpgrade3;
	public Texture textureUpgrade4;
	public MiningTool miningToolInHand;
	public MiningTool miningToolInBack;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setTexture(int index){
		// Only levels 2 to 4 change anything; 1 or any other value leaves the current textures.
		switch (index) {
		case 2:
			miningToolInBack.setTexture(textureUpgrade2);
			miningToolInHand.setTexture(textureUpgrade2);
			break;
		case 3:
			miningToolInBack.setTexture(textureUpgrade3);
			miningToolInHand.setTexture(textureUpgrade3);
			break;
		case 4:
			miningToolInBack.setTexture(textureUpgrade4);
			miningToolInHand.setTexture(textureUpgrade4);
			break;
		}
	}
}
