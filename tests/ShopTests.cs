/*
 * Plays the shop through its menus and checks money, caps and timers in the saved status: item
 * purchases at their price, upgrades up to their ceiling, gem cutting on a countdown and auctions
 * for money. Cutting fills cuttingData and runs cuttingTimerData. The saved dateTime lets a test
 * place the quit in the past, so the next start takes the time away off the timer. A diamond in
 * the save lets a test finish a running job at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shop, buy, upgrade, cutting, auction, with the money, cap and timer rules.
public class ShopTests
{
    /// <summary>
    /// Enters the shop zone and presses A, which the tests expect to open ShopMenu and pause the
    /// game.
    /// </summary>
    static void openShop() { Play.run("enter Shop", "key A"); }
    static string text(string name) { return Play.find<Text>(name).text; }

    [Fact]
    public void ShopOpensWithAAndEscapeStepsBackThenCloses()
    {
        Play.start(s => { });
        openShop();
        Assert.True(Play.find<Canvas>("ShopMenu").enabled);
        Assert.True(MainManager.isPause && MainManager.isOpenOtherMenu);
        // A sub-menu replaces the shop menu. Escape backs out one level at a time, and the last
        // press closes the shop and unpauses without showing the pause menu.
        Play.run("click UpgradeButton");
        Assert.True(Play.find<Canvas>("UpgradeMenu").enabled);
        Assert.False(Play.find<Canvas>("ShopMenu").enabled);
        Play.run("key Escape");
        Assert.False(Play.find<Canvas>("UpgradeMenu").enabled);
        Assert.True(Play.find<Canvas>("ShopMenu").enabled);
        Play.run("key Escape");
        Assert.False(Play.find<Canvas>("ShopMenu").enabled);
        Assert.False(MainManager.isPause || MainManager.isOpenOtherMenu);
        Assert.False(Play.find<Canvas>("PauseMenu").enabled);
    }

    [Fact]
    public void BuyingTakesThePriceWhenMoneyIsEqualAndRefusesLess()
    {
        // Money equal to the price of 100 is enough. The purchase leaves 0 money, adds 50 stamina
        // to reach 80, counts 100 in totalSpend and unlocks goal 24.
        Play.start(s => { s.money = 100; s.stamina = 30; s.targetExp = 50; });
        openShop();
        Play.run("click BuyButton", "click ItemStamina");
        Assert.Equal("Price:100", text("ItemPrice"));
        Play.run("click BuyItemButton");
        Assert.Equal(0, Play.status.money);
        Assert.Equal(80, Play.status.stamina);
        Assert.Equal(100, Play.status.totalSpend);
        Assert.True(Play.status.goalsUnlock[24]);
        // The reload shows the purchase was saved at once.
        SaveManager.loadPlayerData();
        Assert.Equal(0, Play.status.money);

        // With 0 money, the second buy only plays the not-enough-money sound; stamina and totalBuy
        // stay as they were.
        Play.run("click BuyItemButton");
        Assert.True(SoundManager.instance.as_notEnoughMoney.isPlaying);
        Assert.Equal(80, Play.status.stamina);
        Assert.Equal(1, Play.status.totalBuy);

        Play.status.money = 1000;
        // The level-up item raises the level to 2 and resets currentExp to 0.
        Play.run("click ItemLevelUp", "click BuyItemButton");
        Assert.Equal(2, Play.status.level);
        Assert.Equal(0, Play.status.currentExp);
    }

    [Fact]
    public void UpgradesTakeTheirPricesUpToTheCapAndComeBackAfterARestart()
    {
        // 1300 is the sum of the three prices expected here: 400 for the cutter, 300 for the
        // polisher and 600 for the mining tool.
        Play.start(s => { s.money = 400 + 300 + 600; s.levelCutterUpgrade = 0; });
        openShop();
        // The first cutter level costs 400, which leaves 900, sets reduceCuttingTime to 5 and
        // unlocks goal 0.
        Play.run("click UpgradeButton", "click UpgradeCutter", "click DoUpgradeButton");
        Assert.Equal(900, Play.status.money);
        Assert.Equal(5, Play.status.reduceCuttingTime);
        Assert.True(Play.status.goalsUnlock[0]);
        // The next cutter level is refused even with 900, so it costs more than that, and the
        // level stays 1.
        Play.run("click DoUpgradeButton");
        Assert.Equal(1, Play.status.levelCutterUpgrade);
        Assert.True(SoundManager.instance.as_notEnoughMoney.isPlaying);
        // The polisher and the mining tool together spend the remaining 900. The tool's new level
        // raises chanceGemsWithMorePrice to 40 and swaps the tool in hand to its level-2 texture.
        Play.run("click UpgradePolisher", "click DoUpgradeButton", "click UpgradeMiningTool", "click DoUpgradeButton");
        Assert.Equal(0.03f, Play.status.valuePolishPoint);
        Assert.Equal(40, Play.status.chanceGemsWithMorePrice);
        Texture level2 = Play.find<MiningToolTextureManager>("ToolTextures").textureUpgrade2;
        Assert.Same(level2, Play.find<MeshRenderer>("ToolInHand").material.mainTexture);
        Assert.Equal("0", text("UpgradeMoneyText"));

        // After the restart, the star levels, the texture of the tool on the back and the chance
        // all come from the save.
        Play.restart();
        Assert.Equal(1, Play.find<UpgradeStarLevel>("UpgradeCutter").getCurrentLevel());
        Assert.Equal(1, Play.find<UpgradeStarLevel>("UpgradeMiningTool").getCurrentLevel());
        Assert.Same(Play.find<MiningToolTextureManager>("ToolTextures").textureUpgrade2, Play.find<MeshRenderer>("ToolInBack").material.mainTexture);
        Assert.Equal(40, Play.status.chanceGemsWithMorePrice);

        // The third house level is goal 1, the twelfth upgrade goal 2; past level 3 nothing is charged.
        Play.start(s => { s.money = 3000; s.levelHouseUpgrade = 2; s.totalUpgrade = 11; });
        openShop();
        // levelHouseUpgrade going from 2 to 3 unlocks goal 1, and totalUpgrade going from 11 to 12
        // unlocks goal 2.
        Play.run("click UpgradeButton", "click UpgradeHouse", "click DoUpgradeButton");
        Assert.True(Play.status.goalsUnlock[1] && Play.status.goalsUnlock[2]);
        Play.status.money = 5000;
        // At house level 3, another click charges nothing and changes no level.
        Play.run("click DoUpgradeButton");
        Assert.Equal(5000, Play.status.money);
        Assert.Equal(3, Play.status.levelHouseUpgrade);
    }

    [Fact]
    public void CuttingTakesItsTimeLessTheCuttersShareAndGivesTheGemBackCut()
    {
        // Gem 87 is the last Legend from DigTests; with reduceCuttingTime 15 the note expects 34
        // minutes. totalCutting 9 beforehand makes this cut unlock goal 13.
        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 87; s.indexGemspedia = 87; s.reduceCuttingTime = 15; s.diamond = 1; s.totalCutting = 9; });
        openShop();
        Play.run("click CuttingButton");
        Assert.Equal("This cutting take 34 minute", text("CuttingNote"));
        // Ready moves the gem from the hand into the cutting slot and starts the timer, which
        // reads one second less 1.1 seconds later.
        Play.run("click CuttingReadyButton");
        Assert.False(Player.isHaveSomething);
        Assert.True(Play.status.cuttingData.isFilled);
        Assert.True(Play.status.goalsUnlock[13]);
        Play.run("wait 1.1");
        Assert.Equal("00:33:59", text("CuttingButtonTimer"));
        // Ready does nothing while the slot is filled, even with another gem in hand.
        Play.run("key Escape");
        // The new gem stays in hand, and the slot keeps gem 87.
        Play.dig();
        Play.run("click CuttingReadyButton");
        Assert.True(Player.isHaveSomething);
        Assert.Equal(87, Play.status.cuttingData.indexGemData);
        openShop();

        // Pressing the cutting button while its timer runs, with one diamond saved, spends the
        // diamond and finishes the cut.
        Play.run("click CuttingButton");
        Assert.Equal(0, Play.status.diamond);
        Assert.Equal("Done", text("CuttingButtonNotif"));
        Play.run("click CuttingButton");
        Assert.Equal("Your Gem is Ready. Take ?", text("CuttingNote"));
        // Taking the gem puts it back in hand cut, marks column 1 of discovered for entry 87 and
        // empties the slot. The catalogue entry's state stays null, as it does for held gems.
        Play.run("click CuttingReadyButton");
        Assert.Equal("cutted", Player.gemsInHand.gemData.state);
        Assert.True(Play.find<MeshRenderer>("GemCut").enabled);
        Assert.True(Play.status.discovered[87, 1]);
        Assert.False(Play.status.cuttingData.isFilled);
        Assert.Null(Inventori.gemsData.getGemData(87).state);
    }

    [Fact]
    public void TimerCountsDownGoesOnAfterARestartLessTheTimeAwayAndStopsAtZero()
    {
        // A running three-minute cut in a filled slot; each start below adds its own time fields.
        Action<StatusGame> cutting = s => { s.cuttingData.isFilled = true; s.cuttingTimerData.isTimerRunning = true; s.cuttingTimerData.minute = 3; };
        // A quit 60 seconds ago leaves 2:00 on the timer. It shows 00:01:59 a second later, and
        // 125 more seconds run it out.
        Play.start(s => { cutting(s); s.dateTime = DateTime.Now.AddSeconds(-60); });
        Play.run("wait 1.1");
        Assert.Equal("00:01:59", text("CuttingButtonTimer"));
        Play.run("wait 125");
        Assert.Equal("Done", text("CuttingButtonNotif"));
        // At zero the timer stops, the notice reads Done and its animator moves to index 1.
        Assert.False(Play.status.cuttingTimerData.isTimerRunning);
        Assert.Equal(1, Play.find<Animator>("CuttingButtonNotifAnim").GetInteger("index"));

        // The time away borrows from the hours: 01:20:10 and 01:00:00 less 20 min 30 s.
        Play.start(s => { cutting(s); s.cuttingTimerData.hour = 1; s.cuttingTimerData.minute = 20; s.cuttingTimerData.second = 10; s.dateTime = DateTime.Now.AddSeconds(-1230); });
        // 01:20:10 less 20:30 is 00:59:40, so one second later it reads 00:59:39. The next start,
        // from 01:00:00, must borrow an hour to reach 00:39:30 and then 00:39:29.
        Play.run("wait 1");
        Assert.Equal("00:59:39", text("CuttingButtonTimer"));
        Play.start(s => { cutting(s); s.cuttingTimerData.hour = 1; s.cuttingTimerData.minute = 0; s.dateTime = DateTime.Now.AddSeconds(-1230); });
        Play.run("wait 1");
        Assert.Equal("00:39:29", text("CuttingButtonTimer"));

        // A cut that finished before the quit, or while away, is ready after the start.
        foreach (Action<StatusGame> away in new Action<StatusGame>[] { s => s.cuttingTimerData.isTimerRunning = false, s => s.dateTime = DateTime.Now.AddMinutes(-4) })
        {
            // In both cases, a timer stopped before the quit and four minutes away from a
            // three-minute cut, the game starts with the cut done and ready to take.
            Play.start(s => { cutting(s); away(s); });
            Assert.Equal("Done", text("CuttingButtonNotif"));
            openShop();
            Play.run("click CuttingButton");
            Assert.Equal("Your Gem is Ready. Take ?", text("CuttingNote"));
        }
    }

    [Fact]
    public void AuctionTakesMinutesByRarityAndCutAndPaysMoreThanTheBin()
    {
        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 87; s.indexGemspedia = 87; s.gemsState = "cutted"; });
        openShop();
        Play.run("click AuctionButton");
        // A cut Legend is expected to take 60 minutes at auction.
        Assert.Equal("Auction will take 60 minute", text("AuctionNote"));

        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 41; s.indexGemspedia = 41; s.diamond = 1; });
        openShop();
        Play.run("click AuctionButton");
        // Rough gem 41 takes 5 minutes. Ready takes it from the hand, starts the timer at 00:05:00
        // and unlocks goal 8.
        Assert.Equal("Auction will take 5 minute", text("AuctionNote"));
        Play.run("click AuctionReadyButton");
        Assert.False(Player.isHaveSomething);
        Assert.True(Play.status.goalsUnlock[8]);
        Assert.Equal("00:05:00", text("AuctionButtonTimer"));
        // With one diamond saved, these two presses end the auction and show its pay. Taking it
        // adds 135 money, and the reload shows that amount was saved.
        Play.run("click AuctionButton", "click AuctionButton");
        Assert.Equal("Auction is done. Take Rp 135?", text("AuctionNote"));
        Play.run("click AuctionReadyButton");
        Assert.Equal(135, Play.status.money);
        SaveManager.loadPlayerData();
        Assert.Equal(135, Play.status.money);
    }
}
