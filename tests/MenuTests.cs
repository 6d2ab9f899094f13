using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void FirstRunSavesTheDefaultsAndShowsTheTotalScore()
	{
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFXvoulme"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Musicvoulme"));
		Assert.Equal("car1", PlayerPrefs.GetString("Carname"));
		Assert.Equal("Total Score : 0", Text("Score_Text"));
	}
}
