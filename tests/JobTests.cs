using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The engine stand-in holds one world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected GameScene s;
	protected ColorManager palette;

	protected SceneTest() {
		AdColony.offered = true;
		InterstitialAd.offered = true;
		s = GameScene.Build();
		Host.Frame(0f);
		palette = ColorManager.getInstance;
	}

	protected static float Alpha(Component changer) {
		return GameScene.Effect(changer).startColor.a;
	}

	protected void AssertButtons(int type, bool enabled) {
		// Compares type and interactable as one tuple per button, so a failure shows both.
		Assert.All(s.adButtons, b => Assert.Equal((type, enabled), (b.GetComponent<AdBtn>().type, b.interactable)));
	}

	protected void OpenWithAdColonyRoll() {
		// A seed whose first roll picks AdColony.
		UnityEngine.Random.InitState(1);
		s.stage.ShowAdUI(true);
	}
}

public class AdTests : SceneTest {
	[Fact]
	public void PanelTakesAdColonyWhenEveryZoneHasAVideo() {
		OpenWithAdColonyRoll();
		AssertButtons(1, true);
		Assert.False(s.loadingText.activeSelf);
	}

	[Fact]
	public void PanelFallsBackToAdMobWhenAZoneHasNoVideo() {
		// This opening sets the buttons to AdColony's type 1; AdBtn.type starts at 2, so only this
		// makes the later type 2 show a fallback.
		OpenWithAdColonyRoll();
		// Hides the panel so the next ShowAdUI(true) activates it anew.
		s.stage.ShowAdUI(false);
		AdColony.offered = false;
		OpenWithAdColonyRoll();
		AssertButtons(2, true);
		Assert.False(s.loadingText.activeSelf);
	}

	[Fact]
	public void PanelPollsEveryThreeSecondsUntilTheAdMobAdIsIn() {
		OpenWithAdColonyRoll();
		s.stage.ShowAdUI(false);
		AdColony.offered = false;
		InterstitialAd.offered = false;
		s.stage.ShowAdUI(true);
		// No video and no AdMob ad yet: the buttons keep type 1 from the earlier opening and are
		// off.
		AssertButtons(1, false);
		Assert.True(s.loadingText.activeSelf);
		InterstitialAd.offered = true;
		Host.Frame(2f);
		// Two seconds is short of three, so the panel is still loading.
		Assert.True(s.loadingText.activeSelf);
		Host.Frame(1f);
		// Buttons left at AdColony's type by the earlier opening now ask AdMob.
		AssertButtons(2, true);
		Assert.False(s.loadingText.activeSelf);
	}

	[Fact]
	public void PanelOpenedBeforeTheAdManagerStartsWaitsForItsAd() {
		// Building again without Host.Frame leaves every Start pending, StageManager's included,
		// when the panel opens.
		s = GameScene.Build();
		AdColony.offered = false;
		s.stage.ShowAdUI(true);
		Assert.True(s.loadingText.activeSelf);
		Host.Frame(3f);
		AssertButtons(2, true);
	}

	[Fact]
	public void AdMobRewardHidesThePanelGivesTheRewardAndLoadsTheNextAd() {
		// isWFS is private, so Host.Set reaches it by reflection.
		Host.Set(s.stage, "isWFS", true);
		AdColony.offered = false;
		s.stage.ShowAdUI(true);
		Host.Click(s.adButtons[2]);
		Assert.False(s.adPanel.activeSelf);
		Assert.False(AudioListener.pause);
		Assert.False(s.straight.isAble());
		// Reads the private interstitial field to check which ad was loaded next.
		InterstitialAd next = (InterstitialAd)typeof(AdMobManager).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AdMobManager.Instance);
		Assert.Equal("ca-app-pub-0000000000000000/0000000002", next.adUnitId);
		Assert.True(next.IsLoaded());
	}

	[Fact]
	public void AdColonyRewardHidesThePanelAndGivesTheReward() {
		OpenWithAdColonyRoll();
		// With no AdMob ad, only the video can give the reward.
		InterstitialAd.offered = false;
		Host.Click(s.adButtons[1]);
		Assert.False(s.adPanel.activeSelf);
		// The ball starts at the origin and none of its GameScene positions is the origin, so any
		// move shows here.
		Assert.NotEqual(new Vector3(0, 0, 0), s.ball.transform.position);
	}

	[Fact]
	public void AButtonAtItsLimitStaysDisabled() {
		AdColony.offered = false;
		s.stage.ShowAdUI(true);
		Host.Click(s.adButtons[0]);
		s.stage.ShowAdUI(true);
		// Button 1 has limit 1 and was used once; buttons 2 and 3 have no limit.
		Assert.Equal(new[] { false, true, true }, s.adButtons.Select(b => b.interactable));
	}
}

public class StageTests : SceneTest {
	[Fact]
	public void BackLoadsStageSelectAndKeepsTheAdManager() {
		AdMobManager ads = AdMobManager.Instance;
		Host.Click(s.backButton);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.True(Object.FindObjectOfType<StageManager>() == null);
		// These are Unity's overloads, which treat a destroyed object as null; Assert.NotNull
		// would pass on a destroyed manager.
		Assert.True(ads != null && ads == AdMobManager.Instance);
	}

	[Fact]
	public void ClearBoardComesToTheScreenAndGoesBack() {
		s.clearBoard.moveToScreen();
		// GameScene places the board at (0, 12, -1); coming to the screen keeps its z.
		Assert.Equal(new Vector3(0, 0, -1), s.clearBoard.transform.position);
		Assert.True(s.clearButtons.activeSelf);
		Assert.True(s.clearBoard.GetComponent<AudioSource>().isPlaying);
		s.clearBoard.reset();
		Assert.Equal(new Vector3(0, 12, -1), s.clearBoard.transform.position);
		Assert.False(s.clearButtons.activeSelf);
	}

	[Theory]
	[InlineData("ja-JP", true)]
	[InlineData("zh-CN", true)]
	[InlineData("fr-FR", false)]
	public void ClearWordsFollowTheSystemLanguage(string culture, bool japanese) {
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		s = GameScene.Build();
		Host.Frame(0f);
		Assert.Same(japanese ? s.jpSprite : s.enSprite, s.clearWords.GetComponent<SpriteRenderer>().sprite);
	}
}

public class InkTests : SceneTest {
	[Fact]
	public void PassingAChangerFadesItAndItsPairAndEnablesThePairBefore() {
		s.changerManager.updateDisabled(s.quarter);
		Assert.False(s.half.isAble());
		Assert.Equal((0f, 0f), (Alpha(s.quarter), Alpha(s.half)));
		s.changerManager.updateDisabled(s.circle);
		Assert.True(s.quarter.isAble() && s.half.isAble());
		// Passing Circle restores the Quarter pair: Half is back at alpha 1 while Circle fades to
		// 0.
		Assert.Equal((1f, 0f), (Alpha(s.half), Alpha(s.circle)));
	}

	[Fact]
	public void AChangerThatCannotFadeLeavesTheDisabledPairAlone() {
		s.changerManager.updateDisabled(s.quarter);
		s.straight.canFadeInOut = false;
		s.changerManager.updateDisabled(s.straight);
		Assert.True(s.straight.isAble());
		Assert.False(s.quarter.isAble());
	}

	[Fact]
	public void RecolourTakesOnlyType1ChangersKeepsAlphaAndEnablesTheDisabledPair() {
		s.changerManager.updateDisabled(s.quarter);
		// A half alpha set beforehand shows that recolouring changes only r, g and b.
		GameScene.Effect(s.straight).startColor = new Color(1f, 1f, 1f, 0.5f);
		s.changerManager.ChangeAllChargerColor("black");
		Assert.Equal("black", s.straight.getColor());
		Assert.Equal(palette.getChangerColor("black", "effect") with { a = 0.5f }, GameScene.Effect(s.straight).startColor);
		Assert.Equal(palette.getChangerColor("black", "ripple"), GameScene.Effect(s.circle).transform.FindChild("Ripple").GetComponent<ParticleSystem>().startColor);
		Assert.Equal("red", s.otherType.getColor());
		Assert.Equal(Color.white, GameScene.Effect(s.otherType).startColor);
		Assert.True(s.quarter.isAble() && s.half.isAble());
	}

	[Fact]
	public void SuperChangersFlipBetweenTheirColoursAndRecolourTheirParticles() {
		s.changerManager.ChangeAllSuperChangerColor("black");
		Assert.Equal("black", s.superChanger.getEnabledColor());
		Assert.Equal(palette.getChangerColor("black", "effect"), GameScene.Effect(s.superChanger).startColor);
		s.changerManager.ChangeAllSuperChangerColor("red");
		Assert.Equal("red", s.superChanger.getEnabledColor());
	}

	[Fact]
	public void DisableAllChangerHoldsForItsTimeAndIgnoresASecondCall() {
		s.changerManager.DisableAllChanger(10f);
		Assert.Equal(0f, Alpha(s.straight));
		Host.Frame(5f);
		// Five seconds into the ten comes a second call for 1 s; Circle is still off at 7 s, so
		// the first timer was kept, and everything is back at 10 s.
		s.changerManager.DisableAllChanger(1f);
		Host.Frame(2f);
		Assert.False(s.circle.isAble());
		Host.Frame(3f);
		Assert.True(s.straight.isAble() && s.circle.isAble() && s.quarter.isAble());
		Assert.Equal(1f, Alpha(s.straight));
	}

	[Fact]
	public void ChangersPlayTheirSoundTellTheirKindAndDestroyTheirParent() {
		s.straight.PassEffect();
		Assert.True(s.straight.GetComponent<AudioSource>().isPlaying);
		// A super changer with no AudioSource only has to not throw.
		new GameObject("Silent").AddComponent<ColorChangerSuper>().PassEffect();
		Assert.True(s.straight.IsStraightLine() && !s.circle.IsStraightLine());
		GameObject holder = s.disposable.transform.parent.gameObject;
		s.disposable.DestroySelf();
		Assert.True(holder == null && s.disposable == null);
		// Circle has no parent, so DestroySelf is expected to take the changer itself.
		s.circle.DestroySelf();
		Assert.True(s.circle == null);
	}

	[Fact]
	public void PaletteColoursTheBallByItsStep() {
		Assert.Equal(new Color(0.957f, 0.467f, 0.455f), palette.getColor("red", 2));
		Assert.Equal(new Color(0.51f, 0.50f, 0.67f), palette.getColor("black", 2));
		// Step 5 is outside 1 to 4 and is expected to give white.
		Assert.Equal(Color.white, palette.getColor("red", 5));
		s.ball.ChangeStepRandom();
		Assert.InRange(s.ball.step, 1, 4);
		Assert.Equal(palette.getColor("red", s.ball.step), s.ball.GetComponent<SpriteRenderer>().color);
	}
}
