/*
 * Controls the hero: joystick and keyboard movement, a context action chosen by the trigger zone
 * the hero stands in, the mining cycle, and carrying a single gem or piece of junk. Trigger
 * callbacks set the isCan flags, and doAction reads them in a fixed priority to mine, discard,
 * sell, or open the house, shop or post-box menus. Mining runs as a timed coroutine ending in
 * afterMining, which spends stamina, adds experience and may hand the hero an item. The carried
 * item is mirrored into SaveManager.status.whatThing so that loadGame can restore it.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	/// <summary>
	/// Percent chance, compared with a 0..99 roll, that a swing yields anything at all.
	/// </summary>
	public static int chanceDapat = 20;
	/// <summary>
	/// Percent of finds that are gems rather than junk. At level 1, loadGame sets it to 50.5, so a
	/// swing gives a gem about 20% × 50.5% ≈ 10% of the time.
	/// </summary>
	public static float chanceDapatBatu = 50;

	private const float speed = 150f;
	private const float distanceRaycast = 0.3f;

	private const float batasKiriCamera = -6.515254f;
	private const float tempatKiriCamera = -6.560998f;

	private float speedX = 4f;

	private const string animMining = "mining";
	private const string animNotEnoughStamina = "NotEnoughStamina";

	/// <summary>
	/// Stamina spent per swing. It matches the 15 that StaminaBar.isThereStamina requires before a
	/// swing can start.
	/// </summary>
	private float staminaLost = 15;
	private float addExp = 8f;
	private float addStamina = 1f;

	public GameObject mainCamera;
	public CNAbstractController MovementJoystick;
	public GameObject hero;
	public GameObject body;
	public MiningTool miningToolInHand;
	public MiningTool miningToolInback;
	public GameObject gems;
	private Sampah sampah;
	public GemspediaManager gemspediaManager;
	public VideoAdsManager videoAdsManager;
	public MiningToolTextureManager miningToolManager;
	public GameObject particle;
	public GameObject staminaBar;
	private StaminaBar scr_staminaBar;
	public ExpScript scr_exp;
	private BuildingIcon scr_buildingIcon;
	public GameObject money;
	private Money moneyScript;
	public BangunanAnim trashcanAnim;
	public BangunanAnim binAnim;
	public WhatIgot whatIgot;

	private Vector3 tempatKiri;

	private bool isWalking;
	private bool isCanMining;
	private bool isMining;
	private bool isTired;
	private bool isCanBuang;
	private bool isCanMakeMoney;
	private bool isCanOpenInventori;
	private bool isCanOpenShop;
	private bool isCanOpenKotakPos;
	/// <summary>
	/// Static, so the carry state is shared and readable without a Player reference. It is set and
	/// cleared together with whatBatu and SaveManager.status.whatThing.
	/// </summary>
	public static bool isHaveSomething;
	public static bool isHoldingGems;
	public static ObjectGems gemsInHand;
	/// <summary>
	/// "akik" for a gem, "sampah" for junk, and empty when empty-handed. Selling checks this rather
	/// than isHoldingGems.
	/// </summary>
	private string whatBatu;
	private bool isKeyPressed = false;
	private string whatKey;

	private Rigidbody rigid;
	
	private Quaternion rotation;
	private Animator animator;
	private Vector3 fwd;
	private RaycastHit hit;

	void Start () {
		// Joystick events drive rotation, the walk animation and camera follow. The actual
		// velocity is set in FixedUpdate.
		MovementJoystick.ControllerMovedEvent += whenJoystickMove;
		MovementJoystick.FingerLiftedEvent += whenJoystickInactive;

		rigid = GetComponent<Rigidbody> ();
		animator = hero.GetComponent<Animator> ();

		rotation = body.transform.localRotation;
		scr_staminaBar = staminaBar.GetComponent<StaminaBar>();
		moneyScript = money.GetComponent<Money>();

		scr_buildingIcon = GetComponent<BuildingIcon>();

		sampah = GetComponent<Sampah>();

		hit = new RaycastHit();

		tempatKiri = new Vector3(tempatKiriCamera, mainCamera.transform.position.y, mainCamera.transform.position.z);

		// gemsInHand must exist before loadGame, which fills it when the save records a gem.
		gemsInHand = new ObjectGems();

		miningToolInHand.setRenderer(false);

		// init hides every carried model first, then loadGame shows whichever item the save
		// records. Swapping the order would hide the restored item.
		init();
		loadGame();
	}

	void Update () {
		// Keyboard input is ignored while paused or in the middle of a swing.
		if (!MainManager.isPause && !isMining)
		{
			if (Input.GetKeyDown(KeyCode.A))
			{
				doAction();
			}

			// The arrow key pressed is recorded in whatKey, so that its release is known.
			if (Input.GetKeyDown(KeyCode.RightArrow))
				whatKey = "right";
			else if (Input.GetKeyDown(KeyCode.LeftArrow))
				whatKey = "left";
			else if (Input.GetKeyDown(KeyCode.UpArrow))
				whatKey = "up";
			else if (Input.GetKeyDown(KeyCode.DownArrow))
				whatKey = "down";

			// Idle is set only when the released arrow matches the last arrow pressed.
			if ((Input.GetKeyUp(KeyCode.RightArrow) && whatKey == "right") ||
				(Input.GetKeyUp(KeyCode.LeftArrow) && whatKey == "left") ||
				(Input.GetKeyUp(KeyCode.UpArrow) && whatKey == "up") ||
				(Input.GetKeyUp(KeyCode.DownArrow) && whatKey == "down"))
			{
				isKeyPressed = false;
				whatKey = string.Empty;

				setAnimasiToIdle();
			}
		}
	}
	
	void FixedUpdate () {

		if (!MainManager.isPause && !isMining) {
			Vector3 moveParameter = new Vector3(MovementJoystick.GetAxis("Horizontal"), 0.0f, MovementJoystick.GetAxis("Vertical"));
			// Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step, a full
			// tilt gives 150 × 0.02 = 3 units per second.
			rigid.velocity = moveParameter * speed * Time.deltaTime;
		}
	}

	/// <summary>
	/// Zone flags are set only while the tutorial gate for that zone is open, and they are
	/// rechecked every physics step while inside. OnTriggerExit clears them whatever the gate says.
	/// </summary>
	void OnTriggerStay(Collider coll) {
		if (coll.gameObject.tag == "GunungAkik")
		{
			if (GuideManager.isCanTouchHill)
				isCanMining = true;
		}
		else if (coll.gameObject.tag == "Refill")
		{
			if (GuideManager.isCanTouchHouse)
			{
				isCanOpenInventori = true;
				// While inside, the stamina bar uses the faster house refill.
				scr_staminaBar.setInHouse(true);
			}
		}
		else if (coll.gameObject.tag == "TempatSampah")
		{
			if (GuideManager.isCanTouchTrash)
				isCanBuang = true;
		}
		else if (coll.gameObject.tag == "TempatJualLangsung")
		{
			if (GuideManager.isCanTouchBin)
				isCanMakeMoney = true;
		}
		else if (coll.gameObject.tag == "Shop")
		{
			if (GuideManager.isCanTouchShop)
				isCanOpenShop = true;
		}
		else if (coll.gameObject.tag == "KotakPos")
		{
			if (GuideManager.isCanTouchKotakPos)
			{
				// The post box becomes usable only when a rewarded video is reported available.
				if (videoAdsManager.isV4VCAvalaible())
					isCanOpenKotakPos = true;
			}
		}
	}
	void OnTriggerExit(Collider coll) {
		if (coll.gameObject.tag == "GunungAkik")
		{
			isCanMining = false;
		}
		else if (coll.gameObject.tag == "Refill")
		{
			isCanOpenInventori = false;
			scr_staminaBar.setInHouse(false);
		}
		else if (coll.gameObject.tag == "TempatSampah")
		{
			isCanBuang = false;
		}
		else if (coll.gameObject.tag == "TempatJualLangsung")
			isCanMakeMoney = false;
		else if (coll.gameObject.tag == "Shop")
			isCanOpenShop = false;
		else if (coll.gameObject.tag == "KotakPos")
			isCanOpenKotakPos = false;
	}

	public void init()
	{
		isKeyPressed = false;
		isHaveSomething = false;
		isCanMining = false;
		whatBatu = string.Empty;

		// Resets the hands and HUD pieces to match the save before loadGame restores any carried
		// item.
		gems.GetComponent<Gems>().hideGems();
		sampah.init();
		updateCameraPosition();
		scr_staminaBar.init();
		scr_exp.init();
		moneyScript.init();
		scr_buildingIcon.init();
	}

	void whenJoystickMove(Vector3 moveParameter, CNAbstractController joyStick)
	{
		// While mining or tired, the joystick neither turns the hero nor starts the walk
		// animation.
		if (!isMining && !isTired)
		{
			setAnimasiToWalk();
			updateCameraPosition();

			Vector3 moveParameter2 = new Vector3(joyStick.GetAxis("Horizontal"), 0.0f, joyStick.GetAxis("Vertical"));
			// Faces the hero along the stick direction on the ground plane.
			transform.rotation = Quaternion.LookRotation(moveParameter2);
		}
	}

	void whenJoystickInactive(CNAbstractController joyStick)
	{
		setAnimasiToIdle();
	}

	public void updateCameraPosition()
	{
		// The camera follows at a fixed offset of +2.5 on x and -4 on z, keeping its own height.
		mainCamera.transform.position = new Vector3(transform.position.x + 2.5f, mainCamera.transform.position.y, transform.position.z - 4f);
	}

	public void doAction()
	{
		// Only the first matching zone acts per press, in the order mine, trash, sell, house,
		// shop, post box. Overlapping zones resolve by this order.
		if (isCanMining)
		{
			doMining();
		}
		else if (isCanBuang)
		{
			// Discarding works for either a gem or junk, and it clears both the model and the
			// saved carried item.
			if (isHaveSomething)
			{
				if (isHoldingGems)
					gems.GetComponent<Gems>().hideGems();
				else
					sampah.hideSampah();
				whatBatu = string.Empty;
				isHaveSomething = false;
				isHoldingGems = false;
				setAnimasiToIdle();

				// Outside the intro, discards count toward goals at 1, 10, 50 and 100. During the
				// intro they advance the intro text instead.
				if (SaveManager.status.isIntroFinished)
				{
					SaveManager.status.totalSendRubbish++;
					if (SaveManager.status.totalSendRubbish == 1)
					{
						MainManager.goalsNotif.moveDown(38);
					}
					else if (SaveManager.status.totalSendRubbish == 10)
					{
						MainManager.goalsNotif.moveDown(39);
					}
					else if (SaveManager.status.totalSendRubbish == 50)
					{
						MainManager.goalsNotif.moveDown(40);
					}
					else if (SaveManager.status.totalSendRubbish == 100)
					{
						MainManager.goalsNotif.moveDown(41);
					}
				}
				else
				{
					IntroManager.instance.changeText();
				}

				trashcanAnim.doAnim();

				SaveManager.status.whatThing = string.Empty;

				SoundManager.instance.playSfx(SoundManager.GEMSDROP);
			}
		}
		else if (isCanMakeMoney)
		{
			if (isHaveSomething)
			{
				// Only a gem can be sold; carrying junk here does nothing.
				if (whatBatu == "akik")
				{
					// for chance gems with more price
					int addMoney;
					// Random.Range(0, 100) gives 0..99. With chanceGemsWithMorePrice at 40, the
					// rolls 0..39 win the bonus.
					int chance = Random.Range(0, 100);
					bool isHappen = false;
					if (chance < SaveManager.status.chanceGemsWithMorePrice)
						isHappen = true;

					if (gemsInHand.gemData.state == "cutted")
					{
						addMoney = gemsInHand.gemData.getCutPrice();
						// The bonus adds 20% with integer division: a price of 37 gives 740 / 100
						// = 7, so 44.
						if (isHappen)
							addMoney += (20 * addMoney) / 100;
						moneyScript.addMoney(addMoney);
						
					}
					else
					{
						addMoney = gemsInHand.gemData.getRoughPrice();
						if (isHappen)
							addMoney += (20 * addMoney) / 100;
						moneyScript.addMoney(addMoney);
					}

					whatIgot.setText("+" + addMoney);

					// totalSell sums the money earned, bonus included, rather than counting sales.
					SaveManager.status.totalSell += addMoney;

					gems.GetComponent<Gems>().hideGems();
					whatBatu = string.Empty;
					isHaveSomething = false;
					isHoldingGems = false;
					setAnimasiToIdle();

					hideGems();

					if (SaveManager.status.isIntroFinished)
					{
						SaveManager.status.totalSendBin++;
						if (SaveManager.status.totalSendBin == 1)
						{
							MainManager.goalsNotif.moveDown(20);
						}
						else if (SaveManager.status.totalSendBin == 10)
						{
							MainManager.goalsNotif.moveDown(21);
						}
						else if (SaveManager.status.totalSendBin == 50)
						{
							MainManager.goalsNotif.moveDown(22);
						}
						else if (SaveManager.status.totalSendBin == 100)
						{
							MainManager.goalsNotif.moveDown(23);
						}
					}
					else
					{
						IntroManager.instance.changeText();
					}

					binAnim.doAnim();

					SaveManager.status.whatThing = string.Empty;

					SoundManager.instance.playSfx(SoundManager.GEMSDROP);
				}
			}
		}
		else if (isCanOpenInventori)
		{
			MainManager.menuHouseManager.showMenu();
		}
		else if (isCanOpenShop)
		{
			MainManager.menuShopManager.showMenu();
		}
		else if (isCanOpenKotakPos)
		{
			MainManager.videoAdsManager.showMenu();
		}
	}

	public void doMining()
	{
		// A swing needs at least 15 stamina. Below that, the hero plays the tired animation and
		// ignores mining and the joystick for 0.5 s.
		if (scr_staminaBar.isThereStamina())
		{
			// Carrying anything blocks mining, as does a swing or tired animation that is already
			// running.
			if (!isHaveSomething && !isMining && !isTired)
			{
				// isMining freezes keyboard, joystick and physics input until the coroutine calls
				// the result handler.
				isMining = true;
				isKeyPressed = false;
				whatKey = string.Empty;

				miningToolInHand.setRenderer(true);
				miningToolInback.setRenderer(false);

				// The animator index values used in this class are 0 and 1 for idle (empty or
				// carrying), 2 for mining, 3 and 4 for walking (empty or carrying), and 5 for the
				// tired state.
				animator.SetInteger("index", 2);
				StartCoroutine(waitForAnim(animMining));
			}
		}
		else
		{
			isTired = true;
			setAnimasiToNotEnoughStamina();
		}
	}

	public void afterMining()
	{
		isMining = false;

		particle.GetComponent<ParticleSystem>().Play();

		scr_staminaBar.scaleStamina(staminaLost);
		scr_exp.addCurrent(addExp);

		// Two rolls decide the result. A first 0..99 roll below chanceDapat gives a find, then a
		// second roll below chanceDapatBatu picks a gem over junk.
		int chance = Random.Range(0, 100);
		if (chance < chanceDapat)
		{
			isHaveSomething = true;

			chance = Random.Range(0, 100);
			if (chance < chanceDapatBatu)
			{
				gems.GetComponent<Gems>().getGems();
				whatBatu = "akik";
				isHoldingGems = true;
				SoundManager.instance.playSfx(SoundManager.GETGEMSSOUND);
				whatIgot.setText("I got gem");
			}
			else
			{
				sampah.showSampah();
				whatBatu = "sampah";
				isHoldingGems = false;
				whatIgot.setText("I got junk");
			}

			// Saving the item type lets loadGame restore it on the next start.
			SaveManager.status.whatThing = whatBatu;
		}

		miningToolInHand.setRenderer(false);
		miningToolInback.setRenderer(true);

		setAnimasiToIdle();

		// Counts every swing, whether or not it found anything. Goals fire at 1, 10, 100, 500 and
		// 1000.
		SaveManager.status.totalMining++;
		if (SaveManager.status.totalMining == 1)
		{
			MainManager.goalsNotif.moveDown(3);
		}
		else if (SaveManager.status.totalMining == 10)
		{
			MainManager.goalsNotif.moveDown(4);
		}
		else if (SaveManager.status.totalMining == 100)
		{
			MainManager.goalsNotif.moveDown(5);
		}
		else if (SaveManager.status.totalMining == 500)
		{
			MainManager.goalsNotif.moveDown(6);
		}
		else if (SaveManager.status.totalMining == 1000)
		{
			MainManager.goalsNotif.moveDown(7);
		}
	}

	/// <summary>
	/// Intro variant of afterMining, with the same stamina, experience and find rolls. It advances
	/// the intro text and leaves whatThing and totalMining untouched.
	/// </summary>
	public void afterMiningTutorial()
	{
		isMining = false;

		particle.GetComponent<ParticleSystem>().Play();

		scr_staminaBar.scaleStamina(staminaLost);
		scr_exp.addCurrent(addExp);

		int chance = Random.Range(0, 100);
		if (chance < chanceDapat)
		{
			isHaveSomething = true;

			chance = Random.Range(0, 100);
			if (chance < chanceDapatBatu)
			{
				gems.GetComponent<Gems>().getGems();
				whatBatu = "akik";
				isHoldingGems = true;
				SoundManager.instance.playSfx(SoundManager.GETGEMSSOUND);
				whatIgot.setText("I got gem");
			}
			else
			{
				sampah.showSampah();
				whatBatu = "sampah";
				isHoldingGems = false;
				whatIgot.setText("I got junk");
			}
		}

		IntroManager.instance.changeText();

		miningToolInHand.setRenderer(false);
		miningToolInback.setRenderer(true);

		setAnimasiToIdle();
	}

	public void hideGems()
	{
		gems.GetComponent<Gems>().hideGems();
	}
	public void showCutGems()
	{
		gems.GetComponent<Gems>().showCutGems();
	}
	public void showRoughGems()
	{
		gems.GetComponent<Gems>().showRoughGems();
	}

	public void updateTextureGems()
	{
		gems.GetComponent<Gems>().updateTexture();
	}

	/// <summary>
	/// Runs when the carried item goes into the inventory: it empties the hands and the saved
	/// carried item. Both models are hidden because either may be shown.
	/// </summary>
	public void inventorySaveGems()
	{
		whatBatu = string.Empty;
		isHaveSomething = false;
		isHoldingGems = false;
		setAnimasiToIdle();

		hideGems();
		sampah.hideSampah();

		SaveManager.status.whatThing = string.Empty;
	}

	public void updateGemsInHand(ObjectGems gems)
	{
		whatBatu = "akik";
		isHaveSomething = true;
		isHoldingGems = true;

		// A fresh ObjectGems is filled from the argument through updateGems instead of keeping the
		// caller's object.
		gemsInHand = new ObjectGems ();
		gemsInHand.updateGems(gems);

		// Any state other than "cutted" counts as rough.
		if (gemsInHand.gemData.state != "cutted")
			showRoughGems();
		else
			showCutGems();
		updateTextureGems();

		setAnimasiToIdle();

		SaveManager.status.whatThing = "akik";
	}

	public void updateTrashInHand(InventoriData data)
	{
		isHaveSomething = true;
		isHoldingGems = false;

		// Sampah.index is static, so setting it here selects which junk model setSampah shows and
		// saves.
		Sampah.index = data.indexSampah;
		sampah.setSampah();

		setAnimasiToIdle();

		whatBatu = "sampah";
		SaveManager.status.whatThing = whatBatu;
	}

	public void setAnimasiToIdle()
	{
		// Carrying something picks the holding variant of the idle pose.
		if (!isHaveSomething)
		{
			animator.SetInteger("index", 0);
		}
		else
		{
			animator.SetInteger("index", 1);
		}
		
		isWalking = false;
		SoundManager.instance.stopSfx(SoundManager.WALKINGSOUND);
	}

	public void setAnimasiToWalk()
	{
		if (!isHaveSomething)
		{
			animator.SetInteger("index", 3);
		}
		else
		{
			animator.SetInteger("index", 4);
		}

		// The walking sound starts only on the change from not walking to walking, and
		// setAnimasiToIdle stops it.
		if (!isWalking)
		{
			SoundManager.instance.playSfx(SoundManager.WALKINGSOUND);
		}
		isWalking = true;
	}
	
	public void setAnimasiToNotEnoughStamina()
	{
		animator.SetInteger("index", 5);
		StartCoroutine(waitForAnim(animNotEnoughStamina));
	}

	IEnumerator waitForAnim(string whatAnim)
	{
		if (whatAnim == animMining)
		{
			// The swing sound plays 0.6 s into the animation and the result lands 0.2 s later, 0.8
			// s in all. The intro flag picks which result handler runs.
			yield return new WaitForSeconds(0.6f);
			SoundManager.instance.playSfx(SoundManager.MININGSOUND);
			yield return new WaitForSeconds(0.2f);
			if (SaveManager.status.isIntroFinished)
				afterMining();
			else
				afterMiningTutorial();
		}
		else if (whatAnim == animNotEnoughStamina)
		{
			yield return new WaitForSeconds(0.5f);
			// Clearing the tired state here lets the next action try mining again.
			isTired = false;
			setAnimasiToIdle();
		}
	}

	public void whenHeroLevelUp()
	{
		// Runs before ExpScript.addCurrent increments the level number.
		chanceDapatBatu += 0.5f;
	}

	public void loadGame()
	{
		whatBatu = SaveManager.status.whatThing;
		Gems gemsScript = gems.GetComponent<Gems>();
		if (whatBatu == "akik")
		{
			isHaveSomething = true;
			isHoldingGems = true;

			// The gem's indices come from the save. Its data and gemspedia entry are looked up,
			// then its state is overwritten with the saved gemsState.
			gemsInHand.loadGame();
			gemsInHand.setGemData(gemsScript.getGemData(gemsInHand.indexGemData));
			gemsInHand.setGemspediaData(gemspediaManager.getGemspedia(gemsInHand.indexGemspedia));

			gemsScript.updateTexture();
			gemsInHand.gemData.state = SaveManager.status.gemsState;

			if (gemsInHand.gemData.state == "cutted")
				gems.GetComponent<Gems>().showCutGems();
			else
				gems.GetComponent<Gems>().showRoughGems();
		}
		else if (whatBatu == "sampah")
		{
			isHaveSomething = true;
			isHoldingGems = false;

			// Uses Sampah.index, which Sampah.Awake loaded from the save.
			sampah.setSampah();
		}

		setAnimasiToIdle();

		// The tool texture follows the saved tool level.
		miningToolManager.setTexture(SaveManager.status.toolLevel);

		// Reapplies the per-level gem bonus from whenHeroLevelUp to the base of 50: level 10
		// gives 55, however often the game loads.
		chanceDapatBatu = 50 + SaveManager.status.level * 0.5f;
	}
}
