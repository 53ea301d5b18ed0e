/*
 * Checks what a start takes from the save: the loaded status and chosen track, a save and load
 * round trip, stamina and diamond hours credited for time away, the six-second splash with the
 * minute autosave, and the title screen's buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

// Start and save, the title.
public class StartTests
{
    [Fact]
    public void SavedStatusLoadsBackThroughTheBinderAndPlaysTheChosenTrack()
    {
        // indexBgm 2 and slider 0.5 in the saved options start bgm2 alone, at volume 0.15.
        Play.start(s => { s.money = 123; s.discovered[4, 1] = true; s.optionData.indexBgm = 2; s.optionData.bgmSliderValue = 0.5f; });
        Assert.Equal(123, Play.status.money);
        Assert.True(Play.status.discovered[4, 1]);
        SoundManager sound = SoundManager.instance;
        Assert.True(sound.as_bgm2.isPlaying);
        Assert.False(sound.as_bgm1.isPlaying);
        Assert.Equal(0.15f, sound.as_bgm2.volume, 3);

        Play.status.money = 456;
        SaveManager.savePlayerData();
        // Clearing status first leaves the reload as the only source of the 456.
        SaveManager.status = null;
        SaveManager.loadPlayerData();
        Assert.Equal(456, Play.status.money);

        // A type of another assembly than the game's or mscorlib is refused.
        Play.write(new LinkedList<int>());
        Assert.Throws<SerializationException>(() => SaveManager.loadPlayerData());
    }

    [Fact]
    public void TimeAwayRefillsStaminaAndCountsHoursToADiamond()
    {
        // 91 seconds away add 45 stamina to the saved 10, and count as 1 minute and 31 seconds of
        // time.
        Play.start(s => { s.stamina = 10; s.dateTime = DateTime.Now.AddSeconds(-91); });
        Assert.Equal(55, Play.status.stamina);
        Assert.Equal(1, Play.status.totalMenit);
        Assert.Equal(31, Play.status.totalSecond);

        // 3.5 hours away fill stamina to the cap and add 3 whole hours to diamondHour, taking it
        // from 20 to 23, short of a diamond.
        Play.start(s => { s.stamina = 10; s.diamondHour = 20; s.dateTime = DateTime.Now.AddHours(-3.5); });
        Assert.Equal(100, Play.status.stamina);
        Assert.Equal(23, Play.status.diamondHour);
        Assert.Equal(0, Play.status.diamond);

        // Four hours take diamondHour from 20 to 24, which pays one diamond and resets the count
        // to 0.
        Play.start(s => { s.diamondHour = 20; s.dateTime = DateTime.Now.AddHours(-4); });
        Assert.Equal(0, Play.status.diamondHour);
        Assert.Equal(1, Play.status.diamond);
    }

    [Fact]
    public void SplashHoldsSixSecondsAndTheGameSavesEveryMinute()
    {
        Play.start(s => { });
        // At 5.9 seconds the title is not up yet; by 6.1 seconds the play button can be clicked.
        Play.run("restart", "wait 5.9");
        Assert.Null(GameObject.Find("TitleManager"));
        Play.run("wait 0.2", "click PlayButton", "wait 0.1");
        Play.status.money = 77;
        // 50 seconds after play the save still holds money 0, so the reload overwrites the 77.
        // After 10 more seconds, the minute autosave has written 77.
        Play.run("wait 50");
        SaveManager.loadPlayerData();
        Assert.Equal(0, Play.status.money);
        Play.status.money = 77;
        Play.run("wait 10");
        SaveManager.loadPlayerData();
        Assert.Equal(77, Play.status.money);
    }

    [Fact]
    public void TitleShowsCreditsOpensLinksAndPlayLeadsIntoTheGame()
    {
        Play.start();
        Play.run("restart", "wait 6", "click CreditButton");
        Assert.False(Play.find<Canvas>("TitleCanvas").enabled);
        Assert.True(Play.find<Canvas>("CreditCanvas").enabled);
        Play.run("click CreditBackButton");
        Assert.True(Play.find<Canvas>("TitleCanvas").enabled);

        // Console output is captured while the three link buttons are clicked, and each click is
        // expected to print one "open http" line.
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        Play.run("click FacebookButton", "click TwitterButton", "click BlogButton");
        Console.SetOut(console);
        Assert.Equal(3, printed.ToString().Split(new[] { "open http" }, StringSplitOptions.None).Length - 1);

        // Play leads into the game: the miner and SaveManager exist, and the title manager is
        // gone.
        Play.run("click PlayButton", "wait 0.1");
        Assert.NotNull(GameObject.Find("Miner"));
        Assert.Null(GameObject.Find("TitleManager"));
        Assert.NotNull(GameObject.Find("SaveManager"));
    }
}
