using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PagesAndMissionChoiceShowTheMissionText()
    {
        var m = LoadMenu();
        m.Canvas.ChangePanel(1);
        Assert.True(m.Page2.activeSelf);
        m.Canvas.ChangePanel(2);
        Assert.True(m.Page3.activeSelf);
        Assert.Equal("Story Mode", m.GameTypeText.text);
        m.Canvas.missionselect(1);
        Assert.Equal("Select a level first ", m.DetailsText.text);
        m.Canvas.Leveltextchange(2);
        m.Canvas.missionselect(1);
        Assert.Equal("Level : 2", m.LevelText.text);
        Assert.Equal(m.LevelTexts.Level2[0], m.DetailsText.text);
    }
}
