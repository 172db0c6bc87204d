/*
 * Tests of GuiBoutton's menu: buttons at x -3, 0 and 3 stand for Credit, Quit and Play, a click is
 * a mouse position plus one pressed frame, and the facts read sprites, the recorded level or quit
 * request and the credits' sorting order.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	GuiBoutton menu;
	Sprite[] sprites = { new Sprite (), new Sprite () };

	// The main camera at the origin with size 5: a world unit is 60 pixels from the screen's
	// centre (400, 300).
	public MenuTests () {
		Place (0, 0, "MainCamera").AddComponent<Camera> ();
		menu = Place (0, 0).AddComponent<GuiBoutton> ();
		menu.spCredit = Button (-3);
		menu.spQuit = Button (0);
		menu.spPlay = Button (3);
		menu.CREDIT = Place (0, 0).AddComponent<SpriteRenderer> ();
		menu.spriteCr = menu.spriteQu = menu.spritePl = sprites;
	}

	SpriteRenderer Button (float x) {
		GameObject button = Place (x, 0);
		button.AddComponent<BoxCollider2D> ().size = new Vector2 (2, 1);
		return button.AddComponent<SpriteRenderer> ();
	}

	void Click (float x) {
		// World x maps to pixel 400 + 60x, so Click (3) puts the mouse at (580, 300), on the Play
		// button, whose 2-wide box spans x 2 to 4.
		Input.mousePosition = new Vector3 (400 + x * 60, 300, 0);
		Input.Press (KeyCode.Mouse0);
		Engine.Step (1 / 60f);
	}

	[Fact]
	public void ButtonsShowHoverAndPlayQuitAndCreditWork () {
		Click (3);
		Assert.Same (sprites[1], menu.spPlay.sprite);
		Assert.Same (sprites[0], menu.spQuit.sprite);
		Assert.Equal ("NiveauFinal", Application.loadedLevelName);
		Click (0);
		Assert.True (Application.quitRequested);
		Click (-3);
		Assert.Equal (50, menu.CREDIT.sortingOrder);
		Input.Press (KeyCode.Escape);
		Engine.Step (1 / 60f);
		Assert.Equal (-50, menu.CREDIT.sortingOrder);
	}

	[Fact]
	public void WhileTheCreditsShowOnlyEscapeCountsAndAClickOutsideDoesNothing () {
		menu.CREDIT.sortingOrder = 50;
		Click (3);
		Assert.Null (Application.loadedLevelName);
		Assert.Null (menu.spPlay.sprite);
		Input.Press (KeyCode.Escape);
		Engine.Step (1 / 60f);
		// x 6 lies past every button's box.
		Click (6);
		Assert.Null (Application.loadedLevelName);
		Assert.False (Application.quitRequested);
		Assert.Equal (-50, menu.CREDIT.sortingOrder);
		Assert.Same (sprites[0], menu.spPlay.sprite);
	}
}
