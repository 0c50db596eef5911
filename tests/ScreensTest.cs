/*
 * Checks the screens outside the shop: loading tips, intro, localised labels and prices, pause,
 * result, sharing, options, stats, the Escape key, scene switching and small helpers. Play turns
 * the tutorial off in the options before starting, so the run plays without it, then carries out
 * the given commands. InCulture swaps the UI and formatting cultures for one action and puts them
 * back even if it throws. The fixed figures asserted below, such as 7 m after 2 s, expect every
 * run to play the same way after a restart.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScreensTest : GameTest
{
    string Play(params string[] then)
    {
        // Play begins with ToMenu, so it expects a game that has just restarted at the intro.
        ToMenu();
        Do("click Option", "click Tutorial/off_Btn", "click Back Btn", "click Start");
        return Do(then);
    }

    static void InCulture(string language, string country, Action act)
    {
        // Both cultures are kept so the finally block can restore them.
        CultureInfo ui = CultureInfo.CurrentUICulture, c = CultureInfo.CurrentCulture;
        // The UI culture picks which language's label shows, the formatting culture which price.
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        CultureInfo.CurrentCulture = new CultureInfo(country);
        try
        {
            act();
        }
        finally
        {
            CultureInfo.CurrentUICulture = ui;
            CultureInfo.CurrentCulture = c;
        }
    }

    void Shows(string name, string what)
    {
        Assert.Contains(what, Show(name));
    }

    [Fact] // scene 0 shows one random tip's two labels in the device language, then loads scene 1
    public void LoadingShowsTip()
    {
        InCulture("ko-KR", "ko-KR", () =>
        {
            // Only scene 0 is registered, so the loading screen is built on its own and run for
            // one frame.
            Host.Reset();
            Host.RegisterScene(0, new[] { "Loading" }, Scene0.Build);
            Host.LoadScene(0);
            Host.Frame();
            string tips = "";
            // Gathers the title and description of tips 1 to 9 in every language.
            for (int i = 1; i <= 9; i++)
            {
                foreach (string c in Make.Langs)
                {
                    tips += Show("Tip " + i + "/" + c + "/Title") + Show("Tip " + i + "/" + c + "/Des");
                }
            }
            // Exactly two entries, one tip's title and description in the kr set, are active with
            // a label; each other entry shows as disabled, 70 in all.
            Assert.Equal(2, Regex.Matches(tips, "/kr/\\w+: active, label \"\\w+\"\n").Count);
            Assert.Equal(70, Regex.Matches(tips, "disabled").Count);
            // Restart loads the full set of scenes, where the intro comes up.
            Restart();
            Shows("Intro", "Intro: active");
        });
    }

    [Fact] // a click fades the intro out, then the menu shows with its music when music is on
    public void IntroFadesToMenu()
    {
        Do("click Intro Btn", "wait 0.5");
        // Halfway into the fade the intro's alpha lies between 0.3 and 0.7, and the menu is still
        // hidden.
        Assert.Matches("Intro: active, alpha 0\\.[3-7]", Show("Intro"));
        Shows("MenuUI", "inactive");
        Do("wait 1");
        Shows("Intro", "inactive");
        Shows("MenuUI", "MenuUI: active");
        Shows("Menu Music", "Menu Music: active");
        // With music saved as off, the menu after a restart plays none.
        ES2.Save(false, "optionmusic");
        Restart();
        ToMenu();
        Shows("Menu Music", "inactive");
    }

    [Fact] // the system language picks the labels, the device country the prices; the ready panel narrates
    public void LocalisedScreens()
    {
        InCulture("ja-JP", "zh-TW", () =>
        {
            Restart();
            ToMenu();
            Shows("Menu Text/jp", "label \"jp\"\n");
            Shows("Menu Text/en", "(disabled)");
            Shows("Soul 01/Label Price/twd", "label \"twd\"\n");
            Shows("Soul 01/Label Price/usd", "(disabled)");
            Shows("Ready/Descript", "\"Darae jp\"");
            Shows("Ready/Picture", "\"daraePic\"");
        });
    }

    [Fact] // pause shows distance, coins and their sum and stops time; resume counts 3-2-1; restart and menu
    public void Pause()
    {
        Play("wait 2", "click Pause");
        // After 2 s: 7 m and 4 coins, and the score is their sum, 11.
        Shows("Pause Length", "\"7\"");
        Shows("Pause Coin", "\"4\"");
        Shows("Pause Score", "\"11\"");
        // Two seconds paused add nothing: the run still reads 7 on resume.
        Do("wait 2", "click Resume");
        Shows("Run", "\"7\"");
        Shows("Number", "sprite \"3\"");
        // The countdown steps about a second at a time while the distance stays frozen.
        Do("wait 1.1");
        Shows("Number", "sprite \"2\"");
        Do("wait 1");
        Shows("Number", "sprite \"1\"");
        Shows("Run", "\"7\"");
        Do("wait 1");
        Shows("Number", "(disabled)");
        Do("wait 0.3");
        // 0.3 s after the countdown the distance has moved on.
        Assert.DoesNotContain("\"7\"", Show("Run"));
        // Restart from pause hides the pause screen and starts a new run at 0.
        Do("click Pause", "click Restart");
        Shows("PauseUI", "inactive");
        Shows("Run", "\"0\"");
        Do("wait 0.5", "click Pause", "click Menu");
        Shows("PauseUI", "inactive");
        Shows("MenuUI", "MenuUI: active");
    }

    [Fact] // the result shows picture (cause, character), distance, coins, score, saves stats and souls; restart; menu
    public void Result()
    {
        // A 6 s run with no keys ends by itself; the score 27 is distance 17 plus coins 10, and
        // the best score and the soul balance are saved.
        Play("wait 6");
        Shows("Result Image", "\"02-1\"");
        Shows("Result Length", "\"17\"");
        Shows("Result Coin", "\"10\"");
        Shows("Result Score", "\"27\"");
        Assert.Equal(27u, ES2.Load<uint>("statsmaxPoint"));
        Assert.Equal(10u, ES2.Load<uint>("playerplayerSoul"));
        Do("click Restart");
        Shows("ResultUI", "inactive");
        Shows("Run", "\"0\"");
        Do("wait 8");
        // The second, longer run shows a different picture.
        Shows("Result Image", "\"03-1\"");
        Do("click Menu");
        Shows("ResultUI", "inactive");
        Shows("MenuUI", "MenuUI: active");
    }

    [Fact] // Facebook and Twitter post the score once, then the popup shows; closePopUp; renew
    public void Share()
    {
        Play("wait 6");
        // The first click of each posts the score, 27, as the logged line shows, while the popup
        // stays hidden.
        Assert.Matches("FB POST me/photos: .* 27", Do("click Facebook"));
        Assert.Matches("Twitter post: .* 27", Do("click Twitter"));
        Shows("SNS Popup", "inactive");
        // A second click of either shows the popup instead of posting.
        Do("click Facebook");
        Shows("SNS Popup", "SNS Popup: active");
        Do("click Close", "click Twitter");
        Shows("SNS Popup", "SNS Popup: active");
        Do("click Close");
        Shows("SNS Popup", "inactive");
        Do("click Menu");
        // Going to the menu leaves no 1.png in the save folder and clears both applied flags.
        Assert.False(File.Exists(Path.Combine(saves, "1.png")));
        Assert.False(Get<SNS>().appliedFacebook || Get<SNS>().appliedTwitter);
    }

    [Fact] // options open with the saved values; switches, slider and credits; closing saves
    public void Options()
    {
        ToMenu();
        Do("click Option");
        Shows("MenuUI", "inactive");
        // A switch that is on shows sprite 06; switched off it shows 07.
        Shows("Music/off_Btn", "\"06\"");
        Shows("Sensitive", "slider 0.5");
        Do("click Music/off_Btn", "click Sound/off_Btn", "click Tutorial/off_Btn", "slide Sensitive 1");
        Shows("Menu Music", "inactive");
        Assert.Equal(3, Regex.Matches(Offs(), "\"07\"").Count);
        Do("click Credit");
        Shows("CreditUI", "CreditUI: active");
        Shows("OptionUI", "inactive");
        // Two Back presses go from credits to options, then from options to the menu.
        Do("click Back Btn", "click Back Btn");
        Shows("OptionUI", "inactive");
        Shows("MenuUI", "MenuUI: active");
        Restart();
        ToMenu();
        Do("click Option");
        Assert.Equal(3, Regex.Matches(Offs(), "\"07\"").Count);
        // The slider moved to 1 reads 0.94 after the restart.
        Shows("Sensitive", "slider 0.94");
        Do("click Music/on_Btn");
        Shows("Menu Music", "Menu Music: active");
    }

    string Offs()
    {
        // Joins the three off buttons, so counting "07" counts the switches that are off.
        return Show("Music/off_Btn") + Show("Sound/off_Btn") + Show("Tutorial/off_Btn");
    }

    [Fact] // the status screen shows the best and total figures
    public void StatsScreen()
    {
        ES2.Save((uint)12345, "statsmaxDistance");
        ES2.Save((uint)678, "statsmaxSoul");
        ES2.Save((uint)1234567, "statstotalDistance");
        Restart();
        ToMenu();
        Do("click Status");
        // Unsaved maxPoint shows 0; the other figures show with thousands separators.
        Assert.Equal("Max Distance: active, label \"12,345\"\nMax Point: active, label \"0\"\nMax Soul: active, label \"678\"\nTotal Distance: active, label \"1,234,567\"\n",
            Show("Max Distance") + Show("Max Point") + Show("Max Soul") + Show("Total Distance"));
        Do("click Back Btn");
        Shows("StatusUI", "inactive");
        Shows("MenuUI", "MenuUI: active");
    }

    [Fact] // Escape goes back from credits, options, stats and shop; on the menu nothing shows
    public void BackKey()
    {
        ToMenu();
        Do("click Option", "click Credit", "key escape");
        Shows("CreditUI", "inactive");
        Shows("OptionUI", "OptionUI: active");
        Do("key escape");
        Shows("OptionUI", "inactive");
        Do("click Status", "key escape");
        Shows("StatusUI", "inactive");
        Do("click Store", "key escape");
        Shows("ShopUI", "inactive");
        Do("key escape");
        Shows("MenuUI", "MenuUI: active");
    }

    [Fact] // LetsGoGame, LetsGoTitle and Temp load their scenes
    public void SceneSwitches()
    {
        // Each type goes on a clickable object named Go; its click loads the title scene again, so
        // the intro returns and Go is gone with the old scene.
        foreach (Type t in new[] { typeof(LetsGoGame), typeof(LetsGoTitle) })
        {
            ToMenu();
            GameObject b = new GameObject("Go");
            b.AddComponent<BoxCollider>();
            b.AddComponent(t);
            Do("click Go");
            Shows("Intro", "Intro: active");
            Shows("Go", "no object");
        }
        ToMenu();
        // 0.1 s after Temp is added the intro and menu both show, and Temp itself is still there.
        new GameObject("Temp").AddComponent<Temp>();
        Do("wait 0.1");
        Shows("Intro", "Intro: active");
        Shows("MenuUI", "MenuUI: active");
        Shows("Temp", "Temp: active");
    }

    [Fact] // opps logs its label; GlobalData lives on across scenes with its GUI button; Test moves by iTween
    public void Helpers()
    {
        // Restart's log holds a line that is just Title.
        Assert.Contains("\nTitle\n", Restart());
        // Taps at 50,50 and 100,100 hit the GUI button, counted 0 then 1; taps at 50,200 and
        // 200,50 miss it.
        Assert.Contains("Foo 0 times", Do("tap 50 50"));
        Assert.Contains("Foo 1 times", Do("tap 100 100"));
        Assert.DoesNotContain("Foo", Do("tap 50 200", "tap 200 50"));
        GameObject t = new GameObject("Mover");
        t.AddComponent<Test>();
        Do("wait 0.4");
        // The object moves down: y is between -5 and -1 after 0.4 s and exactly -7 after 1.4 s.
        Assert.InRange(t.transform.position.y, -5f, -1f);
        Do("wait 1");
        Assert.Equal(-7f, t.transform.position.y);
    }

    [Fact] // rule: the stats keep the best of the runs and add up the totals (GameManager.SaveStatsData)
    public void StatsKeepBestAddTotals()
    {
        ES2.Save((uint)25, "statsmaxDistance");
        ES2.Save((uint)100, "statstotalDistance");
        ES2.Save((uint)5, "statstotalSoul");
        Restart();
        Play("wait 6", "click Menu", "click Start", "wait 8");
        Shows("ResultUI", "ResultUI: active");
        uint[] s = Array.ConvertAll(new[] { "maxDistance", "maxPoint", "maxSoul", "totalGamePlay", "totalDistance", "totalSoul" }, k => ES2.Load<uint>("stats" + k));
        // The saved best distance 25 beats both runs, 17 and 21, and stays; best score 31 is the
        // second run's 21 plus its 10 coins; two runs count as played; the totals add 17 and 21 to
        // 100, and 10 and 10 to 5.
        Assert.Equal(new uint[] { 25, 31, 10, 2, 100 + 17 + 21, 5 + 10 + 10 }, s);
    }

    [Fact] // rule: Escape per state in a run: tutorial, play, pause, countdown, result before and after its end, shop from result
    public void BackKeyPerState()
    {
        ToMenu();
        // With the tutorial still on, Escape during the run does not pause.
        Do("click Start", "wait 2", "key escape");
        Shows("PauseUI", "inactive");
        Restart();
        Play("wait 2", "key escape");
        Shows("PauseUI", "PauseUI: active");
        // Escape on the pause screen resumes into the countdown; during the countdown Escape does
        // nothing.
        Do("key escape");
        Shows("PauseUI", "inactive");
        Shows("Number", "sprite \"3\"");
        Do("key escape");
        Shows("PauseUI", "inactive");
        // After the run ends, an early Escape on the result keeps the menu hidden; later, the shop
        // opened from the result closes back to it, and Escape then leaves for the menu.
        Do("wait 4.6", "key escape");
        Shows("MenuUI", "inactive");
        Do("wait 2", "click Shop", "key escape");
        Shows("ShopUI", "inactive");
        Shows("ResultUI", "ResultUI: active");
        Do("key escape");
        Shows("ResultUI", "inactive");
        Shows("MenuUI", "MenuUI: active");
    }
}
