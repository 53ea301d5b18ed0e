/*
 * Lets other scripts show or hide this object's renderer and change the main texture of its
 * material.
 */
using UnityEngine;

public class MiningTool : MonoBehaviour {

	private Renderer textureRenderer;

	void Awake () {
		textureRenderer =  GetComponent <Renderer>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRenderer(bool isShow){
		textureRenderer.enabled = isShow;
	}

	public void setTexture(Texture texture){
		textureRenderer.material.mainTexture = texture;
	}
}
