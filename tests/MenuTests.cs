using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TitleThenTapToContinueShowsTheGarageWithTheSavedCoins()
	{
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 1234);
		Host.Load("Menu");
		Host.Wait(4);
		Assert.True(GameObject.Find("taptocontinue").activeSelf);
		Assert.Equal(0, Find<GUITexture>("upgrade_btn").color.a);

		TapOn("taptouch");
		Host.Wait(4);
		Assert.Null(GameObject.Find("taptocontinue"));
		Assert.Equal(1, Find<GUITexture>("upgrade_btn").color.a);
		Assert.Equal(1, Find<GUITexture>("settings_btn").color.a);
		Assert.Equal(1, Find<GUITexture>("availablemoney_gui").color.a);
		GUIText money = Find<GUIText>("AvailableMoney_txt");
		Assert.Equal("$1234", money.text);
		Assert.Equal(1, money.material.color.a);
	}
}
