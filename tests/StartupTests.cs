using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
    [Fact]
    public void IntroPlaysIntoTheMenu()
    {
        Assert.Equal(162, csLevelManager.levelData.Count);
        Assert.Equal(52, csStatics.blockTypes.Count);
        ToMenu();
        Assert.Contains("Demo", output);
    }
}
