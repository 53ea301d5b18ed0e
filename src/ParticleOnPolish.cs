/*
 * Plays a particle burst at one of three star positions along the local x axis.
 */
using UnityEngine;

public class ParticleOnPolish : MonoBehaviour {

	private const float POSX_STAR_1 = -1.69f;
	private const float POSX_STAR_2 = 0.01f;
	private const float POSX_STAR_3 = 1.68f;

	private ParticleSystem particleSystem;
	private Vector3 position;

	void Awake(){
		particleSystem = GetComponent<ParticleSystem> ();
		position = transform.localPosition;

	}
	
	void Update () {
	
	}

	public void playParticle(int indexPosition){
		switch (indexPosition) {
		case 1:
			position.x = POSX_STAR_1;
			break;
		case 2:
			position.x = POSX_STAR_2;
			break;
		case 3:
			position.x = POSX_STAR_3;
			break;
		default:
			break;
		}
		// Any index outside 1 to 3 keeps the last x used; y and z stay as they were at Awake.
		transform.localPosition = position;
		particleSystem.Play ();
	}
}
