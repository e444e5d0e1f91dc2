using System.Linq;
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
    // The block types and the 162 levels load; the intro can't be skipped in its first 60
    // frames, then Space ends it on the Menu panel (demo warning) with the main music playing.
    [Fact]
    public void IntroPlaysIntoTheMenu()
    {
        Assert.Equal(162, csLevelManager.levelData.Count);
        csLevelData first = csLevelManager.levelData[0];
        Assert.Equal(("Wrap Artist", 2, 0), (first.title, first.catTarget, first.goldTarget));
        Assert.Equal(52, csStatics.blockTypes.Count);
        string printed = output + Run("wait 50", "key Return");
        Assert.Contains("scene Anim_Darkness", output);
        ToMenu();
        Assert.Contains("Canvas/Panel_Menu/Text_DemoWarning: Demo version", output);
        printed += output + Run("wait 20");
        Assert.Equal("MusicManager: play SFX/Music/russianMaze_full",
            printed.Split('\n').Last(l => l.StartsWith("MusicManager:")));
    }
}
