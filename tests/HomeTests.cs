/*
 * Drives the home and level-select screens with button clicks and the Escape key, then checks
 * which panels are active, the button sprites, the saved PlayerPrefs values and the time scale.
 * Each test sets PlayerPrefs before Load, so the scene starts from those values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void HomeTogglesSoundAndMusicExitsAndTapsToLevelSelect()
    {
        Load();
        Click("btnSound");
        Click("btnMusic");
        Assert.Equal("sound_off", Get<Image>("btnSound").sprite.name);
        Assert.Equal("music_off", Get<Image>("btnMusic").sprite.name);
        // The default of 1 makes a missing key fail the check, so a 0 here proves the toggle wrote
        // the key.
        Assert.Equal(0, PlayerPrefs.GetInt("enable_sound", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("enable_music", 1));
        Click("btnExit");
        Assert.True(Active("ExitDialog"));
        Click("btnExitNo");
        Assert.False(Active("ExitDialog"));
        Click("btnTapToPlay");
        // Wait(1) runs 30 frames of 1/30 s, letting the screen change finish before the panels are
        // checked.
        Wait(1);
        Assert.True(Active("LevelSelectUI"));
        Assert.False(Active("HomeUI"));
    }

    [Fact]
    public void LevelSelectOpensMapsUpToTheUnlockedOneAndBackReturnsHome()
    {
        PlayerPrefs.SetInt("unlock_map", 2);
        Load();
        Click("btnTapToPlay");
        Wait(1);
        for (int i = 0; i < 4; i++)
        {
            // With unlock_map at 2, i = 0, 1 and 2 expect a pressable button and i = 3 expects one
            // that is not, while every btnMapFake stays hidden.
            Assert.Equal(i <= 2, Get<Button>("btnMap" + i).interactable);
            Assert.False(Active("btnMapFake" + i));
        }
        Click("btnBack");
        Assert.True(Active("HomeUI"));
        Assert.False(Active("LevelSelectUI"));
    }

    [Fact]
    public void BackKeyActsOnHomeMapAndShop()
    {
        // unlock_map 1 makes btnMap1 pressable, which Click asserts before pressing it.
        PlayerPrefs.SetInt("unlock_map", 1);
        Load();
        // Escape acts on whatever screen is open: at home it opens and closes the exit dialog, in
        // a map it toggles the pause dialog with its timeScale, and over the shop it closes the
        // shop.
        Key(KeyCode.Escape);
        Assert.True(Active("ExitDialog"));
        Key(KeyCode.Escape);
        Assert.False(Active("ExitDialog"));
        Click("btnTapToPlay");
        Wait(1);
        Click("btnMap1");
        Wait(3);
        Key(KeyCode.Escape);
        Assert.True(Active("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.Escape);
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Click("btnShop");
        Assert.True(Active("Shop"));
        Key(KeyCode.Escape);
        Assert.False(Active("Shop"));
    }
}
