using UnityEngine;

/// <summary>
/// Saved slot of the inventory: the junk it holds.
/// </summary>
[System.Serializable]
public class InventoriData {
	public int indexSampah;
}

/// <summary>
/// Hands the gem catalogue and the gemspedia to the scripts that rebuild saved gems in Awake, so
/// it must wake before them.
/// </summary>
public class Inventori : MonoBehaviour {

	public static Gems gemsData;
	public static GemspediaManager gemspediaManager;

	public Gems gems;
	public GemspediaManager gemspedia;

	void Awake () {
		gemsData = gems;
		gemspediaManager = gemspedia;
	}
}
