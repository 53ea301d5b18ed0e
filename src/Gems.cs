/*
 * Holds the fixed gem catalogue and draws a random gem for the miner's hand. getGems first picks a
 * rarity by walking rarityChance with a roll from 0 to 99, then picks uniformly among the
 * catalogue entries of that rarity. It hands a fresh GemData copy and the matching gemspedia entry
 * to Player.gemsInHand and marks the gem discovered in its rough form. The two mesh renderers show
 * that gem rough or cut, or hide it, and both take the gemspedia texture of the gem in hand. The
 * static catalogue is shared by every Gems instance and by GemspediaManager, which sizes its
 * entries from it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One kind of gem in the catalogue, with its prices and its cutting time in minutes. state belongs
/// to one gem: getGemData hands out a copy, so cutting a gem never marks its catalogue entry.
/// </summary>
public class GemData {

	/// <summary>
	/// The rarity name; getGems matches it exactly against the rarity list, so an entry whose name
	/// matches none of those is never drawn.
	/// </summary>
	public string status;
	/// <summary>
	/// The constructor never sets this, so it is null in every catalogue entry; Game.show prints a
	/// null state as rough.
	/// </summary>
	public string state;
	public int cuttingTime;
	/// <summary>
	/// The prices are private and read only through getRoughPrice and getCutPrice.
	/// </summary>
	private int roughPrice;
	private int cutPrice;

	public GemData(string status, int roughPrice, int cutPrice, int cuttingTime)
	{
		this.status = status;
		this.roughPrice = roughPrice;
		this.cutPrice = cutPrice;
		this.cuttingTime = cuttingTime;
	}

	public int getRoughPrice()
	{
		return roughPrice;
	}

	public int getCutPrice()
	{
		return cutPrice;
	}

	/// <summary>
	/// MemberwiseClone makes a new object with the same field values, so assigning state on the
	/// copy leaves the catalogue entry unchanged.
	/// </summary>
	public GemData copy()
	{
		return (GemData) MemberwiseClone();
	}
}

/// <summary>
/// The gem in the miner's hand, shown rough or cut, and the catalogue it is found from.
/// </summary>
public class Gems : MonoBehaviour {

	/// <summary>
	/// The 88 gems that the save's discovered[88, 2] counts, rarer ones fewer: 30 Common, 24 Rare,
	/// 16 Super Rare, 12 Unique, 6 Legend.
	/// </summary>
	public static readonly GemData[] catalogue = {
		new GemData("Common", 30, 75, 1),
		new GemData("Common", 30, 75, 1),
		new GemData("Common", 31, 75, 1),
		new GemData("Common", 31, 80, 1),
		new GemData("Common", 31, 80, 1),
		new GemData("Common", 32, 80, 1),
		new GemData("Common", 32, 80, 1),
		new GemData("Common", 32, 80, 1),
		new GemData("Common", 33, 80, 1),
		new GemData("Common", 33, 85, 1),
		new GemData("Common", 33, 85, 1),
		new GemData("Common", 34, 85, 1),
		new GemData("Common", 34, 85, 1),
		new GemData("Common", 34, 85, 1),
		new GemData("Common", 35, 85, 1),
		new GemData("Common", 35, 90, 2),
		new GemData("Common", 36, 90, 2),
		new GemData("Common", 36, 90, 2),
		new GemData("Common", 36, 90, 2),
		new GemData("Common", 37, 90, 2),
		new GemData("Common", 37, 90, 2),
		new GemData("Common", 37, 95, 2),
		new GemData("Common", 38, 95, 2),
		new GemData("Common", 38, 95, 2),
		new GemData("Common", 38, 95, 2),
		new GemData("Common", 39, 95, 2),
		new GemData("Common", 39, 95, 2),
		new GemData("Common", 39, 100, 2),
		new GemData("Common", 40, 100, 2),
		new GemData("Common", 40, 100, 2),
		new GemData("Rare", 80, 200, 4),
		new GemData("Rare", 81, 200, 4),
		new GemData("Rare", 82, 205, 4),
		new GemData("Rare", 83, 205, 4),
		new GemData("Rare", 83, 210, 4),
		new GemData("Rare", 84, 210, 4),
		new GemData("Rare", 85, 215, 4),
		new GemData("Rare", 86, 215, 4),
		new GemData("Rare", 87, 215, 4),
		new GemData("Rare", 88, 220, 4),
		new GemData("Rare", 89, 220, 4),
		new GemData("Rare", 90, 225, 4),
		new GemData("Rare", 90, 225, 5),
		new GemData("Rare", 91, 230, 5),
		new GemData("Rare", 92, 230, 5),
		new GemData("Rare", 93, 235, 5),
		new GemData("Rare", 94, 235, 5),
		new GemData("Rare", 95, 235, 5),
		new GemData("Rare", 96, 240, 5),
		new GemData("Rare", 97, 240, 5),
		new GemData("Rare", 97, 245, 5),
		new GemData("Rare", 98, 245, 5),
		new GemData("Rare", 99, 250, 5),
		new GemData("Rare", 100, 250, 5),
		new GemData("Super Rare", 200, 500, 8),
		new GemData("Super Rare", 205, 505, 8),
		new GemData("Super Rare", 205, 515, 8),
		new GemData("Super Rare", 210, 520, 8),
		new GemData("Super Rare", 215, 525, 9),
		new GemData("Super Rare", 215, 535, 9),
		new GemData("Super Rare", 220, 540, 9),
		new GemData("Super Rare", 225, 545, 9),
		new GemData("Super Rare", 225, 555, 9),
		new GemData("Super Rare", 230, 560, 9),
		new GemData("Super Rare", 235, 565, 9),
		new GemData("Super Rare", 235, 575, 9),
		new GemData("Super Rare", 240, 580, 10),
		new GemData("Super Rare", 245, 585, 10),
		new GemData("Super Rare", 245, 595, 10),
		new GemData("Super Rare", 250, 600, 10),
		new GemData("Unique", 450, 1100, 15),
		new GemData("Unique", 460, 1130, 15),
		new GemData("Unique", 470, 1150, 16),
		new GemData("Unique", 475, 1180, 16),
		new GemData("Unique", 485, 1210, 17),
		new GemData("Unique", 495, 1240, 17),
		new GemData("Unique", 505, 1260, 18),
		new GemData("Unique", 515, 1290, 18),
		new GemData("Unique", 525, 1320, 19),
		new GemData("Unique", 530, 1350, 19),
		new GemData("Unique", 540, 1370, 20),
		new GemData("Unique", 550, 1400, 20),
		new GemData("Legend", 1000, 2500, 30),
		new GemData("Legend", 1100, 2720, 32),
		new GemData("Legend", 1200, 2940, 34),
		new GemData("Legend", 1300, 3160, 36),
		new GemData("Legend", 1400, 3380, 38),
		new GemData("Legend", 1500, 3600, 40)
	};

	/// <summary>
	/// Percent of the finds for each rarity, rarer ones less often. They add up to 100.
	/// </summary>
	private static readonly string[] rarity = { "Common", "Rare", "Super Rare", "Unique", "Legend" };
	/// <summary>
	/// Kept in the same order as rarity. Because the values sum to 100, the loop in getGems always
	/// stops by the last index.
	/// </summary>
	private static readonly int[] rarityChance = { 50, 30, 12, 6, 2 };

	/// <summary>
	/// The rough and cut renderers are toggled together, so at most one of them is enabled at a
	/// time.
	/// </summary>
	public MeshRenderer mr_roughGems;
	public MeshRenderer mr_cutGems;
	public GemspediaManager gemspediaManager;

	/// <summary>
	/// A random gem goes into the hand (and so into the save), rough, and counts as discovered.
	/// </summary>
	public void getGems()
	{
		// For example, a roll of 85 passes Common (85 ≥ 50, leaving 35) and Rare (35 ≥ 30, leaving
		// 5), then stops at Super Rare because 5 < 12.
		int chance = Random.Range(0, 100);
		int indexRarity = 0;
		while (chance >= rarityChance[indexRarity])
		{
			chance -= rarityChance[indexRarity];
			indexRarity++;
		}
		// Collects every catalogue index with the chosen rarity; for Legend these are 82 to 87.
		List<int> found = new List<int>();
		for (int i = 0; i < catalogue.Length; i++)
		{
			if (catalogue[i].status == rarity[indexRarity])
				found.Add(i);
		}
		// The integer Random.Range excludes its upper bound, so each index in found is equally
		// likely.
		int index = found[Random.Range(0, found.Count)];

		// Both indices are the same number because the gemspedia holds one entry per catalogue
		// gem, in catalogue order.
		ObjectGems gem = new ObjectGems();
		gem.indexGemData = index;
		gem.indexGemspedia = index;
		gem.setGemData(getGemData(index));
		gem.setGemspediaData(gemspediaManager.getGemspedia(index));
		Player.gemsInHand.updateGems(gem);
		// Form 0 is rough; the discovery count rises only on the first find of this gem.
		gemspediaManager.checkIfGemsDiscovered(index, 0);

		// updateTexture reads the texture through Player.gemsInHand, so it runs after the hand has
		// been given the new gem.
		updateTexture();
		showRoughGems();
	}

	public GemData getGemData(int index)
	{
		return catalogue[index].copy();
	}

	public void showRoughGems()
	{
		mr_roughGems.enabled = true;
		mr_cutGems.enabled = false;
	}

	public void showCutGems()
	{
		mr_roughGems.enabled = false;
		mr_cutGems.enabled = true;
	}

	/// <summary>
	/// Disables both renderers, so no gem shows.
	/// </summary>
	public void hideGems()
	{
		mr_roughGems.enabled = false;
		mr_cutGems.enabled = false;
	}

	/// <summary>
	/// Rough and cut views use the same gemspedia texture.
	/// </summary>
	public void updateTexture()
	{
		mr_roughGems.material.mainTexture = Player.gemsInHand.gemspediaData.texture;
		mr_cutGems.material.mainTexture = Player.gemsInHand.gemspediaData.texture;
	}
}
