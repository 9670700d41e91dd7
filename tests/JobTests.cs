using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>
/// One test a job of the design, each played from the start as a player would.
/// </summary>
public class JobTests
{
    [Fact]
    public void Menu_ShowsTheCursor_PlayLoadsTheGame_QuitEnds()
    {
        Cursor.visible = false;
        Player.OpenMenu();
        Assert.Contains("cursor shown", Player.Type("show"));
        Assert.Contains("scene: Main Game", Player.Type("ui Play"));
        Player.OpenMenu();
        Assert.False(Program.Command("ui Quit"));
    }

    [Fact]
    public void Settings_SetTheMixerSoundsAndDisplay_AndShowOnTheNextMenu()
    {
        Player.OpenMenu();
        string heard = Player.Type("ui Volume -20", "ui Fullscreen off", "ui Resolution 0", "ui SFX off", "ui Music off");
        Assert.Contains("sound: Hover\nsound: Click", heard.Replace("\r", ""));
        Player.Get<SettingsMenu>("Canvas").audioMixer.GetFloat("volume", out float volume);
        Assert.Equal(-20, volume);
        Assert.False(Screen.fullScreen);
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.DoesNotContain("sound:", Player.Type("ui Play", "press escape", "ui Menu", "wait 0.1"));
        Assert.Equal("off", Player.Shown("toggle Music"));
        Assert.Equal("off", Player.Shown("toggle SFX"));
        Assert.Equal("-20 of 0", Player.Shown("slider Volume"));
        Assert.Contains("sound: Music Day 2", Player.Type("ui Music on"));
    }

    [Fact]
    public void Music_PlaysDayMusic_ThenTheNightTrackAtNight()
    {
        Player.OpenMenu();
        string heard = Player.Type("show", "ui Play", "wait 300");
        int dayMusic = heard.IndexOf("sound: Music Day 2");
        Assert.True(dayMusic > 0);
        Assert.True(heard.IndexOf("sound: Music 2") > dayMusic);
    }

    [Fact]
    public void Moving_StaysOnTheMap_StopsWhilePaused_AndTheHandAims()
    {
        Player.OpenGame();
        Player.Type("mouse 0 5", "hold d 7", "hold w 5");
        Assert.Equal("(18.40, 13.40) turned 90: holdingSwords", Player.Shown("sprite Hand"));
        Player.Type("press escape", "hold sa 1", "mouse -5 0");
        Assert.Equal("(18.40, 13.40) turned 90: holdingSwords", Player.Shown("sprite Hand"));
        Player.Type("press escape", "hold s 1", "mouse 18.4 5", "wait 0.1");
        Assert.Equal("(18.40, 10.40) turned -90: holdingSwords", Player.Shown("sprite Hand"));
    }

    [Fact]
    public void Gathering_HitsGiveBerriesStoneAndWood()
    {
        Player.OpenGame();
        Assert.Contains("sound: Hitting bush", Player.Type("mouse 0 5", "hold w 0.5", "click", "wait 1"));
        Assert.Contains("sound: Stone hit", Player.Type("hold s 0.5", "mouse -8 0", "hold a 0.5", "click", "wait 1"));
        Assert.Contains("sound: Hit Tree", Player.Type("mouse 8 0", "hold d 1", "click", "wait 1"));
        Assert.Equal("1", Player.Shown("text BerryCount"));
        Assert.Equal("1", Player.Shown("text StoneCount"));
        Assert.Equal("1", Player.Shown("text WoodCount"));
    }
}
