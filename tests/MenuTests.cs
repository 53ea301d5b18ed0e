/*
 * Drives the in-game menus through Play and checks both their screens and the saved status. It
 * covers the mailbox video that grants a diamond, the pause menu pages with Escape stepping back,
 * options that set and keep volumes and track, goal notices with their achievement report, and a
 * restart that restores what the miner held. Where a test calls SaveManager.loadPlayerData right
 * after an action, it checks that the change was saved at once rather than at the minute autosave.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Mailbox, pause menu, goals, restart.
public class MenuTests
{
    /// <summary>
    /// True when the named Canvas is enabled, which is how these tests tell that a menu is open.
    /// </summary>
    static bool open(string canvas) { return Play.find<Canvas>(canvas).enabled; }
    static string text(string name) { return Play.find<Text>(name).text; }

    [Fact]
    public void MailboxVideoGivesADiamondAndSaves()
    {
        Play.start(s => { });
        // The short wait lets the zone icon appear before it is checked.
        Play.run("enter KotakPos", "wait 0.1");
        Assert.True(Play.find<SpriteRenderer>("KotakPosIcon").enabled);
        Play.run("key A");
        Assert.True(open("VideoMenu"));
        Play.run("click WatchVideoButton");
        // On one click the diamond is counted and shown, the menu closes and the game unpauses;
        // the reload below shows it was also saved.
        Assert.Equal(1, Play.status.diamond);
        Assert.Equal("1", text("DiamondText"));
        Assert.False(open("VideoMenu"));
        Assert.False(MainManager.isPause);
        SaveManager.loadPlayerData();
        Assert.Equal(1, Play.status.diamond);
    }

    [Fact]
    public void PauseMenuOpensItsPagesAndEscapeReturnsToItsRoot()
    {
        // 59:58 of play plus the 2.1-second wait before the status page rolls over to 01:00:00.
        // The totals are shown against 176 gems, 42 goals and 12 upgrades.
        Play.start(s => { s.money = 12; s.totalGemsDiscovered = 3; s.totalGoals = 5; s.totalUpgrade = 4; s.totalPlayingTime.minute = 59; s.totalPlayingTime.second = 58; });
        Play.run("key Escape");
        Assert.True(open("PauseMenu") && MainManager.isPause);
        Assert.False(Play.find<CNAbstractController>("Joystick").enabled);
        Play.run("wait 2.1", "click StatusButton");
        Assert.False(open("PauseMenu"));
        Assert.Equal("12", text("StatusMoney"));
        Assert.Equal("3/176", text("StatusGems"));
        Assert.Equal("5/42", text("StatusGoals"));
        Assert.Equal("4/12", text("StatusUpgrade"));
        Assert.Equal("01:00:00", text("StatusPlaying"));
        // From a page, Escape returns to the pause menu and the game stays paused. A second Escape
        // from the pause menu unpauses and gives back the joystick.
        Play.run("key Escape");
        Assert.False(open("StatusMenu"));
        Assert.True(open("PauseMenu") && MainManager.isPause);

        Play.run("click ExitButton");
        Assert.True(open("ExitMenu"));
        Play.run("click PauseBackButton");
        Assert.False(open("ExitMenu"));
        Play.run("click GemspediaButton");
        Assert.True(open("GemspediaMenu"));
        Play.run("key Escape", "key Escape");
        Assert.False(open("GemspediaMenu") || open("PauseMenu") || MainManager.isPause);
        Assert.True(Play.find<CNAbstractController>("Joystick").enabled);

        // Not over another menu.
        Play.run("enter Shop", "key A", "key Escape");
        // Escape over the open shop closes the shop and does not open the pause menu.
        Assert.False(open("PauseMenu"));
        Assert.False(open("ShopMenu"));
    }

    [Fact]
    public void OptionsSetTheVolumesAndTheTrackAndKeepThem()
    {
        Play.start(s => { });
        Play.run("key Escape", "click OptionButton");
        Assert.True(open("OptionMenu"));
        // With both sliders at 0.5, the expected volumes are 0.25 for walking and 0.15 for bgm1,
        // and 0.4 for the button click after the restart. Choosing Bgm2 stops bgm1 and sets Bgm1's
        // image to its pointer-off sprite.
        Play.run("slide SfxSlider 0.5", "slide BgmSlider 0.5", "click Bgm2");
        SoundManager sound = SoundManager.instance;
        Assert.Equal(0.25f, sound.as_walking.volume, 3);
        Assert.Equal(0.15f, sound.as_bgm1.volume, 3);
        Assert.True(sound.as_bgm2.isPlaying && !sound.as_bgm1.isPlaying);
        Assert.True(sound.as_buttonClick.isPlaying);
        Assert.Same(Play.find<ButtonBgm>("Bgm1").spr_pointerOff, Play.find<Image>("Bgm1").sprite);

        // Saving before the restart makes the slider value, the track and both button sprites come
        // back from the save.
        SaveManager.savePlayerData();
        Play.restart();
        Assert.True(SoundManager.instance.as_bgm2.isPlaying && !SoundManager.instance.as_bgm1.isPlaying);
        Assert.Equal(0.4f, SoundManager.instance.as_buttonClick.volume, 3);
        Assert.Equal(0.5f, Play.find<Slider>("BgmSlider").value);
        Assert.Same(Play.find<ButtonBgm>("Bgm1").spr_pointerOff, Play.find<Image>("Bgm1").sprite);
        Assert.Same(Play.find<ButtonBgm>("Bgm2").spr_pointerOn, Play.find<Image>("Bgm2").sprite);
    }

    [Fact]
    public void AGoalCountsOnceAndIsReportedAsItsAchievement()
    {
        Play.start(s => { });
        // Clearing the recorded reports and logging out means only this goal's report is counted,
        // and the goals button below has to log in.
        Social.progress.Clear();
        GoogleLogin.isLogin = false;
        // Reaching goal 5 plays the notice sound, shows the banner at animator index 1 and unlocks
        // the goal.
        MainManager.goalsNotif.moveDown(5);
        Assert.True(SoundManager.instance.as_notif.isPlaying);
        Assert.Equal(1, Play.find<Animator>("GoalsNotif").GetInteger("index"));
        Assert.Equal("Goal reached!", text("GoalsNotif"));
        SoundManager.instance.as_notif.Stop();
        // A second call for the same goal stays silent and does not count again, so totalGoals
        // stays 1 and only one achievement key is reported.
        MainManager.goalsNotif.moveDown(5);
        Assert.False(SoundManager.instance.as_notif.isPlaying);
        Assert.Equal(1, Play.status.totalGoals);
        Assert.True(Play.status.goalsUnlock[5]);
        Assert.Equal(new[] { GoogleClass.achievement_lucky_person }, Social.progress.Keys);
        // After 2.1 seconds the banner animator moves from index 1 to 2.
        Play.run("wait 2.1");
        Assert.Equal(2, Play.find<Animator>("GoalsNotif").GetInteger("index"));

        // Opening goals from the pause menu while logged out sets GoogleLogin.isLogin.
        Play.run("key Escape", "click GoalsButton");
        Assert.True(GoogleLogin.isLogin);
    }

    [Fact]
    public void RestartBringsBackTheHeldGemOrJunkAndTheProgress()
    {
        // Cut gem 70 at star level 2 is saved in hand. The held copy reads "cutted" while the
        // catalogue entry for 70 keeps a null state, so the cut belongs to the held gem only.
        Play.start(s => { s.whatThing = "akik"; s.indexGemData = 70; s.indexGemspedia = 70; s.gemsState = "cutted"; s.starLevel = 2; s.level = 7; s.money = 50; });
        Assert.True(Player.isHoldingGems);
        Assert.Equal("cutted", Player.gemsInHand.gemData.state);
        Assert.Equal("Unique", Player.gemsInHand.gemData.status);
        Assert.Null(Inventori.gemsData.getGemData(70).state);
        Assert.Equal(2, Player.gemsInHand.starLevel);
        Assert.True(Play.find<MeshRenderer>("GemCut").enabled);
        Assert.False(Play.find<MeshRenderer>("GemRough").enabled);
        Assert.Same(Inventori.gemspediaManager.getGemspedia(70).texture, Play.find<MeshRenderer>("GemCut").material.mainTexture);
        Assert.Equal("7", text("LevelText"));
        Assert.Equal("50", text("MoneyText"));
        // The hero animator reads 1 while a gem is held.
        Assert.Equal(1, Play.find<Animator>("Hero").GetInteger("index"));

        // A dug gem is in the save once it is saved.
        Play.run("enter TempatSampah", "key A", "leave TempatSampah");
        // The saved gem is thrown away first so the dig finds a fresh rough one. The 60-second
        // wait lets the minute autosave store it before the restart.
        Play.dig();
        int index = Player.gemsInHand.indexGemData;
        Play.run("wait 60");
        Play.restart();
        Assert.True(Player.isHoldingGems);
        Assert.Equal(index, Player.gemsInHand.indexGemData);
        Assert.NotEqual("cutted", Player.gemsInHand.gemData.state);
        Assert.True(Play.find<MeshRenderer>("GemRough").enabled);

        // indexSampah 2 brings back the third of the four junk meshes that DigTests lists, RockA.
        Play.start(s => { s.whatThing = "sampah"; s.indexSampah = 2; });
        Assert.True(Player.isHaveSomething && !Player.isHoldingGems);
        Assert.True(Play.find<MeshRenderer>("RockA").enabled);
    }
}
