/*
 * Drives the pause menus with press commands. ARMS sets Time.timeScale to 0 and lists the weapons
 * with their ammo, and choosing one sets menu.arma and restores a scale of 1. ITEMS lists the
 * items, and USE KIT spends menu.ration to refill contadorvidas.toques. When the kit is held as
 * the item, it heals by itself once lives fall to 2.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ArmsPausesAndChoosingAWeaponSetsItAndResumes()
    {
        Game game = Run.Start(1);
        Assert.Contains("box Gun Supressor  :0", game.Command("frames 1"));
        string screen = game.Command("press ARMS");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("button AK-47 :0", screen);
        // Rpg-7 is not listed while balasstinger is 0, and setting 30 rounds below makes it appear
        // with its count.
        Assert.DoesNotContain("Rpg-7", screen);
        game.Command("press AK-47");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("box AK-47 :0", game.Command("frames 1"));
        menu.balasstinger = 30;
        Assert.Contains("button Rpg-7 :30", game.Command("press ARMS"));
        game.Command("press Rpg-7");
        screen = game.Command("frames 2");
        // Rpg-7 is arma 3, which switches to first person: Crosshair is shown, FirstPersonControl
        // is enabled, and FirstPersonCamera replaces the third-person camera.
        Assert.Equal(3, menu.arma);
        Assert.Contains("gui Crosshair", screen);
        Assert.True(Run.Find("Snake").GetComponent<FirstPersonControl>().enabled);
        Assert.Contains("camera FirstPersonCamera", screen);
        Assert.DoesNotContain("camera ThirdPersonCamera", screen);
    }

    [Fact]
    public void ItemsListsTheBushTheKitAndTheCardAndUseKitHealsOnlyWithAKit()
    {
        Game game = Run.Start(1);
        string screen = game.Command("press ITEMS");
        Assert.Contains("button Card Key Lv ;0", screen);
        game.Command("press BUSH");
        Assert.Contains("Snake (0.0, 0.0, 0.0) boxidle", game.Command("frames 2"));
        // Without a ration, USE KIT leaves toques at 5, and with one ration it plays vidasound,
        // sets toques to 20 and uses the ration up.
        contadorvidas.toques = 5;
        game.Do("press ITEMS\npress USE KIT");
        Assert.Equal(5, contadorvidas.toques);
        menu.ration = 1;
        Assert.Contains("sound vidasound", game.Command("press USE KIT"));
        Assert.Equal(20, contadorvidas.toques);
        Assert.Equal(0, menu.ration);
        game.Command("press Survival Kit");
        Assert.Contains("box Survival Kit :0", game.Command("frames 1"));
    }

    [Fact]
    public void TheKitHeldAsItemHealsByItselfAtTwoLives()
    {
        Game game = Run.Start(1);
        menu.item = 3;
        menu.ration = 1;
        // At 3 lives the held kit does nothing, but dropping to 2 heals to 20 within one frame and
        // spends the ration.
        contadorvidas.toques = 3;
        game.Command("frames 2");
        Assert.Equal(3, contadorvidas.toques);
        contadorvidas.toques = 2;
        game.Command("frames 1");
        Assert.Equal(20, contadorvidas.toques);
        Assert.Equal(0, menu.ration);
    }
}
