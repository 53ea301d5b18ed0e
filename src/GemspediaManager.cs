using UnityEngine;

/// <summary>
/// The gemspedia page of one catalogue gem. The art is missing: blank placeholders stand in.
/// </summary>
public class GemspediaData {
	public int index;
	public Sprite spriteRough = new Sprite();
	public Sprite spriteCut = new Sprite();
	public Texture texture = new Texture();
}

/// <summary>
/// The gemspedia: an entry for each catalogue gem, and what the player has discovered of them,
/// rough (0) and cut (1).
/// </summary>
public class GemspediaManager : MonoBehaviour {

	private GemspediaData[] gemspedia = createGemspedia();
	private Canvas canvas;

	void Awake () {
		canvas = GetComponent<Canvas>();
	}

	private static GemspediaData[] createGemspedia()
	{
		GemspediaData[] entries = new GemspediaData[Gems.catalogue.Length];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = new GemspediaData();
			entries[i].index = i;
		}
		return entries;
	}

	public GemspediaData getGemspedia(int index)
	{
		return gemspedia[index];
	}

	public void checkIfGemsCutDiscovered(int index)
	{
		checkIfGemsDiscovered(index, 1);
	}

	/// <summary>
	/// Only the first time a gem is seen in a form does it count.
	/// </summary>
	public void checkIfGemsDiscovered(int index, int form)
	{
		if (!SaveManager.status.discovered[index, form])
		{
			SaveManager.status.discovered[index, form] = true;
			SaveManager.status.totalGemsDiscovered++;
		}
	}

	public void showMenu()
	{
		canvas.enabled = true;
	}

	public void hideMenu()
	{
		canvas.enabled = false;
	}
}
