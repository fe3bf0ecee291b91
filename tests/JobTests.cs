/*
 * Plays every player-facing feature through the example's typed commands and checks what the stubs
 * print ("sound: ", "open URL: ", "java: "), the active scene, PlayerPrefs and the objects left in
 * the scene. Each test starts from the fresh boot that Game's constructor makes, so cash starts at
 * 0 and no car is bought. Count matches whole trimmed lines, which makes the sound counts exact.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each thing the game lets a player do.</summary>
public class JobTests : Game
{
	[Fact]
	public void MenuOpensLinksLoadsTheGameAndQuits()
	{
		// Each of the four clicks is expected to print exactly one "sound: click". Play also shows
		// the interstitial and loads city1.
		string output = Run("click More", "click PrivPolice", "click Rate", "click Play");
		Assert.Contains("open URL: market://search?q=pub:SelteMex", output);
		Assert.Contains("open URL: this is URL on Priv police", output);
		Assert.Contains("open URL: this is URL on rate up", output);
		Assert.Contains("AdMob interstitial", output);
		Assert.Equal(4, Count(output, "sound: click"));
		Assert.Equal("city1", Scene);
		// Back returns to the menu. Escape there quits, which the stub records in Engine.quit.
		Run("click back", "key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ChosenCarIsDrivenWithItsOwnCabin()
	{
		// The unlock is saved before a second Boot, so the menu that this boot builds reads car2
		// as bought.
		PlayerPrefs.SetInt("car2", 1);
		Example.Boot();
		Assert.Contains("sound: Select", Run("click car2"));
		Assert.Equal(2, GlobalObserver.inst.carNumber);
		// Exactly one SelectedObject marker exists, and it hangs under car2.
		Assert.Equal(new[] { "car2" }, Object.FindObjectsOfType<Transform>().Where(t => t.name == "SelectedObject").Select(t => t.parent.name));
		// The saved unlock wins over the toggle's locked state; the locked car1 stays locked.
		Assert.Equal(new[] { "car1" }, Object.FindObjectsOfType<Transform>().Where(t => t.name == "LockObject").Select(t => t.parent.name));
		// The cam click switches to the cabin view, so the cabin must be the one numbered like the
		// chosen car.
		Run("click Play", "click cam");
		Assert.Equal("car2", Car.name);
		Assert.NotNull(Find("car2"));
		Assert.NotNull(Find("cabin2"));
	}

	[Fact]
	public void LockedCarIsBoughtWithCoinsOrOffersAnAd()
	{
		// With 0 cash, a locked car offers the ad instead of buying.
		Run("click car1");
		Assert.Equal("Not enough coins. Watch ads and get 100 coins?", Text("DescripText"));
		Run("click close");
		// 150 leaves 50 after the purchase, so car1 costs 100 here.
		GlobalObserver.inst.Cash = 150;
		string output = Run("click car1");
		Assert.Contains("sound: unlock", output);
		Assert.Equal(50, GlobalObserver.inst.Cash);
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		// Buying does not select the car; only the next click on it does.
		Assert.Equal(0, GlobalObserver.inst.carNumber);
		Run("click car1");
		Assert.Equal(1, GlobalObserver.inst.carNumber);
	}

	[Fact]
	public void AdOfferPaysCoinsOnYesAndClosesOnNo()
	{
		// The plain offer has no shortage sentence. "do" plays the rewarded ad and pays 100,
		// "close" pays nothing, and both remove the offer.
		Run("click plus");
		Assert.Equal("Watch ads and get 100 coins?", Text("DescripText"));
		Assert.Contains("ad: rewardedVideo", Run("click do"));
		Assert.Equal(100, GlobalObserver.inst.Cash);
		Assert.Null(Find("offer"));
		Run("click plus", "click close");
		Assert.Equal(100, GlobalObserver.inst.Cash);
		Assert.Null(Find("offer"));
	}

	[Fact]
	public void CarDrivesBrakesReversesAndTheGaugesFollow()
	{
		Drive();
		// Two seconds of gas must move the car past z = 3 and turn both gauge arrows below 145
		// degrees.
		Run("click cam", "down gas", "wait 2", "up gas");
		Assert.True(Car.transform.position.z > 3f);
		Assert.True(Find("speed_arrow").transform.rotation.eulerAngles.z < 145f);
		Assert.True(Find("taho_arrow").transform.rotation.eulerAngles.z < 145f);
		// Holding the brake plays its sound and shows the stop lights.
		string output = Run("down brake");
		Assert.Contains("sound: brakes", output);
		Assert.NotNull(Find("stop_lights"));
		// The lever puts the car in reverse, so gas then lowers z, plays the reverse sound and
		// shows the back lights.
		Run("wait 4", "up brake", "click lever");
		Assert.Null(Find("stop_lights"));
		float z = Car.transform.position.z;
		output = Run("down gas", "wait 1");
		Assert.Contains("sound: reverse", output);
		Assert.NotNull(Find("back_lights"));
		Assert.True(Car.transform.position.z < z);
		Assert.Contains("sound: horn", Run("click horn"));
	}

	[Fact]
	public void SteeringByArrowsWheelAndTilt()
	{
		Drive();
		// Holding the right arrow for a second reaches the full 30 degrees.
		Run("down right", "wait 1");
		Assert.Equal(30f, Car.CurrentSteerAngle, 2);
		// The drag from (500, 200) to (400, 100) turns the wheel a quarter round, shown as 270
		// (that is, -90). That gives 15 degrees of steering, so 90 degrees of wheel equals 15 at
		// the front.
		Run("up right", "click icon_wheel", "drag 500 200", "drag 400 100");
		Assert.Equal(15f, Car.CurrentSteerAngle, 2);
		Assert.Equal(270f, Find("wheel").transform.rotation.eulerAngles.z, 1);
		// Letting go recenters both the wheel and the steering.
		Run("release");
		Assert.Equal(0f, Car.CurrentSteerAngle, 2);
		Assert.Equal(0f, Find("wheel").transform.rotation.eulerAngles.z, 1);
		// Tilt mode saves drivetype 2. An acceleration of -0.25 steers -15.
		Run("click icon_acc", "tilt -0.25");
		Assert.Equal(-15f, Car.CurrentSteerAngle, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("drivetype"));
	}

	[Fact]
	public void CameraSwitchesToTheCabinAndBackAndFollowsTheCar()
	{
		Drive();
		// The cabin view hides the car body and disables the main camera.
		Run("click cam");
		Assert.NotNull(Find("cabin0"));
		Assert.Null(Find("car_body"));
		Assert.False(Main.GetComponent<Camera>().enabled);
		// A second cam click returns to the outside view, and the follow camera ends within 2
		// units of the car.
		Run("click cam", "down gas", "wait 3");
		Assert.Null(Find("cabin0"));
		Assert.NotNull(Find("car_body"));
		Assert.Equal(60f, Main.cameraFollow.moveSpeed);
		Assert.True(Vector3.Distance(Main.cameraFollow.transform.position, Car.transform.position) < 2f);
	}

	[Fact]
	public void BackPutsTheCarBackStopsItsSoundsAndLoadsTheMenu()
	{
		Drive();
		// The reference is kept so the car can still be checked after the scene is left.
		var car = Car;
		Run("click lever", "down gas", "wait 1");
		// The stub's Play sets isPlaying only for looping clips, so the reverse sound must loop to
		// pass.
		var reverse = Object.FindObjectsOfType<AudioSource>().Single(s => s.clip.name == "reverse");
		Assert.True(reverse.isPlaying);
		Run("click back");
		Assert.Equal(Vector3.zero, car.transform.position);
		Assert.False(reverse.isPlaying);
		Assert.Equal("menu", Scene);
		// Escape in a level goes back to the menu instead of quitting.
		Run("click Play", "key escape");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void CoinPickupPaysAndBringsNewCoins()
	{
		Run("click Play", "wait 0.2");
		Assert.Single(Object.FindObjectsOfType<CashTrigger>());
		// The pointer must already point at the single coin spawned.
		Assert.Equal(Find("coin(Clone)"), Pointer.inst.ActualGameObject);
		string output = Run("hit coin(Clone)");
		Assert.Contains("sound: coin", output);
		// A pickup pays a random amount from 10 to 19.
		Assert.InRange(GlobalObserver.inst.Cash, 10, 19);
		int coins = Object.FindObjectsOfType<CashTrigger>().Length;
		Assert.InRange(coins, 1, 2);
		// A coin that is not on the list, as one reported twice in a frame, changes nothing.
		Pointer.inst.DestroyER(new GameObject("coin(Clone)"));
		Assert.Equal(coins, Object.FindObjectsOfType<CashTrigger>().Length);
	}

	[Fact]
	public void TrafficCarStopsForFourSecondsWhenHit()
	{
		// A hit freezes the traffic car: it has not moved at 3.9 s and has moved by 4.1 s.
		Run("click Play", "wait 1");
		var npc = Find("npc").transform;
		Assert.Contains("sound: crash", Run("hit npc"));
		var before = npc.position;
		Run("wait 3.9");
		Assert.Equal(before, npc.position);
		Run("wait 0.2");
		Assert.NotEqual(before, npc.position);
	}

	[Fact]
	public void TextsShowInTheSystemsLanguage()
	{
		// The zero wait lets the offer's label be filled before it is read.
		Run("click plus", "wait 0");
		Assert.Equal("Yes", Text("label"));
		Run("click close");
		// The language is switched before rebooting, so the texts are built in Russian.
		Application.systemLanguage = SystemLanguage.Russian;
		Example.Boot();
		Run("click car1", "wait 0");
		Assert.Equal("Не хватает монет. Посмотреть видео и получить 100 монет?", Text("DescripText"));
		Assert.Equal("Да", Text("label"));
	}

	[Fact]
	public void PhoneFeaturesGoToTheAndroidPlugin()
	{
		// Share is reached by a click. The other device calls are made directly on the instance.
		Assert.Contains("java: ozgurgorgulu.unitydeviceinfoplugin.Native.Share(This is shared text., Example share intent)", Run("click share"));
		string output = Output(() =>
		{
			NativeFeatues.inst.ShowShortToast("hi");
			NativeFeatues.inst.ShowLongToast("hi");
			NativeFeatues.inst.ShowAlertDialog();
			NativeFeatues.inst.OpenCamera();
			NativeFeatues.inst.SendNotification();
		});
		Assert.Contains("Native.ShowToast(hi, False)", output);
		Assert.Contains("Native.ShowToast(hi, True)", output);
		Assert.Contains("Native.ShowAlertDialog(This is alert dialog title., Sample message, Dismiss, True)", output);
		Assert.Contains("Native.OpenCamera()", output);
		Assert.Contains("Native.SendNotification(Notification title, Notification content)", output);
		// The same single instance must survive a trip to a level and back.
		var first = NativeFeatues.inst;
		Run("click Play", "click back");
		Assert.Same(first, NativeFeatues.inst);
		Assert.Single(Object.FindObjectsOfType<NativeFeatues>());
	}

	[Fact]
	public void LevelIsLoadedThroughThePreloader()
	{
		// Clicking a level goes first to Preloader, and the next wait loads the level itself.
		GlobalObserver.inst.NameScenes = "menu";
		Run("click city1", "wait 0");
		Assert.Equal("Preloader", Scene);
		Run("wait 0");
		Assert.Equal("city1", Scene);
	}
}
