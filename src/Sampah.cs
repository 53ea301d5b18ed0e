/*
 * Shows one of four junk models in the hero's hands and records which one in the save. The index
 * is static and shared: it is loaded from the save on Awake and chosen at random by showSampah.
 * hideSampah turns off only the model the index names, so the index must not change between
 * showing and hiding.
 */
using UnityEngine;

public class Sampah : MonoBehaviour {

	public MeshRenderer mr_tulang;
	public MeshRenderer mr_can;
	public MeshRenderer mr_rock;
	public MeshRenderer mr_rockB;

	public Sprite spr_tulang;
	public Sprite spr_can;
	public Sprite spr_rock;
	public Sprite spr_rockB;

	public static int index;

	public static string whatTrash;

	void Awake () {
		index = SaveManager.status.indexSampah;

		whatTrash = SaveManager.status.whatSampah;
	}

	void Update () {
	}

	public void showSampah()
	{
		// Random.Range with ints excludes the upper bound, so the index is 0 to 3.
		index = Random.Range(0, 4);
		setSampah();
	}

	public void setSampah()
	{
		switch(index)
		{
		case 0: mr_tulang.enabled = true; whatTrash = "Bone"; break;
		case 1: mr_can.enabled = true; whatTrash = "Can"; break;
		case 2: mr_rock.enabled = true; whatTrash = "Rock A"; break;
		case 3: mr_rockB.enabled = true; whatTrash = "Rock B"; break;
		}

		SaveManager.status.indexSampah = index;
		SaveManager.status.whatSampah = whatTrash;
	}
	public void hideSampah()
	{
		switch(index)
		{
		case 0: mr_tulang.enabled = false; break;
		case 1: mr_can.enabled = false; break;
		case 2: mr_rock.enabled = false; break;
		case 3: mr_rockB.enabled = false; break;
		}
	}

	public Sprite getSprite(int indexSprite)
	{
		// Any index outside 0..3 returns null.
		Sprite spr = null;

		switch(indexSprite)
		{
		case 0: spr = spr_tulang; break;
		case 1: spr = spr_can; break;
		case 2: spr = spr_rock; break;
		case 3: spr = spr_rockB; break;
		}

		return spr;
	}

	public void init()
	{
		mr_tulang.enabled = false;
		mr_can.enabled = false;
		mr_rock.enabled = false;
		mr_rockB.enabled = false;
	}
}
