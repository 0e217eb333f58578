using UnityEngine;
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void StartOpensTheLevelSelection () {
		Run ("click StartButtonClick");
		Assert.Equal ("LevelSelectionScene", Application.loadedLevelName);
	}
}
