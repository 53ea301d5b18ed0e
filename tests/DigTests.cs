/*
 * Plays the miner's core loop through Play and checks the saved status after each step. It covers
 * digging at the hill, the rarity a seed yields, junk and empty digs, level-up arithmetic, the
 * intro guide's limits, the trash, the bin and stamina refill. Each test begins from the save that
 * Play.start builds from its setup. Player's chance fields are set after entering the hill, so a
 * dig's outcome is fixed before A is pressed.
 */
using UnityEngine;
using Xunit;

// Dig, guide, trash, bin, house, with the stamina and exp rules they rest on.
public class DigTests
{
    /// <summary>
    /// Reads the hero animator's "index" integer. The tests below expect 2 mid-dig, 5 when the
    /// miner is too tired to dig, and 0 back at idle.
    /// </summary>
    static int anim() { return Play.find<Animator>("Hero").GetInteger("index"); }

    [Fact]
    public void DigCostsStaminaGivesExpAndPutsAFoundGemInHand()
    {
        // With targetExp 50, the 8 exp from this dig stays below a level-up. totalMining 9 makes
        // this dig the tenth, and goal 4 is expected to unlock with it.
        Play.start(s => { s.targetExp = 50; s.totalMining = 9; });
        Play.run("seed 1", "enter GunungAkik");
        // Both chances at 100 make the dig find something, and make that something a gem; Play.dig
        // sets them the same way after entering the hill.
        Player.chanceDapat = 100;
        Player.chanceDapatBatu = 100;
        Play.run("key A", "wait 0.5");
        // Half a second in, the dig animation plays but no stamina has been taken yet; the cost is
        // taken by the one-second mark.
        Assert.Equal(2, anim());
        Assert.Equal(100, Play.status.stamina);
        Play.run("wait 0.5");
        // 100 less 85 gives a dig cost of 15, the same cost that takes stamina 15 to 0 in the junk
        // test below.
        Assert.Equal(85, Play.status.stamina);
        // Each dig gives 8 exp, the figure the level-up test builds on.
        Assert.Equal(8, Play.status.currentExp);
        Assert.True(Player.isHoldingGems);
        Assert.Equal("akik", Play.status.whatThing);
        Assert.Equal("I got gem", Play.find<TextMesh>("WhatIgot").text);
        Assert.True(Play.find<MeshRenderer>("GemRough").enabled);
        // Column 0 of discovered marks a rough sighting of the gem's Gemspedia entry; ShopTests
        // expects column 1 once a gem comes back cut.
        Assert.True(Play.status.discovered[Player.gemsInHand.indexGemspedia, 0]);
        Assert.Equal(1, Play.status.totalGemsDiscovered);
        Assert.Equal(10, Play.status.totalMining);
        Assert.True(Play.status.goalsUnlock[4]);

        // Holding something, the miner does not dig again.
        Play.run("key A", "wait 1");
        Assert.Equal(8, Play.status.currentExp);
    }

    [Fact]
    public void DigFindsEachRarityUpToTheCataloguesLastGem()
    {
        // After each seed the rarity roll falls in the next rarity's share; after 2049 it also picks the last Legend.
        Play.start(s => { s.targetExp = 1000; });
        string[] rarities = { "Common", "Rare", "Super Rare", "Unique", "Legend" };
        int[] seeds = { 1, 4, 3, 6, 2049 };
        for (int i = 0; i < seeds.Length; i++)
        {
            Play.run("seed " + seeds[i]);
            // Play.dig keeps both chances at their default 100, so every seed yields a gem whose
            // rarity is checked. The trash step between digs empties the hand so the next dig can
            // run.
            Play.dig();
            Assert.Equal(rarities[i], Player.gemsInHand.gemData.status);
            if (i < seeds.Length - 1)
                Play.at("TempatSampah", "key A");
        }
        // Seed 2049 lands on entry 87, the catalogue's last gem, and marks it as seen rough.
        Assert.Equal(87, Player.gemsInHand.indexGemData);
        Assert.True(Play.status.discovered[87, 0]);
    }

    [Fact]
    public void DigFindsJunkOrNothingAndTooLittleStaminaTires()
    {
        Play.start(s => { s.targetExp = 50; });
        // Find chance 100 with gem chance 0 makes the dig yield junk: the miner holds something,
        // but not a gem.
        Play.dig(100, 0);
        Assert.True(Player.isHaveSomething);
        Assert.False(Player.isHoldingGems);
        Assert.Equal("sampah", Play.status.whatThing);
        // Sampah.index picks which of the four junk meshes is shown; MenuTests saves indexSampah 2
        // and expects RockA.
        Assert.True(Play.find<MeshRenderer>(new[] { "Bone", "Can", "RockA", "RockB" }[Sampah.index]).enabled);
        Assert.Equal("I got junk", Play.find<TextMesh>("WhatIgot").text);

        // Stamina 15 is exactly one dig's cost, so this dig still runs and leaves 0.
        Play.start(s => { s.targetExp = 50; s.stamina = 15; });
        // With find chance 0 the dig still costs stamina and counts in totalMining, but the hand
        // stays empty.
        Play.dig(0);
        Assert.False(Player.isHaveSomething);
        Assert.Equal(0, Play.status.stamina);
        Assert.Equal(1, Play.status.totalMining);
        Play.run("enter GunungAkik", "key A");
        // At 0 stamina, A plays the tired animation 5 for about a second, then goes back to idle
        // without counting a mining.
        Assert.Equal(5, anim());
        Play.run("wait 1");
        Assert.Equal(0, anim());
        Assert.Equal(1, Play.status.totalMining);
    }

    [Fact]
    public void LevelUpCarriesTheExcessAndSetsTheNextTarget()
    {
        // Traced: 50 plus the dig's 8 is 58, and 58 less the target 52 carries 6 into level 4,
        // whose target becomes 57. The refill to maxStamina 102 also wipes out the dig's cost on
        // stamina 40.
        Play.start(s => { s.level = 3; s.currentExp = 50; s.targetExp = 52; s.stamina = 40; });
        Play.dig(0);
        Assert.Equal(4, Play.status.level);
        Assert.Equal(6, Play.status.currentExp);
        Assert.Equal(57, Play.status.targetExp);
        Assert.Equal(102, Play.status.maxStamina);
        Assert.Equal(102, Play.status.stamina);
        Assert.Equal("4", Play.find<UnityEngine.UI.Text>("LevelText").text);
        Assert.True(SoundManager.instance.as_levelUp.isPlaying);
        // The gem share is 50 and a half point a level, however often the game loads.
        Play.restart();
        // At level 4 the expected share is 52.
        Assert.Equal(50 + Play.status.level * 0.5f, Player.chanceDapatBatu);
    }

    [Fact]
    public void GuideAllowsOnlyHillTrashAndBinUntilTheIntroEnds()
    {
        // With no setup there is no save, so a new game starts with the intro unfinished and the
        // guide text showing.
        Play.start();
        Assert.Equal("Stand at the hill and press A to dig", Play.find<UnityEngine.UI.Text>("GuideText").text);
        Assert.False(GuideManager.isCanTouchHouse || GuideManager.isCanTouchShop || GuideManager.isCanTouchKotakPos);
        // During the intro, A at the shop pauses nothing, and Escape does not open the pause menu
        // either.
        Play.at("Shop", "key A");
        Assert.False(MainManager.isPause);
        Play.run("key Escape");
        Assert.False(MainManager.isPause);

        Play.dig(100, 0);
        // Junk thrown away during the intro does not add to totalSendRubbish.
        Play.at("TempatSampah", "key A");
        Assert.Equal(0, Play.status.totalSendRubbish);
        Assert.False(Play.status.isIntroFinished);
        // The dig after the trash step ends the intro. The guide text turns off, and the house,
        // shop, mailbox and menu all open up.
        Play.dig(0);
        Assert.True(Play.status.isIntroFinished);
        Assert.False(Play.find<UnityEngine.UI.Text>("GuideText").enabled);
        Assert.True(GuideManager.isCanTouchHouse && GuideManager.isCanTouchShop && GuideManager.isCanTouchKotakPos && GuideManager.isCanOpenMenu);

        // The finished intro is kept in the save, so after a restart the guide stays off.
        Play.restart();
        Assert.True(Play.status.isIntroFinished);
        Assert.True(GuideManager.isCanTouchShop);
        Assert.False(Play.find<UnityEngine.UI.Text>("GuideText").enabled);
    }

    [Fact]
    public void TrashThrowsAwayWhatIsHeldAndTheHundredthThrowIsGoal41()
    {
        // 99 earlier throws plus this one make the hundredth, which unlocks goal 41 as the only
        // goal, so totalGoals becomes 1.
        Play.start(s => { s.totalSendRubbish = 99; s.targetExp = 50; s.totalMining = 5; });
        Play.dig();
        Play.at("TempatSampah", "key A");
        Assert.False(Player.isHaveSomething);
        Assert.False(Play.find<MeshRenderer>("GemRough").enabled);
        // After the throw, both the gem mesh and the held status are cleared.
        Assert.Equal("", Play.status.whatThing);
        Assert.Equal(100, Play.status.totalSendRubbish);
        Assert.True(Play.status.goalsUnlock[41]);
        Assert.Equal(1, Play.status.totalGoals);
    }

    [Fact]
    public void BinSellsGemsAtTheirPriceWithTheBonusOnTheToolsChance()
    {
        // The roll after seed 97 is 40: it wins at chance 60 (tool level 3), not at 40 (level 2).
        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 53; s.indexGemspedia = 53; s.toolLevel = 2; s.totalSendBin = 9; });
        // Rough gem 53 at tool level 2 misses the bonus, so the plain price 100 is paid and added
        // to totalSell. With totalSendBin at 9 beforehand, this sale is expected to unlock goal
        // 21.
        Play.at("TempatJualLangsung", "seed 97", "key A");
        Assert.Equal(100, Play.status.money);
        Assert.Equal(100, Play.status.totalSell);
        Assert.Equal("+100", Play.find<TextMesh>("WhatIgot").text);
        Assert.False(Player.isHaveSomething);
        Assert.True(Play.status.goalsUnlock[21]);

        // The same gem, now cut, at tool level 3 wins the roll; the expected 300 covers both the
        // cut and the bonus.
        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 53; s.indexGemspedia = 53; s.gemsState = "cutted"; s.toolLevel = 3; });
        Play.at("TempatJualLangsung", "seed 97", "key A");
        Assert.Equal(300, Play.status.money);

        // Junk does not sell.
        Play.start(s => { s.whatThing = "sampah"; });
        // Junk at the bin pays nothing and stays in hand.
        Play.at("TempatJualLangsung", "key A");
        Assert.Equal(0, Play.status.money);
        Assert.True(Player.isHaveSomething);
    }

    [Fact]
    public void StaminaRefillsFasterInTheHouseWhereAOpensTheHouseMenu()
    {
        // Stamina 20 leaves room under the cap of 100 to measure both refill rates.
        Play.start(s => { s.stamina = 20; });
        Play.run("wait 10");
        // Outside the house, ten seconds add 4 or 5 stamina.
        Assert.InRange(Play.status.stamina, 24, 25);
        Play.run("enter Refill", "wait 10");
        // Inside Refill, the next ten seconds add about 9 to 11, the faster rate.
        Assert.InRange(Play.status.stamina, 33, 35);

        // Still inside Refill, A opens the house menu, pauses the game and disables the joystick.
        // Escape closes it without falling through to the pause menu.
        Play.run("key A");
        Assert.True(Play.find<Canvas>("HouseMenu").enabled);
        Assert.True(MainManager.isPause && MainManager.isOpenOtherMenu);
        Assert.False(Play.find<CNAbstractController>("Joystick").enabled);
        Play.run("key Escape");
        Assert.False(Play.find<Canvas>("HouseMenu").enabled);
        Assert.False(MainManager.isPause);
        Assert.False(Play.find<Canvas>("PauseMenu").enabled);

        // Stamina never passes its cap.
        Play.run("wait 100");
        // A hundred seconds at either rate from about 34 reaches the cap and holds there.
        Assert.Equal(100, Play.status.stamina);
    }
}
