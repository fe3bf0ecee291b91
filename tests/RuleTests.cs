/*
 * Checks the rules under the player jobs: pausing by time scale, the drive type default and its
 * recall, the engine start delay, the brake floor, the wheel limit, coin counts, the restart of
 * the traffic pause, text fallbacks and the small helpers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Game
{
	[Fact]
	public void InGameOfferHoldsTheGameUntilAnswered()
	{
		Drive();
		// An offer opened while driving sets timeScale to 0, so the car stays still through the
		// wait. "do" restores 1 and pays 100.
		Run("down gas", "wait 1", "click plus");
		Assert.Equal(0f, Time.timeScale);
		var position = Car.transform.position;
		Run("wait 1");
		Assert.Equal(position, Car.transform.position);
		Run("click do");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(100, GlobalObserver.inst.Cash);
	}

	[Fact]
	public void DriveTypeZeroSavesArrowsAndASavedTypeComesBack()
	{
		Run("click Play", "wait 0");
		// With no saved type, drivetype is stored as 3 and the arrow icons show.
		Assert.Equal(3, PlayerPrefs.GetInt("drivetype"));
		Assert.NotNull(Find("icons_steer"));
		// A wheel choice survives leaving and re-entering the level, and its icon shows the on
		// sprite.
		Run("click icon_wheel", "click back", "click Play", "wait 0");
		Assert.NotNull(Find("wheel"));
		Assert.Null(Find("icons_steer"));
		Assert.Equal("wheelOnSprite", Find("icon_wheel").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void EngineRunsOnlyAfterTwoSecondsAndStartsOnce()
	{
		// The click at 1.7 s plays engineOn once, but the engine counts as on only after 2 s in
		// all (1.7 + 0.3).
		string output = Run("click Play", "wait 1.7", "click engine");
		Assert.False(Main.engineOn);
		Assert.Equal(1, Count(output, "sound: engineOn"));
		Run("wait 0.3");
		Assert.True(Main.engineOn);
		Assert.Contains("sound: engineOff", Run("click engine"));
		Assert.False(Main.engineOn);
	}

	[Fact]
	public void BrakingStopsAtZeroInDriveAndInReverse()
	{
		Drive();
		// Four seconds of braking must settle at 0 to one decimal, in drive and in reverse,
		// without crossing into the other direction.
		Run("down gas", "wait 2", "up gas", "down brake", "wait 4");
		Assert.Equal(0f, Car.CurrentSpeed, 1);
		Run("up brake", "click lever", "down gas", "wait 2", "up gas", "down brake", "wait 4");
		Assert.Equal(0f, Car.CurrentSpeed, 1);
	}

	[Fact]
	public void SteeringWheelTurnsAtMostHalfARoundEachWay()
	{
		Drive();
		// The drags go three quarters round. At 15 degrees per quarter, the steering still stops
		// at 30, the half-round limit.
		Run("click icon_wheel", "drag 500 200", "drag 400 100", "drag 300 200", "drag 400 300");
		Assert.Equal(30f, Car.CurrentSteerAngle, 2);
	}

	[Fact]
	public void CoinsAlwaysLeaveTwoPointsFree()
	{
		Run("click Play", "wait 0");
		for (int i = 0; i < 12; i++)
		{
			Run("hit coin(Clone)");
			int coins = Object.FindObjectsOfType<CashTrigger>().Length;
			// Each pickup leaves 1 to 4 coins, and that count always matches the points marked
			// isInst.
			Assert.InRange(coins, 1, 4);
			Assert.Equal(coins, Pointer.inst.ActualObjectlist.Count(p => p.isInst));
		}
	}

	[Fact]
	public void SecondHitStartsTheTrafficPauseAgain()
	{
		// The second hit at 3 s restarts the 4 s pause. The car is still after 3 more seconds and
		// moves after 4.1.
		Run("click Play", "hit npc", "wait 3");
		var npc = Find("npc").transform;
		var position = npc.position;
		Run("hit npc", "wait 3");
		Assert.Equal(position, npc.position);
		Run("wait 1.1");
		Assert.NotEqual(position, npc.position);
	}

	[Theory]
	[InlineData(SystemLanguage.Russian, "Да", "Да")]
	[InlineData(SystemLanguage.Ukrainian, "Да", "Yes")]
	[InlineData(SystemLanguage.German, "Yes", "Yes")]
	public void TextsByLanguageAndUnknownKeys(SystemLanguage language, string localization, string languageController)
	{
		Application.systemLanguage = language;
		Assert.Equal(localization, Localization.inst.GetString("do"));
		// Ukrainian gets "Да" from Localization but "Yes" from LanguageController. German falls
		// back to English in both. An unknown key gives "parse error" from one and the key itself
		// from the other.
		Assert.Equal(languageController, LanguageController.GetString("yes"));
		Assert.Equal("parse error", Localization.inst.GetString("nothing"));
		Assert.Equal("nothing", LanguageController.GetString("nothing"));
	}

	[Fact]
	public void HelpersSaveBoolsPickAndFade()
	{
		Assert.False(MyUtils.LoadBool("flag"));
		// Loading a missing bool returns false and also writes the key.
		Assert.True(PlayerPrefs.HasKey("flag"));
		MyUtils.SaveBool("flag", true);
		Assert.True(MyUtils.LoadBool("flag"));
		Assert.Equal(0, new List<int>().RandomElement());
		var a = new GameObject("a");
		// Null and the object named "b" are skipped, so a is the only pick.
		Assert.Same(a, new List<GameObject> { null, new GameObject("b"), a }.RandomElementExceptionName("b"));
		var image = a.AddComponent<Image>();
		image.ToGray(0f);
		Assert.Equal(Color.gray, image.color);
		// ToGray(0) gives exactly gray (0.5). Going halfway from there to black gives 0.25.
		image.ToColor(new Color(0f, 0f, 0f), 0.5f);
		Assert.Equal(0.25f, image.color.r, 3);
		var sources = new List<AudioSource> { a.AddComponent<AudioSource>(), a.AddComponent<AudioSource>() };
		sources[0].clip = new AudioClip { name = "horn" };
		// GetEmptySrc picks the source with no clip, and GetElementAtName matches by clip name.
		Assert.Same(sources[1], sources.GetEmptySrc());
		Assert.Same(sources[0], sources.GetElementAtName("horn"));
	}
}
