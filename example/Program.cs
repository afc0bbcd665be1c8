/*
 * Drives the built scene through one scripted session and prints a line per check. It covers ink
 * fading and recolouring, the timed disabling of changers, sounds and destroying, palette colours,
 * the ad panel with both ad sources, the clear board and words, and the back button. Main calls
 * scene methods directly but advances time and clicks only through Host, so Starts and coroutines
 * run only when Host.Frame reaches them. The ad part depends on call order: the seeded first roll,
 * then the AdColony and AdMob offer flags switched between openings.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Does the host's part: loads the game scene, runs frames and clicks, and reaches each job of
/// ../shared/JOBS.md once through its real entry point.
/// </summary>
public static class Program {

	static float Alpha(Component c) {
		// 0 is a hidden line and 1 a shown one, as SetInkAlpha writes them.
		return GameScene.Effect(c).startColor.a;
	}

	static string Panel(GameScene s) {
		string text = "loading text " + (s.loadingText.activeSelf ? "shown" : "hidden") + ";";
		foreach (UnityEngine.UI.Button b in s.adButtons) {
			// Type 1 is AdColony and 2 is AdMob, per AdBtn.
			text += " button " + b.GetComponent<AdBtn>().id + " type " + b.GetComponent<AdBtn>().type + (b.interactable ? " on" : " off");
		}
		return text;
	}

	public static void Main() {
		// A fixed seed, so that the first roll of the ad panel picks AdColony.
		UnityEngine.Random.InitState(1);
		GameScene s = GameScene.Build();
		// Sends the pending Start messages, StageManager's among them, which starts the ad manager
		// before the panel opens.
		Host.Frame(0f);

		s.changerManager.updateDisabled(s.quarter);
		Console.WriteLine($"1. quarter passed: quarter able {s.quarter.isAble()}, its pair able {s.half.isAble()}, ink alpha {Alpha(s.quarter)}");
		s.changerManager.updateDisabled(s.circle);
		Console.WriteLine($"1. circle passed: circle able {s.circle.isAble()} (alpha {Alpha(s.circle)}), quarter pair able again {s.quarter.isAble() && s.half.isAble()}");
		s.changerManager.ChangeAllChargerColor("black");
		Console.WriteLine($"2. recoloured black: straight {s.straight.getColor()}, type 2 {s.otherType.getColor()}, circle able again {s.circle.isAble()}, effect {GameScene.Effect(s.straight).startColor}");
		s.changerManager.ChangeAllSuperChangerColor("black");
		Console.WriteLine($"3. super changer now {s.superChanger.getEnabledColor()}, next {s.superChanger.getNextColor()}");
		s.changerManager.DisableAllChanger(10f);
		Console.WriteLine($"4. all changers off: straight able {s.straight.isAble()}, straight ink alpha {Alpha(s.straight)}");
		// Advances game time by 10 s so coroutines waiting that long resume; JobTests expects the
		// changers back on by then.
		Host.Frame(10f);
		Console.WriteLine($"4. after 10 s: straight able {s.straight.isAble()}, straight ink alpha {Alpha(s.straight)}");
		s.straight.PassEffect();
		// Taken first, since the holder is reached through the changer's parent; afterwards both
		// are tested with ==, which reports destroyed objects as null.
		GameObject holder = s.disposable.transform.parent.gameObject;
		s.disposable.DestroySelf();
		Console.WriteLine($"5. pass sound played {s.straight.GetComponent<AudioSource>().isPlaying}, straight {s.straight.IsStraightLine()}, disposable {s.disposable.IsDisposable()}, destroyed with its holder {s.disposable == null && holder == null}");
		Console.WriteLine($"6. red step 3 {ColorManager.getInstance.getColor("red", 3)}, ball shows {s.ball.GetComponent<SpriteRenderer>().color}");

		s.stage.ShowAdUI(true);
		Console.WriteLine("7. ad panel opened with AdColony videos: " + Panel(s));
		Host.Click(s.adButtons[1]);
		Console.WriteLine($"9. AdColony video 2 watched: panel shown {s.adPanel.activeSelf}, ball moved to {s.ball.transform.position}");
		// With both offers off, the reopened panel has no ad to use and shows its loading text.
		AdColony.offered = false;
		InterstitialAd.offered = false;
		s.stage.ShowAdUI(true);
		Console.WriteLine("7. ad panel opened while AdMob loads: " + Panel(s));
		InterstitialAd.offered = true;
		// JobTests expects the panel to find the AdMob ad once three seconds of game time have
		// passed.
		Host.Frame(3f);
		Console.WriteLine("7. 3 s later the ad is in: " + Panel(s));
		Host.Click(s.adButtons[0]);
		Console.WriteLine($"8. AdMob ad 1 closed: panel shown {s.adPanel.activeSelf}, sound paused {AudioListener.pause}, ball step {s.ball.step} shows {s.ball.GetComponent<SpriteRenderer>().color}, next ad ready {AdMobManager.Instance.IsAdReady()}");
		// Button 1 has a limit of 1 and was just used once, so it is expected off.
		s.stage.ShowAdUI(true);
		Console.WriteLine("7. reopened, button 1 at its limit: " + Panel(s));

		s.clearBoard.moveToScreen();
		Console.WriteLine($"11. clear board at {s.clearBoard.transform.position}, clear buttons shown {s.clearButtons.activeSelf}, sound played {s.clearBoard.GetComponent<AudioSource>().isPlaying}");
		s.clearBoard.reset();
		Console.WriteLine($"11. reset: board at {s.clearBoard.transform.position}, clear buttons shown {s.clearButtons.activeSelf}");
		Sprite shown = s.clearWords.GetComponent<SpriteRenderer>().sprite;
		Console.WriteLine($"12. system language {Application.systemLanguage}: clear words show the {(shown == s.jpSprite ? "Japanese" : "English")} sprite");
		// Captured before the click, so the comparison afterwards shows the same instance outlived
		// LoadLevel.
		AdMobManager ads = AdMobManager.Instance;
		Host.Click(s.backButton);
		Console.WriteLine($"10. back: scene {Application.loadedLevelName}, stage manager gone {UnityEngine.Object.FindObjectOfType<StageManager>() == null}, ad manager kept {ads == AdMobManager.Instance && ads != null}");
	}
}
