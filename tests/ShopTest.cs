/*
 * Drives the store screens: navigation, power-up upgrades, utilities, item slots, characters, the
 * cash shop, saves across a restart and price rules. Souls saves a soul balance with the tutorial
 * off, restarts and opens the menu, so each case starts from a known balance. On tells whether an
 * object shows as active, and Text pulls the first quoted label out of Show's output. Own makes a
 * clickable object carrying a component the test needs to click.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class ShopTest : GameTest
{
    /// <summary>
    /// Saves made before this call are read by the restart too, which the price-rule test uses.
    /// </summary>
    void Souls(uint n)
    {
        ES2.Save(n, "playerplayerSoul");
        ES2.Save(false, "optiontutorial");
        Restart();
        ToMenu();
    }

    bool On(string name)
    {
        // A hidden object shows ": inactive", which does not contain ": active".
        return Show(name).Contains(": active");
    }

    string Text(string name)
    {
        string s = Show(name);
        // Skips the 7 characters of label and its opening quote: for 'X: active, label "500"' the
        // result is 500.
        int i = s.IndexOf("label \"") + 7;
        return s.Substring(i, s.IndexOf('"', i) - i);
    }

    T Own<T>(string name) where T : Component
    {
        // A BoxCollider is added so that a click can land on the object.
        GameObject go = new GameObject(name);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void ShopNavigation()
    {
        // With no souls, buying a shield below opens the soul popup.
        Souls(0);
        GameManager gm = Get<GameManager>();
        Do("click Store");
        Assert.True(On("ShopUI") && !On("MenuUI") && On("PowerUpCtrl"));
        Do("click Tab Utillity");
        Assert.True(On("UtillityCtrl") && !On("PowerUpCtrl"));
        Do("click 5sShield/Button Buy");
        Assert.True(On("Popup Soul"));
        Do("click Popup Soul/Button Cancel");
        Assert.False(On("Popup Soul"));
        Do("click UtillityCtrl/Soul Store");
        Assert.True(On("SoulCtrl") && !On("UtillityCtrl"));
        Do("click Tab Utillity");
        Assert.True(On("UtillityCtrl") && !On("SoulCtrl"));
        Do("click Back");
        Assert.True(On("MenuUI") && !On("ShopUI"));
        // The AD button opens the shop on the soul tab after 0.1 s.
        Do("click AD", "wait 0.1");
        Assert.True(On("SoulCtrl") && !On("PowerUpCtrl") && !On("MenuUI"));
        // IntroStoreBack is wired to the shop and the menu, and a UIButtonMessage calls
        // LetGoResult on click, which goes from the shop back to the menu.
        IntroStoreBack back = Own<IntroStoreBack>("Store Back");
        back.StoreObject = gm.ShopUI;
        back.MenuObject = gm.MenuUI;
        back.gameObject.AddComponent<UIButtonMessage>().functionName = "LetGoResult";
        Do("click Store Back");
        Assert.True(On("MenuUI") && !On("ShopUI"));
        // Opened from the result, the shop's Back returns to the result instead.
        Do("click Start", "wait 8", "click Shop");
        Assert.True(On("ShopUI") && !On("ResultUI"));
        Do("click Back");
        Assert.True(On("ResultUI") && !On("ShopUI"));
    }

    // Power-ups, in Korean.
    [Fact]
    public void PowerUps()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // The Korean text below needs this UI culture; the finally block restores it even when an
        // assert fails.
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        try
        {
            // 16250 souls: the first upgrade costs 250, leaving 16000; the next price shows 1000,
            // and four more upgrades spend exactly the 16000 left, reaching level 5.
            Souls(16250);
            Do("click Store", "click MegaCoin/Button Upgrade");
            Assert.Equal("16000", Text("Label Player"));
            Assert.Equal("1000", Text("MegaCoin/Label Price"));
            Assert.Equal("75 소울 파워업 증가.", Text("MegaCoin/Label Explan"));
            Assert.True(On("MegaCoin/Sprite 1") && !On("MegaCoin/Sprite 2"));
            for (int i = 0; i < 4; i++)
            {
                Do("click MegaCoin/Button Upgrade");
            }
            Assert.Equal("0", Text("Label Player"));
            // At level 5 the M sprite shows, and the button and price are hidden.
            Assert.True(On("MegaCoin/Sprite M") && On("MegaCoin/Sprite 5"));
            Assert.False(On("MegaCoin/Button Upgrade") || On("MegaCoin/Label Price"));
            // With 0 souls a CoinMagnet upgrade opens the popup and leaves the level as it was.
            Do("click CoinMagnet/Button Upgrade");
            Assert.True(On("Popup Soul") && !On("CoinMagnet/Sprite 1"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void Utilities()
    {
        Souls(1500);
        // 30sRevival costs 1000: 1500 leaves 500 and one in stock; the second buy is short and
        // changes nothing.
        Do("click Store", "click Tab Utillity", "click 30sRevival/Button Buy");
        Assert.Equal("1", Text("30sRevival/Label Number"));
        Assert.Equal("500", Text("Label Player"));
        Do("click 30sRevival/Button Buy");
        Assert.True(On("Popup Soul"));
        Assert.Equal("1", Text("30sRevival/Label Number"));
        Assert.Equal("500", Text("Label Player"));
    }

    [Fact]
    public void ItemSlots()
    {
        Souls(36000);
        // Two shields are bought and one Use puts a shield in slot 1, which is saved.
        Do("click Store", "click Tab Utillity", "click 5sShield/Button Buy", "click 5sShield/Button Buy", "click 5sShield/Button Use");
        Assert.True(On("itemSlot1/Sprite Icon 5sShield"));
        Assert.Equal("5sShield", ES2.LoadDictionary<string, string>("storeitemSlotItem")["itemSlot1"]);
        // A second Use while a shield sits in slot 1 leaves one in stock.
        Do("click 5sShield/Button Use");
        Assert.Equal("1", Text("5sShield/Label Number"));
        // Opening slot 2 costs 35000, so with the two shields the 36000 is spent to 0.
        Do("click itemSlot2/Button X", "click Button OK");
        Assert.True(On("itemSlot2/Button") && !On("itemSlot2/Button X"));
        Assert.Equal("0", Text("Label Player"));
        Assert.Equal(0u, ES2.Load<uint>("playerplayerSoul"));
        // Use, then a click on slot 1's button, moves the shield to slot 2 with the stock
        // unchanged.
        Do("click 5sShield/Button Use", "click itemSlot1/Button");
        Assert.True(On("itemSlot2/Sprite Icon 5sShield") && !On("itemSlot1/Sprite Icon 5sShield"));
        Assert.Equal("1", Text("5sShield/Label Number"));
        Do("click 5sShield/Button Use");
        Assert.True(On("itemSlot1/Sprite Icon 5sShield"));
        // With 0 souls slot 3 stays locked and the popup opens.
        Do("click itemSlot3/Button X", "click Button OK");
        Assert.True(On("Popup Soul") && On("itemSlot3/Button X"));
        // A playItemSlot1 with ItemSlotUse and an icon child per item name; clicking it uses slot
        // 1's shield, so back in the store slot 1 is empty and the stock is 0.
        ItemSlotUse use = Own<ItemSlotUse>("playItemSlot1");
        foreach (string n in new[] { "5sShield", "10sShield", "30sRevival", "Revival", "1000mBoost", "2500mBoost" })
        {
            new GameObject("Sprite Icon " + n).transform.parent = use.transform;
        }
        Do("click playItemSlot1", "click Back", "click Store");
        Assert.False(On("itemSlot1/Sprite Icon 5sShield") || On("playItemSlot1/Sprite Icon 5sShield"));
        Assert.Equal("0", Text("5sShield/Label Number"));
    }

    [Fact]
    public void Characters()
    {
        Souls(50000);
        // Somi is beyond 50000 souls; Kim costs exactly 50000.
        Do("click Store", "click Tab Character", "click Somi/Button");
        Assert.True(On("Popup Soul") && On("Somi/Button"));
        Do("click Popup Soul/Button Cancel", "click Kim/Button");
        Assert.True(On("Kim/Button Buy") && !On("Kim/Button"));
        Assert.Equal("0", Text("Label Player"));
        // The Buy button now selects Kim, and Darae goes back to its Buy button.
        Do("click Kim/Button Buy");
        Assert.True(On("Kim/Button Select") && On("Darae/Button Buy") && !On("Darae/Button Select"));
        Do("click Back");
        Assert.Contains("\"kimPic\"", Show("Ready/Picture"));
        Do("click Start", "wait 2");
        Assert.True(On("Player/Kim(Clone)") && !On("Player/Darae(Clone)"));
        Do("wait 6");
        // The result picture's name ends in -3 after a run as Kim.
        Assert.EndsWith("-3\"\n", Show("Result Image"));
    }

    [Fact]
    public void CashShop()
    {
        ToMenu();
        Do("click Store", "click Tab Soul");
        uint souls = 0;
        uint[] grants = { 5000, 50000, 150000, 400000 };
        for (int i = 0; i < 4; i++)
        {
            string id = "0" + (i + 1);
            // A pack click logs purchaseFailedEvent here; a purchase success alone grants nothing,
            // and only the consume success adds the pack's souls.
            Assert.Contains("purchaseFailedEvent", Do("click Soul " + id));
            GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = id });
            Assert.Equal(souls.ToString(), Text("Label Player"));
            GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase { productId = id });
            souls += grants[i];
            Assert.Equal(souls.ToString(), Text("Label Player"));
        }
        // 5000, 50000, 150000 and 400000 add up to 605000.
        Assert.Equal(605000u, ES2.Load<uint>("playerplayerSoul"));
    }

    // Store, player, stats and option data survive a restart.
    [Fact]
    public void SavesSurviveRestart()
    {
        Souls(1000);
        // From 1000 souls the 250 upgrade leaves MegaCoin's next price at 1000; with music off and
        // one run played, Screens takes the snapshot.
        Do("click Option", "click Music/off_Btn", "click Back Btn", "click Store", "click MegaCoin/Button Upgrade", "click Back");
        Do("click Start", "wait 8", "click Menu");
        string before = Screens();
        Assert.Contains("Price: active, label \"1000\"", before);
        Assert.Contains("Music/off_Btn: active, sprite \"07\"", before);
        Assert.DoesNotContain("Max Distance: active, label \"0\"", before);
        Restart();
        ToMenu();
        Assert.Equal(before, Screens());
    }

    // Rule (StoreData and its buttons): one soul short -> popup, exact price buys; next level's price; cap 5 from a save.
    [Fact]
    public void StorePriceLevelAndShortRules()
    {
        // Each row: tab, clicks, price, and the object that shows once bought.
        var buys = new (string tab, string[] clicks, uint price, string got)[]
        {
            ("Tab PowerUp", new[] { "click CoinValues/Button Upgrade" }, 250, "CoinValues/Sprite 1"),
            ("Tab Utillity", new[] { "click Revival/Button Buy", "click Revival/Button Use" }, 10000, "itemSlot1/Sprite Icon Revival"),
            ("Tab Character", new[] { "click Kim/Button" }, 50000, "Kim/Button Buy"),
            ("Tab Utillity", new[] { "click itemSlot2/Button X", "click Button OK" }, 35000, "itemSlot2/Button"),
        };
        foreach (var b in buys)
        {
            // Tries price - 1, then the exact price; each pass restarts with a fresh balance.
            for (uint souls = b.price - 1; souls <= b.price; souls++)
            {
                Souls(souls);
                Do("click Store", "click " + b.tab);
                Do(b.clicks);
                bool bought = souls == b.price;
                Assert.Equal(bought, On(b.got));
                Assert.Equal(!bought, On("Popup Soul"));
                // When short the balance stays; at the exact price it drops to 0.
                Assert.Equal(bought ? "0" : souls.ToString(), Text("Label Player"));
            }
        }
        // Levels written here are read by the restart inside Souls.
        Dictionary<string, int> up = ES2.LoadDictionary<string, int>("storepowerUpUpgrade");
        up["powerUpUpgradeCoinMagnet"] = 4;
        up["powerUpUpgradeCoinValues"] = 5;
        ES2.Save(up, "storepowerUpUpgrade");
        Souls(7500);
        Do("click Store");
        // Level 4 to 5 costs 7500; CoinValues already at 5 shows maxed.
        Assert.Equal("7500", Text("CoinMagnet/Label Price"));
        Assert.Equal("Increase duration in 30 sec.", Text("CoinMagnet/Label Explan"));
        Assert.True(On("CoinMagnet/Sprite 4") && !On("CoinMagnet/Sprite 5") && !On("CoinMagnet/Sprite M"));
        Assert.True(On("CoinValues/Sprite M") && On("CoinValues/Sprite 5"));
        Assert.False(On("CoinValues/Button Upgrade") || On("CoinValues/Label Price"));
        // The buy reaches level 5, maxes it, saves 5 and spends all 7500.
        Do("click CoinMagnet/Button Upgrade");
        Assert.True(On("CoinMagnet/Sprite M") && !On("CoinMagnet/Button Upgrade"));
        Assert.Equal(5, ES2.LoadDictionary<string, int>("storepowerUpUpgrade")["powerUpUpgradeCoinMagnet"]);
        Assert.Equal(0u, ES2.Load<uint>("playerplayerSoul"));
    }

    string Screens()
    {
        // Reads the shop balance and MegaCoin price, the stats' best distance and total souls, and
        // the music and tutorial switches, ending on the menu.
        Do("click Store");
        string s = Show("Label Player") + Show("MegaCoin/Label Price");
        Do("click Back", "click Status");
        s += Show("Max Distance") + Show("Total Soul");
        Do("click Back Btn", "click Option");
        s += Show("Music/off_Btn") + Show("Tutorial/off_Btn");
        Do("click Back Btn");
        return s;
    }
}
