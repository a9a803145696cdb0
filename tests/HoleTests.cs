using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HoleTests : Play
{
	[Fact]
	public void SceneStartSpawnsTheBallCameraGuiAndJoystickOnce()
	{
		PlayerPrefs.SetInt("soundToggle", 1);
		GUIController gui = LoadHole();
		GameObject kept = GameObject.FindWithTag("game");
		Assert.Equal(new Vector3(0, 0.2f, 0).ToString(), Ball.transform.position.ToString());
		Assert.Equal(Ball.transform.position.ToString(), GameObject.FindWithTag("camController").transform.position.ToString());
		Assert.NotNull(GameObject.FindWithTag("tPad"));
		Assert.False(gui.finishGO.activeSelf || gui.failGO.activeSelf || gui.menuPause.activeSelf || gui.masterStore.activeSelf);
		Assert.Equal("soundOff", gui.soundButtonSprite.sprite);
		Assert.Equal(0, AudioListener.volume);

		PlayerPrefs.SetInt("soundToggle", 0);
		PlayerPrefs.SetInt("isSkillz", 1);
		PlayerPrefs.SetInt("isCash", 1);
		gui = LoadHole();
		Assert.Same(kept, GameObject.FindWithTag("game"));
		Assert.Single(Engine.scene, o => o.tag == "game");
		Assert.Single(Engine.scene, o => o.tag == "music");
		Assert.Equal("Abort", gui.menuButtonSprite.sprite);
		Assert.False(gui.guiSkillzHiddenObjects[0].activeSelf);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AShotFiresAlongTheBallCameraAndIsCounted()
	{
		GUIController gui = LoadHole();
		Renderer arrow = GameObject.FindWithTag("gameArrow").renderer;
		Vector3 aim = GameObject.FindWithTag("ballCam").transform.forward;
		gui.hitButton();
		Engine.Run(1);
		float power = ballControl.hitPower;
		Assert.InRange(power, 8.5f, 9.5f);
		gui.hitButton();
		Engine.Frame();
		Rigidbody body = Ball.rigidbody;
		Vector3 flat = new Vector3(aim.x, 0, aim.z).normalized;
		Assert.Equal(0, body.velocity.y);
		Assert.InRange(body.velocity.x / flat.x, power * 0.9f, power);
		Engine.Frame();
		Assert.Equal("invisible", arrow.material.name);
		Assert.Equal(0, game.noOfHits);
		Engine.Run(0.05f);
		Assert.Equal(1, game.noOfHits);

		gui.hitButton();
		Assert.False(gui.hitIsActive);
		while (!Ball.CheckSpeed()) Engine.Frame();
		Engine.Frame();
		Assert.Equal("arrow", arrow.material.name);
		Assert.Equal(0, ballControl.hitPower);
		Assert.Equal(1, game.noOfHits);
	}

	[Fact]
	public void TheMeterRisesToEighteenThenFallsToZeroAndRisesAgain()
	{
		GUIController gui = LoadHole();
		gui.hitButton();
		float top = 0;
		for (int i = 0; i < 90; i++) { Engine.Frame(); top = Math.Max(top, ballControl.hitPower); }
		Assert.InRange(top, 18, 18.4f);
		Assert.True(Ball.powerDown);
		Assert.InRange(ballControl.hitPower, 8.5f, 9.5f);
		Engine.Run(2);
		Assert.False(Ball.powerDown);
		Assert.InRange(ballControl.hitPower, 8.5f, 9.5f);
	}
}
