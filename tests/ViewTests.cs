/*
 * Checks the HUD and garage views, which Scene.View fills with one object for each widget field
 * and three for each array. Because each object holds a caption label as its first child, label
 * texts can be read with GetChild(0) or GetComponentInChildren. The rest checks ornament placement
 * and the Delete component.
 */
using UnityEngine;
using Xunit;

public class ViewTests {

	[Fact]
	public void HudShowsTheMatch(){
		Scene.New();
		GameWinView hud = Scene.Hud;
		// 125 s shows as minutes and zero-padded seconds, "2:05".
		hud.ShowLeftTime(125);
		Assert.Equal("2:05", hud.time.text);
		hud.ShowRedNum(4);
		hud.ShowBlueNum(17);
		// Index 0 holds the units digit and index 1 the tens, so 17 shows B1 then B7.
		Assert.Equal("R4", hud.redNumSprites[0].spriteName);
		Assert.Equal("B1", hud.blueNumSprites[1].spriteName);
		Assert.Equal("B7", hud.blueNumSprites[0].spriteName);
		hud.SetBoostValue(1);
		Assert.True(hud.boostFull.enabled);
		hud.SetBoostValue(0);
		Assert.Equal("jiashu_anniu2", hud.boostLogo.spriteName);
		hud.SetPropIcon(PropType.NULL);
		Assert.False(hud.propIcon.enabled);
		hud.ShowCountDown(3);
		Assert.Equal("3", hud.uiStateSprite.spriteName);
		hud.GameOver(true);
		// GameOver writes its text into the caption label under the sprite's object.
		Assert.Equal("你赢了", hud.gameOverSprite.transform.GetChild(0).GetComponent<UILabel>().text);
		hud.ShowStopTime(4);
		Assert.Equal("4", hud.timeStopLabel.text);
		hud.SetTut(false);
		Assert.False(hud.joystic.gameObject.active || hud.propBt.active);
	}

	[Fact]
	public void ShowRestartsARunningCooldown(){
		Scene.New();
		GameWinView hud = Scene.Hud;
		// A 10 s cooldown ending 10 s from now. With the HUD inactive for 5 s, the fill stays at 1
		// until Show recomputes it to 0.5.
		hud.StartPropCD(10, Time.time + 10);
		hud.gameObject.active = false;
		Scene.Run(5);
		Assert.Equal(1, hud.propCD.fillAmount, 1);
		hud.Show();
		Assert.Equal(0.5f, hud.propCD.fillAmount, 1);
		hud.EndPropCD();
		Assert.False(hud.propCD.enabled);
	}

	[Fact]
	public void OneDigitScoresHideTheTensDigit(){
		Scene.New();
		GameWinView hud = Scene.Hud;
		hud.ShowRedNum(12);
		// After a two-digit score, a one-digit score disables the tens sprite.
		hud.ShowRedNum(3);
		hud.ShowBlueNum(12);
		hud.ShowBlueNum(3);
		Assert.Equal("R3", hud.redNumSprites[0].spriteName);
		Assert.False(hud.redNumSprites[1].enabled || hud.blueNumSprites[1].enabled);
	}

	[Fact]
	public void CountdownUsesTheFirstSpriteAndBannersTheSecond(){
		Scene.New();
		GameWinView hud = Scene.Hud;
		// The width of 1000 and the tween added here let the test see that the banner resets the
		// width to 800 and restarts the tween at factor 0.
		hud.uiStateSprite2.width = 1000;
		TweenAlpha tween = hud.uiStateSprite2.gameObject.AddComponent<TweenAlpha>();
		Scene.Run(1);
		// A count event following the goal banner does not change the first sprite, which keeps
		// "3".
		hud.ShowUIState(GameStateEvent.Count3);
		hud.ShowUIState(GameStateEvent.Goal);
		Assert.Equal("3", hud.uiStateSprite.spriteName);
		Assert.Equal("GOAL01", hud.uiStateSprite2.spriteName);
		Assert.Equal(800, hud.uiStateSprite2.width);
		Assert.Equal(80, hud.uiStateSprite2.height);
		Assert.True(tween.enabled && tween.factor == 0);
	}

	[Fact]
	public void GarageShowsItemsAndSwitchesThem(){
		Scene.New();
		GarageView view = Scene.View<GarageView>();
		// Links the window back to the view before the step.
		view.Window.view = view;
		Host.Step(0.02f);
		Assert.Equal("比赛", view.matchBt.GetComponentInChildren<UILabel>().text);
		view.SetBPValue(120, 100);
		// The value 100 against 120 shows as the first value and the difference, "120(-20)".
		Assert.Equal("120(-20)", view.bpLabel.text);
		view.ShowItemInfo(false);
		view.ShowItemInfo("fast");
		Assert.True(view.itemInfoLabel.gameObject.active);
		Assert.Equal("fast", view.itemInfoLabel.text);
		view.ShowBuy(1, 500);
		Assert.False(view.unitGO[0].active || view.unitGO[2].active);
		view.SetSlider(0, 0.6f, -0.2f);
		// The yellow slider shows 0.6 plus the -0.2 change, which is 0.4. The red slider shows
		// 0.6.
		Assert.Equal(0.4f, view.slider_yellow[0].value, 3);
		Assert.Equal(0.6f, view.slider_red[0].value);
		// Going left from the first collection wraps to the third. Three steps right come back to
		// it.
		view.OnChangeLeft();
		Assert.True(view.itemsCollects[2].gameObject.active);
		Assert.False(view.itemsCollects[0].gameObject.active);
		view.OnChangeRight();
		view.OnChangeRight();
		view.OnChangeRight();
		Assert.True(view.itemsCollects[2].gameObject.active);
		TutorialManager.isInTut = true;
		// During the tutorial, a right change leaves the index at 2.
		view.OnChangeRight();
		Assert.Equal(2, view.Window.itemIndex);
	}

	[Fact]
	public void OrnamentsTakeTheirCarsRow(){
		Scene.New();
		GameObject car = new GameObject("car");
		car.AddComponent<RGKCar_Setup>().carIndex = 2;
		OrnamentPos four = Scene.Child(car, "or4").AddComponent<OrnamentPos>();
		OrnamentPos six = Scene.Child(car, "or6").AddComponent<OrnamentPos>();
		six.orIdx = 6;
		foreach(OrnamentPos o in new[]{ four, six }){
			o.part1 = Scene.Child(o.gameObject, "part1").transform;
			o.part2 = Scene.Child(o.gameObject, "part2").transform;
		}
		Host.Step(0.02f);
		Assert.Equal(0.84f, four.part2.localPosition.z);
		// An angle of -17.74 degrees reads back as 342.26 from localEulerAngles.
		Assert.Equal(360 - 17.74f, four.part2.localEulerAngles.x, 2);
		Assert.Equal(-0.72f, six.part1.localPosition.x);
	}

	[Fact]
	public void DeleteRemovesItsObjectOnlyInShotBallsMatch(){
		Scene.New();
		GameObject kept = new GameObject("kept");
		kept.AddComponent<Delete>();
		Host.Step(0.02f);
		GlobalData.gameType = GameType.ShotBallsMatch;
		GameObject gone = new GameObject("gone");
		gone.AddComponent<Delete>();
		Host.Step(0.02f);
		// Delete keeps its object in a normal game and destroys it only in a shot-balls match.
		Assert.True(kept);
		Assert.False(gone);
	}
}
