// The scenes as Unity would load them: each object with its components, and the fields and button
// calls that the inspector would set. Sprites, textures and sounds are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and wiring in code; Engine runs these builders by the names register
/// gives them, and the order of creation decides what exists when later objects are found by name.
/// </summary>
public static class Scenes
{
    public static void register()
    {
        // These keys must match the names passed to Engine.loadScene; Game.start and restart both
        // load "Splash".
        Engine.scenes["Splash"] = splash;
        Engine.scenes["Title 1"] = title;
        // The loading screen leads straight into the game scene.
        Engine.scenes["LoadingScreen"] = game;
    }

    /// <summary>
    /// Each call makes a new object under the given name; Game.run and addAnim look objects up by
    /// these names, so renaming one breaks the commands or lookups that use it.
    /// </summary>
    static T add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // The canvas that the texts made next are drawn on.
    static Canvas within;

    /// <summary>
    /// Records the current value of within for the new text, so Game.show skips the text while that
    /// canvas is closed.
    /// </summary>
    static Text text(string name)
    {
        Text text = add<Text>(name);
        Game.drawnOn[text] = within;
        return text;
    }

    /// <summary>
    /// Canvases start closed unless asked otherwise, so each menu stays hidden until something
    /// enables it.
    /// </summary>
    static Canvas canvas(string name, bool enabled = false)
    {
        Canvas canvas = add<Canvas>(name);
        canvas.enabled = enabled;
        return canvas;
    }

    /// <summary>
    /// Registers onClick under the object's name, so "click name" calls it directly instead of
    /// sending OnPointerClick.
    /// </summary>
    static void button(string name, Action onClick)
    {
        add<Button>(name);
        Game.buttons[name] = onClick;
    }

    static T withAnimator<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Animator>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Puts T on the canvas object itself, where managers such as GoalsManager and GemspediaManager
    /// get it with GetComponent&lt;Canvas&gt; in Awake.
    /// </summary>
    static T withCanvas<T>(string name, bool enabled = false) where T : Component, new()
    {
        return canvas(name, enabled).gameObject.AddComponent<T>();
    }

    static void splash()
    {
        // Each builder clears Game.buttons first, so actions from the previous scene can no longer
        // be clicked.
        Game.buttons.Clear();
        // SaveManager and the sound manager with its sources are made before SplashScreen is
        // added.
        add<SaveManager>("SaveManager");
        GameObject sound = new GameObject("SoundManager");
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.as_bgm1 = audio("Bgm1Sound", sound);
        soundManager.as_bgm2 = audio("Bgm2Sound", sound);
        soundManager.as_buttonClick = audio("ButtonClickSound", sound);
        soundManager.as_mining = audio("MiningSound", sound);
        soundManager.as_walking = audio("WalkingSound", sound);
        soundManager.as_getGem = audio("GetGemSound", sound);
        soundManager.as_notif = audio("NotifSound", sound);
        soundManager.as_levelUp = audio("LevelUpSound", sound);
        soundManager.as_getStar = audio("GetStarSound", sound);
        soundManager.as_polish = audio("PolishSound", sound);
        soundManager.as_notEnoughMoney = audio("NotEnoughMoneySound", sound);
        soundManager.as_gemsdrop = audio("GemsDropSound", sound);
        add<SplashScreen>("SplashScreen");
    }

    // Each sound on an object of its own under the sound manager, which keeps it across scenes.
    static AudioSource audio(string name, GameObject parent)
    {
        AudioSource source = add<AudioSource>(name);
        source.transform.parent = parent.transform;
        return source;
    }

    static void title()
    {
        Game.buttons.Clear();
        TitleManager title = add<TitleManager>("TitleManager");
        // Only the title canvas starts open; the credit canvas starts closed.
        title.uiCanvas = canvas("TitleCanvas", true);
        title.creditCanvas = canvas("CreditCanvas");
        // Six buttons are registered, each bound to a TitleManager method.
        button("PlayButton", title.toGame);
        button("CreditButton", title.showCredit);
        button("CreditBackButton", title.showTitle);
        button("FacebookButton", title.toFacebook);
        button("TwitterButton", title.toTwitter);
        button("BlogButton", title.toMiverio);
    }

    static void game()
    {
        Game.buttons.Clear();
        // UICanvas starts open, and every text made until within changes is recorded on it: the
        // money, diamond, level and guide texts.
        within = canvas("UICanvas", true);
        // Gems, gemspedia and Inventori wake first: the cutting and auction slots read them.
        GameObject gemsObject = new GameObject("Gems");
        // Gems, Inventori and the player share one GemspediaManager, so discoveries and gemspedia
        // entries come from a single instance.
        Gems gems = gemsObject.AddComponent<Gems>();
        gems.mr_roughGems = add<MeshRenderer>("GemRough");
        gems.mr_cutGems = add<MeshRenderer>("GemCut");
        GemspediaManager gemspedia = withCanvas<GemspediaManager>("GemspediaMenu");
        gems.gemspediaManager = gemspedia;
        Inventori inventori = add<Inventori>("Inventori");
        inventori.gems = gems;
        inventori.gemspedia = gemspedia;

        // Money and Diamond sit on the same objects as their UI texts.
        Money money = text("MoneyText").gameObject.AddComponent<Money>();
        Diamond diamond = text("DiamondText").gameObject.AddComponent<Diamond>();
        GameObject mainCamera = add<Camera>("MainCamera").gameObject;
        BgCanvas bgCanvas = withCanvas<BgCanvas>("BgCanvas");
        bgCanvas.mesh_land = add<MeshRenderer>("Land");
        bgCanvas.particelCamera = add<Camera>("ParticleCamera");
        bgCanvas.uiCanvas = within;
        // The joystick must keep the name Joystick: Game.run finds it by that name for move and
        // lift, and ControllerManager enables and disables it.
        CNAbstractController joystick = add<CNAbstractController>("Joystick");
        ControllerManager controllerManager = add<ControllerManager>("ControllerManager");
        controllerManager.joystick = joystick;

        // The miner and what it carries.
        GameObject miner = new GameObject("Miner");
        miner.AddComponent<Rigidbody>();
        Player player = miner.AddComponent<Player>();
        BuildingIcon buildingIcon = miner.AddComponent<BuildingIcon>();
        Sampah sampah = miner.AddComponent<Sampah>();
        sampah.mr_tulang = add<MeshRenderer>("Bone");
        sampah.mr_can = add<MeshRenderer>("Can");
        sampah.mr_rock = add<MeshRenderer>("RockA");
        sampah.mr_rockB = add<MeshRenderer>("RockB");
        sampah.spr_tulang = new Sprite();
        sampah.spr_can = new Sprite();
        sampah.spr_rock = new Sprite();
        sampah.spr_rockB = new Sprite();
        player.mainCamera = mainCamera;
        player.MovementJoystick = joystick;
        // Named Hero because Game.show reads the index parameter of this Animator.
        player.hero = add<Animator>("Hero").gameObject;
        player.body = new GameObject("Body");
        player.gems = gemsObject;
        player.gemspediaManager = gemspedia;
        // The in-hand and on-back tools are separate MiningTool objects, given both to the player
        // and to the texture manager.
        player.miningToolInHand = add<MeshRenderer>("ToolInHand").gameObject.AddComponent<MiningTool>();
        player.miningToolInback = add<MeshRenderer>("ToolInBack").gameObject.AddComponent<MiningTool>();
        MiningToolTextureManager toolTextures = add<MiningToolTextureManager>("ToolTextures");
        toolTextures.textureUpgrade1 = new Texture();
        toolTextures.textureUpgrade2 = new Texture();
        toolTextures.textureUpgrade3 = new Texture();
        toolTextures.textureUpgrade4 = new Texture();
        toolTextures.miningToolInHand = player.miningToolInHand;
        toolTextures.miningToolInBack = player.miningToolInback;
        player.miningToolManager = toolTextures;
        player.particle = add<ParticleSystem>("DigParticle").gameObject;
        StaminaBar staminaBar = add<Image>("StaminaBar").gameObject.AddComponent<StaminaBar>();
        player.staminaBar = staminaBar.gameObject;
        ExpScript exp = add<Image>("ExpBar").gameObject.AddComponent<ExpScript>();
        exp.player = player;
        exp.txt_levelText = text("LevelText");
        exp.txt_levelTextBlack = text("LevelTextBlack");
        exp.staminaBarScript = staminaBar;
        player.scr_exp = exp;
        player.money = money.gameObject;
        WhatIgot whatIgot = withAnimator<TextMesh>("WhatIgot").gameObject.AddComponent<WhatIgot>();
        // WhatIgot's TextMesh needs a MeshRenderer because Game.show reads that renderer's
        // material alpha to decide whether the text is shown; the shadow text gets one for the
        // same reason.
        whatIgot.gameObject.AddComponent<MeshRenderer>();
        whatIgot.heroTransform = miner.transform;
        whatIgot.textmesh2 = add<TextMesh>("WhatIgotShadow");
        whatIgot.meshRenderer2 = whatIgot.textmesh2.gameObject.AddComponent<MeshRenderer>();
        player.whatIgot = whatIgot;

        // The zones the miner walks into, with their trigger colliders.
        string[] zones = { "Hill", "GunungAkik", "House", "Refill", "TrashCan", "TempatSampah",
            "Bin", "TempatJualLangsung", "ShopBuilding", "Shop", "Mailbox", "KotakPos" };
        // The array holds name and tag pairs, so i steps by two: the object Hill gets the tag
        // GunungAkik, House gets Refill, and so on; enter and leave look zones up by these tags.
        for (int i = 0; i < zones.Length; i += 2)
            add<Collider>(zones[i]).gameObject.tag = zones[i + 1];
        // addAnim finds the TrashCan and Bin zones by name, so these lines must follow the loop
        // that creates them.
        player.trashcanAnim = addAnim<BangunanAnim>("TrashCan");
        player.binAnim = addAnim<BangunanAnim>("Bin");
        buildingIcon.miningIcon = icon("MiningIcon");
        buildingIcon.houseIcon = icon("HouseIcon");
        buildingIcon.trashCanIcon = icon("TrashCanIcon");
        buildingIcon.binIcon = icon("BinIcon");
        buildingIcon.shopIcon = icon("ShopIcon");
        buildingIcon.kotakPosIcon = icon("KotakPosIcon");

        // The managers of the game scene.
        add<GuideManager>("GuideManager");
        IntroManager intro = add<IntroManager>("IntroManager");
        // The guide text is still recorded against UICanvas.
        intro.txt_guide = text("GuideText");
        GoalsNotif goalsNotif = withAnimator<GoalsNotif>("GoalsNotif");
        // This Text is added directly rather than through text(), so drawnOn has no entry for it.
        goalsNotif.txt_notif = goalsNotif.gameObject.AddComponent<Text>();

        // The pause menu and its pages. It is made before the other menus, so that the Escape that
        // closes one of them does not also open it.
        MenuPauseManager pause = add<MenuPauseManager>("PauseManager");
        pause.bgCanvas = bgCanvas;
        // The pause canvas carries its own Animator and MenuAnim, as the shop canvas does below.
        pause.menuPauseCanvas = canvas("PauseMenu");
        pause.menuPauseCanvas.gameObject.AddComponent<Animator>();
        pause.menuPauseCanvas.gameObject.AddComponent<MenuAnim>();
        StatusManager status = withCanvas<StatusManager>("StatusMenu");
        // From here on, new texts are recorded against the status canvas, so they show only while
        // it is open.
        within = status.GetComponent<Canvas>();
        status.txt_level = text("StatusLevel");
        status.txt_exp = text("StatusExp");
        status.txt_stamina = text("StatusStamina");
        status.txt_money = text("StatusMoney");
        status.txt_totalMining = text("StatusMining");
        status.txt_totalGemsDiscovered = text("StatusGems");
        status.txt_totalSpend = text("StatusSpend");
        status.txt_sell = text("StatusSell");
        status.txt_playing = text("StatusPlaying");
        status.txt_goals = text("StatusGoals");
        status.txt_upgrade = text("StatusUpgrade");
        pause.statusManager = status;
        pause.goalsManager = withCanvas<GoalsManager>("GoalsMenu");
        pause.gemspediaManager = gemspedia;
        // The two music pointers point at each other, one with index 1 and one with index 2.
        ButtonBgm bgm1 = bgmPointer("Bgm1", 1);
        ButtonBgm bgm2 = bgmPointer("Bgm2", 2);
        bgm1.anotherPointer = bgm2;
        bgm2.anotherPointer = bgm1;
        OptionManager option = withCanvas<OptionManager>("OptionMenu");
        option.bgmPointer1 = bgm1;
        option.bgmPointer2 = bgm2;
        // The sliders are named so that the slide command can find and set them.
        option.sfxSlider = add<Slider>("SfxSlider");
        option.bgmSlider = add<Slider>("BgmSlider");
        pause.optionManager = option;
        pause.exitCanvas = canvas("ExitMenu");
        pause.iapManager = add<IAPManager>("IAPManager");
        pause.iapManager.bannerCanvas = canvas("Banner");
        button("StatusButton", pause.showStatus);
        button("GemspediaButton", pause.showGemspedia);
        button("OptionButton", pause.showOption);
        button("GoalsButton", pause.showGoals);
        button("ExitButton", pause.showExit);
        button("ResumeButton", pause.hideMenu);
        button("PauseBackButton", pause.backToMenu);

        // The shop and its submenus.
        MenuShopManager shop = add<MenuShopManager>("ShopManager");
        shop.bgCanvas = bgCanvas;
        shop.menuShopCanvas = canvas("ShopMenu");
        shop.menuShopCanvas.gameObject.AddComponent<Animator>();
        shop.menuShopCanvas.gameObject.AddComponent<MenuAnim>();
        shop.moneyScript = money;
        shop.diamondScript = diamond;
        // Switching within here puts ShopNote and the timer buttons' texts on the shop canvas.
        within = shop.menuShopCanvas;
        shop.note = text("ShopNote");
        shop.cuttingBtn = timerButton("CuttingButton", 0);
        shop.auctionBtn = timerButton("AuctionButton", 1);
        // timerButton registers no click, so the cutting and auction buttons are bound here by
        // name.
        Game.buttons["CuttingButton"] = shop.showCutting;
        Game.buttons["AuctionButton"] = shop.showAuction;
        button("UpgradeButton", shop.showUpgrade);
        button("BuyButton", shop.showBeli);
        button("ShopBackButton", shop.backToMenu);

        UpgradeManager upgrade = withCanvas<UpgradeManager>("UpgradeMenu");
        shop.menuUpgradeCanvas = upgrade.gameObject;
        // The upgrade texts are recorded against the upgrade canvas.
        within = upgrade.GetComponent<Canvas>();
        upgrade.txt_money = text("UpgradeMoneyText");
        upgrade.miningToolTextureManager = toolTextures;
        // These objects are assigned to no field here and exist only under their names.
        add<Image>("UpgradeImage");
        add<RectTransform>("UpgradeCursor").gameObject.AddComponent<Image>();
        text("UpgradeName");
        text("UpgradeDesc");
        text("UpgradePrice");
        // Each upgrade takes one price per star level, three in all; the house costs 500, 1500 and
        // 3000.
        upgrade.upgradeHouse = upgradeStar("UpgradeHouse", "House", "A bigger house", 500, 1500, 3000);
        upgrade.upgradeCutter = upgradeStar("UpgradeCutter", "Cutter", "Cutting takes less time", 400, 1200, 2500);
        upgrade.upgradePolisher = upgradeStar("UpgradePolisher", "Polisher", "Polishing gives more", 300, 1000, 2000);
        upgrade.upgradeMiningTool = upgradeStar("UpgradeMiningTool", "Mining Tool", "Gems sell for more more often", 600, 1800, 3600);
        button("DoUpgradeButton", upgrade.doUpgrade);

        BeliManager beli = withCanvas<BeliManager>("BuyMenu");
        shop.menuBeliCanvas = beli.gameObject;
        within = beli.GetComponent<Canvas>();
        beli.txt_money = text("BuyMoneyText");
        beli.playerMoney = money;
        beli.playerStamina = staminaBar;
        beli.exp = exp;
        add<Image>("ItemImage");
        add<RectTransform>("Cursor");
        text("ItemName");
        text("ItemDesc");
        text("ItemPrice");
        // An item takes a price and a stamina effect: the drink costs 100 and gives 50, the level
        // up costs 1000 and gives none.
        item("ItemStamina", "Energy Drink", "Refills 50 stamina", 100, 50);
        item("ItemLevelUp", "Level Up", "Goes up one level at once", 1000, 0);
        button("BuyItemButton", beli.buy);

        CuttingManager cutting = withCanvas<CuttingManager>("CuttingMenu");
        shop.cuttingManager = cutting;
        within = cutting.GetComponent<Canvas>();
        cutting.player = player;
        cutting.gemspediaManager = gemspedia;
        // The ready button gets a ButtonChange and is bound by hand, since it is not made through
        // button().
        cutting.readyBtn = add<Button>("CuttingReadyButton").gameObject.AddComponent<ButtonChange>();
        Game.buttons["CuttingReadyButton"] = cutting.onClickReady;
        cutting.img_inHandGems = add<Image>("CuttingGemImage");
        cutting.img_inHandGems.sprite = new Sprite();
        cutting.img_outputGems = add<Image>("CuttingOutputImage");
        cutting.txt_note = text("CuttingNote");

        AuctionManager auction = withCanvas<AuctionManager>("AuctionMenu");
        shop.auctionManager = auction;
        within = auction.GetComponent<Canvas>();
        auction.player = player;
        auction.money = money;
        auction.img_inHandGems = add<Image>("AuctionGemImage");
        auction.img_inHandGems.sprite = new Sprite();
        auction.txt_note = text("AuctionNote");
        button("AuctionReadyButton", auction.onClickReady);

        MenuHouseManager house = add<MenuHouseManager>("HouseManager");
        house.bgCanvas = bgCanvas;
        house.canvas = canvas("HouseMenu");

        VideoAdsManager videoAds = add<VideoAdsManager>("VideoAdsManager");
        videoAds.bgCanvas = bgCanvas;
        videoAds.money = money;
        videoAds.diamond = diamond;
        videoAds.whatIGot = whatIgot;
        videoAds.canvas = canvas("VideoMenu");
        button("WatchVideoButton", videoAds.playV4vc);
        player.videoAdsManager = videoAds;
        buildingIcon.videoAdsManager = videoAds;

        // The gemspedia's scroll: dragging its content calls the scroll controller, as the scroll
        // view's value-changed event would.
        ScrollController scroll = add<ScrollController>("GemspediaScroll");
        scroll.img_prev = add<Image>("ScrollPrev");
        scroll.img_next = add<Image>("ScrollNext");
        scroll.rect = add<RectTransform>("ScrollContent");
        // "drag ScrollContent x y" finds this RectTransform by name, sets its anchored position
        // and then calls the whenScrollHorizontal entry registered below.
        scroll.rect.sizeDelta = new Vector2(1000, 200);
        scroll.batas1 = 0;
        scroll.batas2 = -500;
        Game.buttons["ScrollContent"] = scroll.whenScrollHorizontal;
        add<ParticleSystem>("PolishParticle").gameObject.AddComponent<ParticleOnPolish>();

        // MainManager is made last, after every object it is given: the goals notice, the house,
        // shop and pause menus, the video ads manager and the controller manager.
        MainManager main = add<MainManager>("MainManager");
        main.goalsNotifObject = goalsNotif;
        main.menuHouse = house;
        main.menuShop = shop;
        main.menuPause = pause;
        main.videoAds = videoAds;
        main.controller = controllerManager;
    }

    /// <summary>
    /// Unlike withAnimator, this adds to an object that already exists; GameObject.Find returns
    /// null when no object has the name, and AddComponent then throws.
    /// </summary>
    static T addAnim<T>(string name) where T : Component, new()
    {
        GameObject gameObject = GameObject.Find(name);
        gameObject.AddComponent<Animator>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Each building icon has an Animator, a BuildingIconAnim and a SpriteRenderer.
    /// </summary>
    static GameObject icon(string name)
    {
        GameObject icon = withAnimator<BuildingIconAnim>(name).gameObject;
        icon.AddComponent<SpriteRenderer>();
        return icon;
    }

    static ButtonBgm bgmPointer(string name, int indexBgm)
    {
        ButtonBgm pointer = add<Image>(name).gameObject.AddComponent<ButtonBgm>();
        pointer.gameObject.AddComponent<ButtonPlaySfx>();
        pointer.spr_pointerOn = new Sprite();
        pointer.spr_pointerOff = new Sprite();
        pointer.indexBgm = indexBgm;
        // Both pointers start by showing their on sprite.
        pointer.GetComponent<Image>().sprite = pointer.spr_pointerOn;
        return pointer;
    }

    // The notice wakes before the timer, which may move it when it wakes.
    static ButtonTimer timerButton(string name, int indexButton)
    {
        NotifAnim notif = withAnimator<NotifAnim>(name + "NotifAnim");
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Image>();
        gameObject.AddComponent<Button>();
        ButtonTimer timer = gameObject.AddComponent<ButtonTimer>();
        // game passes 0 for the cutting button and 1 for the auction button.
        timer.indexButton = indexButton;
        // The timer and notice texts are recorded on whatever canvas within holds at the time,
        // which in game is the shop canvas.
        timer.txt_timer = text(name + "Timer");
        timer.txt_notif = text(name + "Notif");
        timer.notif = notif;
        return timer;
    }

    /// <summary>
    /// Builds an upgrade entry with its sprites, text and three level prices, and registers
    /// clickThis under its name.
    /// </summary>
    static UpgradeStarLevel upgradeStar(string name, string nama, string desc, int harga1, int harga2, int harga3)
    {
        UpgradeStarLevel star = add<UpgradeStarLevel>(name);
        star.img = add<Image>(name + "Stars");
        star.spr_image = new Sprite();
        star.level1 = new Sprite();
        star.level2 = new Sprite();
        star.level3 = new Sprite();
        star.nama = nama;
        star.desc = desc;
        star.hargaLevel1 = harga1;
        star.hargaLevel2 = harga2;
        star.hargaLevel3 = harga3;
        Game.buttons[name] = star.clickThis;
        return star;
    }

    /// <summary>
    /// Builds a shop item and registers clickThis under its name; unlike the upgrade prices, its
    /// price is a float.
    /// </summary>
    static void item(string name, string nama, string desc, float harga, int staminaEffect)
    {
        ItemShop item = add<ItemShop>(name);
        item.spr_image = new Sprite();
        item.nama = nama;
        item.desc = desc;
        item.harga = harga;
        item.staminaEffect = staminaEffect;
        Game.buttons[name] = item.clickThis;
    }
}
