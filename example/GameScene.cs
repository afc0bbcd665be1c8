using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene of ../shared/JOBS.md, built in code and wired as Unity would load it from a scene file.
/// </summary>
public class GameScene {
	public StageManager stage;
	public GameObject adPanel, loadingText, clearButtons;
	public Button[] adButtons = new Button[3];
	public ColorChangerManager changerManager;
	public ColorChanger straight, circle, quarter, half, otherType, disposable;
	public ColorChangerSuper superChanger;
	public Colorball ball;
	public ClearBoard clearBoard;
	public ClearWords clearWords;
	public Button backButton;
	/// <summary>
	/// Kept as fields so callers can tell, by reference, which of the two sprites ClearWords chose.
	/// </summary>
	public Sprite enSprite = new Sprite(), jpSprite = new Sprite();

	public static GameScene Build() {
		Host.Reset();
		GameScene s = new GameScene();
		s.adPanel = new GameObject("AdPanel");
		// Stays inactive until StageManager.ShowAdUI(true), so AdController and the AdBtn
		// behaviours under it get OnEnable and Start only then.
		s.adPanel.SetActive(false);
		s.loadingText = Child("Loading", s.adPanel);
		GameObject[] btns = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			btns[i] = Child("AdBtn" + (i + 1), s.adPanel);
			s.adButtons[i] = btns[i].AddComponent<Button>();
			AdBtn ab = btns[i].AddComponent<AdBtn>();
			ab.id = i + 1;
			// The first reward may be taken once per stage.
			ab.limit = i == 0 ? 1 : 0;
			// The method is named by string; a name AdBtn lacks makes clicks do nothing, since
			// Host.Send skips methods it cannot find.
			Host.Wire(s.adButtons[i], ab, "OnClick");
		}
		AdController ac = s.adPanel.AddComponent<AdController>();
		// Host.Set finds the field by name, public or private; a name the target class lacks
		// throws NullReferenceException.
		Host.Set(ac, "btns", btns);
		Host.Set(ac, "loadingDesc", s.loadingText);
		s.clearButtons = new GameObject("ClearButtons");
		s.clearButtons.SetActive(false);
		s.stage = new GameObject("StageManager").AddComponent<StageManager>();
		Host.Set(s.stage, "adUI", s.adPanel);
		Host.Set(s.stage, "clearUI", s.clearButtons);

		s.changerManager = new GameObject("ColorChangerManager").AddComponent<ColorChangerManager>();
		s.straight = Changer("Straight", ColorChanger.LineKind.Straight);
		s.circle = Changer("Circle", ColorChanger.LineKind.Circle);
		s.quarter = Changer("Quarter", ColorChanger.LineKind.Quarter);
		s.half = Changer("Half", ColorChanger.LineKind.Half);
		// JobTests expects passing Quarter to fade this Half changer with it.
		Host.Set(s.quarter, "pairChanger", s.half.gameObject);
		s.otherType = Changer("OtherType", ColorChanger.LineKind.Straight);
		// JobTests expects recolouring to leave this type 2 changer untouched.
		s.otherType.type = 2;
		s.disposable = Changer("Disposable", ColorChanger.LineKind.Straight);
		s.disposable.isDisposable = true;
		// Given a parent so that DestroySelf has a holder to take with it, as JobTests expects.
		s.disposable.transform.parent = new GameObject("DisposableHolder").transform;
		GameObject sup = new GameObject("SuperChanger");
		s.superChanger = sup.AddComponent<ColorChangerSuper>();
		s.superChanger.color = new string[] { "red", "black" };
		sup.AddComponent<AudioSource>();
		Ink(sup).AddComponent<InkEffectAnimation>();

		GameObject ball = new GameObject("Colorball");
		ball.AddComponent<SpriteRenderer>();
		s.ball = ball.AddComponent<Colorball>();
		// None of these points is the origin, where the ball starts, so any move ChangePosRandom
		// makes is visible.
		Host.Set(s.ball, "positions", new Vector3[] { new Vector3(-2, 1, 0), new Vector3(2, 1, 0), new Vector3(0, -3, 0) });
		GameObject board = new GameObject("ClearBoard");
		// Off screen above; JobTests expects moveToScreen to bring it to (0, 0, -1) and reset to
		// return it here.
		board.transform.position = new Vector3(0, 12, -1);
		board.AddComponent<AudioSource>();
		s.clearBoard = board.AddComponent<ClearBoard>();
		GameObject words = new GameObject("ClearWords");
		words.AddComponent<SpriteRenderer>();
		s.clearWords = words.AddComponent<ClearWords>();
		// Blank placeholders for the two sprites.
		Host.Set(s.clearWords, "enImg", s.enSprite);
		Host.Set(s.clearWords, "jpImg", s.jpSprite);
		GameObject back = new GameObject("BackBtn");
		s.backButton = back.AddComponent<Button>();
		Host.Wire(s.backButton, back.AddComponent<BackBtn>(), "Back");
		return s;
	}

	/// The Effect particle system of a changer's ink.
	public static ParticleSystem Effect(Component changer) {
		// FindChild gives null for a missing child, so a component without the Ink hierarchy
		// throws NullReferenceException here.
		return changer.transform.FindChild("Ink").FindChild("Effect").GetComponent<ParticleSystem>();
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static ColorChanger Changer(string name, ColorChanger.LineKind kind) {
		GameObject go = new GameObject(name);
		ColorChanger c = go.AddComponent<ColorChanger>();
		Host.Set(c, "kind", kind);
		go.AddComponent<AudioSource>();
		GameObject ink = Ink(go);
		// Straight gets InkEffectAnimation and Circle gets InkEffectCircleAnimation; Quarter and
		// Half fall through to CurveInk, and all three set alpha through
		// InkEffectAnimation.SetInkAlpha.
		if (kind == ColorChanger.LineKind.Straight) {
			ink.AddComponent<InkEffectAnimation>();
		} else if (kind == ColorChanger.LineKind.Circle) {
			ink.AddComponent<InkEffectCircleAnimation>();
		} else {
			ink.AddComponent<CurveInk>();
		}
		return c;
	}

	static GameObject Ink(GameObject changer) {
		GameObject ink = Child("Ink", changer);
		ink.tag = "inkEffectNormal";
		// Effect and Ripple must keep these names, since SetInkAlpha and Effect look them up by
		// name.
		GameObject effect = Child("Effect", ink);
		effect.AddComponent<ParticleSystem>();
		Child("Ripple", effect).AddComponent<ParticleSystem>();
		return ink;
	}
}
