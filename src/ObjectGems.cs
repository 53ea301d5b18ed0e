using System;

/// <summary>
/// The place of a gem in the cutting or auction slot, kept in the save while the slot is filled.
/// </summary>
[System.Serializable]
public class ObjectGemsData {
	public bool isFilled;
	public int indexGemData;
	public int indexGemspedia;
	public int starLevel;
	public float persentase;
	public string gemsState;
}

/// <summary>
/// One gem: its catalogue data (with its own state), its gemspedia entry and its polish.
/// </summary>
public class ObjectGems : ICloneable {

	public GemData gemData;
	public GemspediaData gemspediaData;
	public int indexGemData;
	public int indexGemspedia;
	public int starLevel;
	public float persentase;

	public void setGemData(GemData gemData)
	{
		this.gemData = gemData;
	}

	public void setGemspediaData(GemspediaData gemspediaData)
	{
		this.gemspediaData = gemspediaData;
	}

	/// <summary>
	/// Reads the gem in hand back from the save, where updateGems wrote it.
	/// </summary>
	public void loadGame()
	{
		indexGemData = SaveManager.status.indexGemData;
		indexGemspedia = SaveManager.status.indexGemspedia;
		starLevel = SaveManager.status.starLevel;
		persentase = SaveManager.status.persentase;
	}

	/// <summary>
	/// Becomes a copy of other as the gem in hand, and keeps it in the save.
	/// </summary>
	public void updateGems(ObjectGems other)
	{
		indexGemData = other.indexGemData;
		indexGemspedia = other.indexGemspedia;
		starLevel = other.starLevel;
		persentase = other.persentase;
		gemData = other.gemData.copy();
		gemspediaData = other.gemspediaData;

		SaveManager.status.indexGemData = indexGemData;
		SaveManager.status.indexGemspedia = indexGemspedia;
		SaveManager.status.starLevel = starLevel;
		SaveManager.status.persentase = persentase;
		SaveManager.status.gemsState = gemData.state;
	}

	public object Clone()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// An auction pays half again the price that the bin pays.
	/// </summary>
	public int getRoughPriceFromAuction()
	{
		return gemData.getRoughPrice() * 3 / 2;
	}

	public int getCutPriceFromAuction()
	{
		return gemData.getCutPrice() * 3 / 2;
	}
}
