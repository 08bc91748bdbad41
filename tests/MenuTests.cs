/*
 * Tests the vehicle-select menu, the score-gated upgrade offer and the Utils helpers. Each test
 * builds its objects in code, drives them through their click handlers or by advancing frames with
 * Engine.Frame, and then checks active flags, saved prefs, the loaded level and the played sounds.
 */
using OldUtils;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ArrowsSwapVehiclesUpToBothEndsAndSelectSavesAndLoadsTheNextLevel()
    {
        VehicleSelectionScript menu = Make<VehicleSelectionScript>("menu");
        AudioSource audio = menu.gameObject.AddComponent<AudioSource>();
        menu.ClickSound = new AudioClip();
        menu.TotalVehicles = 3;
        menu.Vehicles = new[] { new GameObject("vehicle0"), Hidden("vehicle1"), Hidden("vehicle2") };
        menu.Specifications = new[] { new GameObject("spec0"), Hidden("spec1"), Hidden("spec2") };
        menu.LeftArrow = new GameObject("left");
        menu.RightArrow = new GameObject("right");
        // Starting on level 2 lets the test show that select loads level 3 and that back then
        // returns to 2.
        Application.loadedLevel = 2;
        // The first frame runs the menu's startup. With vehicle 0 shown, there is nothing to the
        // left, so the left arrow is expected to hide.
        Engine.Frame();
        Assert.False(menu.LeftArrow.activeSelf);
        Assert.True(menu.RightArrow.activeSelf);

        // Two right clicks go from index 0 to 2, the last of TotalVehicles = 3, so the right arrow
        // must hide and the left one show.
        menu.RightArrowClick();
        menu.RightArrowClick();
        Engine.Frame();
        Assert.True(menu.Vehicles[2].activeSelf && menu.Specifications[2].activeSelf && menu.LeftArrow.activeSelf);
        Assert.False(menu.Vehicles[1].activeSelf || menu.Specifications[1].activeSelf || menu.RightArrow.activeSelf);

        menu.LeftArrowClick();
        Engine.Frame();
        Assert.True(menu.Vehicles[1].activeSelf && menu.Specifications[1].activeSelf && menu.RightArrow.activeSelf);
        Assert.False(menu.Vehicles[2].activeSelf || menu.Specifications[2].activeSelf);

        menu.SelectBtnClick();
        // One left click from 2 leaves index 1, and select stores that index under "Vehicle".
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal(3, Application.loadedLevel);
        menu.BackBtnClick();
        Assert.Equal(2, Application.loadedLevel);
        // Five clicks in all (right, right, left, select, back) must each play ClickSound once.
        // FindAll counts only that clip.
        Assert.Equal(5, audio.played.FindAll(c => c == menu.ClickSound).Count);
    }

    [Fact]
    public void ScoreBandsOpenTheirUpgradeButton()
    {
        // Each pair is a score and the index of the button expected open (paint 0, tyre 1, vehicle
        // 2), or -1 for none. For example, 2999 is just below the 3000 band, so nothing opens.
        foreach ((int score, int shown) in new[] { (2999, -1), (3000, 0), (4000, 1), (7000, 2) })
        {
            PlayerPrefs.SetInt("Score", score);
            GameObject offer = Hidden("offer");
            UpgradeItem item = offer.AddComponent<UpgradeItem>();
            item.UpgradeDialoug = Hidden("dialog");
            item.PaintBtn = Hidden("paint");
            item.TyreBtn = Hidden("tyre");
            item.VehicleBtn = Hidden("vehicle");
            // The offer stays hidden until every field is set, so its activation sees a complete
            // item.
            offer.SetActive(true);
            Assert.Equal(shown >= 0, item.UpgradeDialoug.activeSelf);
            Assert.Equal(new[] { shown == 0, shown == 1, shown == 2 }, new[] { item.PaintBtn.activeSelf, item.TyreBtn.activeSelf, item.VehicleBtn.activeSelf });
            if (shown == 2)
            {
                item.SkipBtnClick();
                Assert.False(item.UpgradeDialoug.activeSelf);
                item.UpgradeStore();
                Assert.Equal("GarageScene", Application.loadedLevelName);
            }
        }
    }

    [Fact]
    public void UtilsScaleFromTheLayoutAndSeeTheBackKey()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        // 400 maps to 960 on a 1920-wide screen, half the width. Both helpers therefore scale as
        // if the layout were 800 wide and, by the next line, 480 tall.
        Assert.Equal((960f, 960f), (Utils.getX(400), Utils.percX(400)));
        Assert.Equal((540f, 540f), (Utils.getY(240), Utils.percY(240)));

        Input.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        // A key-down lasts one frame, so after the frame advances the back key no longer reads as
        // pressed.
        Engine.Frame();
        Assert.False(new Utils().isBackKeyPressed());
    }
}
