/*
 * Each test starts the example as its own dotnet process with a fresh temporary persistent folder,
 * sends every command at once and reads all it printed. Assertions look either at the whole
 * output, to catch a screen passed on the way, or through last at the final screen alone. ACME is
 * the exhibitor most tests add first, on marker 7.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Drives the start as its user does: commands on standard input, screens on standard output.
public class ExampleTests
{
    /// <summary>
    /// Fields in the order of the add usage: type 1, stand A1, marker 7, and a description written
    /// with + and %21 that scene_Info shows as Wir bauen! and Seit 1990.
    /// </summary>
    const string ACME = "add ACME;Hauptstr. 1, Bonn;https://acme.de;1;A1;Wir+bauen%21\\nSeit+1990;7;info@acme.de";
    const string DESCRIPTION = "  Content_Description_Panel:";
    const string CONTACT = "  Content_Contact_Panel:";
    const string DIM = "RGBA(1.000, 0.651, 0.251, 0.698)";

    static string run(params string[] commands)
    {
        // The temporary folder is the example's first argument, its persistent folder.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "example.dll"), Directory.CreateTempSubdirectory().FullName });
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        using (Process example = Process.Start(start))
        {
            example.StandardInput.Write(string.Join("\n", commands) + "\n");
            // Closing input makes the example's ReadLine give null, so it exits and ReadToEnd can
            // finish.
            example.StandardInput.Close();
            return example.StandardOutput.ReadToEnd();
        }
    }

    static string last(string output)
    {
        // show opens each screen with a line starting with [ and indents every line it prints
        // below it, so this keeps the final screen: for output ending in [scene_Info] and its
        // lines, it returns the part from [scene_Info].
        return output.Substring(output.LastIndexOf("\n[") + 1);
    }

    [Fact]
    public void BannerShowsOnTrackAndHidesOnLose()
    {
        string output = run(ACME, "track 7", "lose 7");

        Assert.Contains("Marker7/Banner/Board/NameText: \"ACME\" size 1", output);
        Assert.Contains("Marker7/Banner/Board/NumberText: \"A1\"", output);
        // The final screen, after lose, has no line under Marker7.
        Assert.DoesNotContain("Marker7", last(output));

        // Found twice, as when detected turns tracked, then lost: no banner of the first stays.
        Assert.DoesNotContain("Marker7", last(run(ACME, "track 7", "track 7", "lose 7")));
    }

    [Fact]
    public void TapOpensTheInfoSceneOfTheMarkersExhibitor()
    {
        string screen = last(run(ACME, "track 7", "tap 7"));

        Assert.StartsWith("[scene_Info]", screen);
        Assert.Contains("Name: \"ACME\"", screen);
        Assert.Contains("Typ: \"Unternehmen\"", screen);
        Assert.Contains("Standnumber: \"Standnummer: A1\"", screen);
        Assert.Contains("MarkerID: \"7\"", screen);
        Assert.Contains("Description: \"Wir bauen!\\nSeit 1990\"", screen);
        Assert.Contains("ContactInfo: \"Hauptstr. 1, Bonn\"", screen);
        Assert.Contains("URL: \"https://acme.de\"", screen);
    }

    [Fact]
    public void TabsShowTheirPanelAndDimTheirIcon()
    {
        // No track is needed before tap, since the example makes the marker on first use.
        string output = run(ACME, "tap 7", "tab contact");
        Assert.Contains(CONTACT, last(output));
        Assert.DoesNotContain(DESCRIPTION, last(output));
        Assert.Contains("ContactIcon: " + DIM, last(output));

        output = run(ACME, "tap 7", "tab contact", "tab description");
        Assert.Contains(DESCRIPTION, last(output));
        Assert.DoesNotContain(CONTACT, last(output));
        Assert.Contains("DescriptionIcon: " + DIM, last(output));
    }

    [Fact]
    public void SwipesSwitchPanelsAndMoveTheBar()
    {
        string output = run(ACME, "tap 7", "swipe 900 300");
        Assert.Contains(CONTACT, last(output));
        Assert.DoesNotContain(DESCRIPTION, last(output));
        // 540 is half of the 1080 screen width the example sets.
        Assert.Contains("x 540", last(output));

        // The bar already rests at the left edge, so only SwipeHorizontal switches here.
        output = run(ACME, "tap 7", "swipe 300 900");
        Assert.Contains(DESCRIPTION, last(output));
        Assert.DoesNotContain(CONTACT, last(output));
        Assert.Contains("x 0", last(output));
    }

    [Fact]
    public void SwipeShorterThanTheMinimumSwitchesNothing()
    {
        // A 50-pixel swipe after choosing description; the tab and the bar must stay as they were.
        string screen = last(run(ACME, "tap 7", "tab description", "swipe 600 550"));

        Assert.Contains(DESCRIPTION, screen);
        Assert.DoesNotContain(CONTACT, screen);
        Assert.Contains("x 0", screen);
    }

    [Fact]
    public void ProfileTabShowsTheStoredCardOrAskForOne()
    {
        string screen = last(run(ACME, "tap 7", "tab profile"));
        Assert.Contains("No_Profile_Text: \"Du hast noch kein Profil gespeichert\"", screen);
        Assert.Contains("ProfileButton: \"Profil erstellen\"", screen);
        Assert.DoesNotContain("bcName", screen);

        // With hasProfileData set, bcName shows first name and family name joined by a space.
        screen = last(run(ACME, "pref hasProfileData 1", "pref FirstName Max", "pref FamilyName Muster", "pref Email max@muster.de", "tap 7", "tab profile"));
        Assert.Contains("bcName: \"Max Muster\"", screen);
        Assert.Contains("bcEmail: \"max@muster.de\"", screen);
        Assert.Contains("ProfileButton: \"Profil ändern\"", screen);
        Assert.DoesNotContain("No_Profile_Text", screen);
    }

    [Fact]
    public void ButtonsLoadTheirScenesAndStoreTheBackKeys()
    {
        string output = run(ACME, "tap 7", "click history");
        Assert.Contains("historybackTo: scene_Info", output);
        Assert.StartsWith("[history_scene]", last(output));

        output = run(ACME, "tap 7", "tab profile", "click profile");
        Assert.Contains("profilebackTo: scene_Info", output);
        Assert.StartsWith("[scene_Profile]", last(output));

        Assert.StartsWith("[scene_AR]", last(run(ACME, "tap 7", "click ar")));
        Assert.StartsWith("[main_scene]", last(run(ACME, "tap 7", "click home")));
    }

    [Fact]
    public void LoadingOverlayHidesAfterItsTimeAndAtOnceOnTheNextStart()
    {
        // Split at the header, screens[0] is the empty text before the first one, [1] the start,
        // [2] after wait 4.9, whose last frame has Time.time 295/60, about 4.92, [3] after wait
        // 0.1, last frame 302/60, about 5.03, and [4] the reloaded main_scene.
        string output = run("wait 4.9", "wait 0.1", "load main_scene");
        string[] screens = output.Split("[main_scene]");

        Assert.Contains("  Loading:", screens[2]);
        Assert.DoesNotContain("  Loading:", screens[3]);
        Assert.DoesNotContain("  Loading:", screens[4]);
        Assert.Contains("  ErrMsgPopUp:", screens[4]);
    }

    [Fact]
    public void SpinnerShowsTheFrameOfTheTime()
    {
        // wait 1.3 runs 78 frames and Main one more, so the final screen follows the frame at
        // Time.time 79/60, about 1.32.
        Assert.Contains("Loading/Spinner: RGBA(1.000, 1.000, 1.000, 1.000) frame2", last(run("wait 1.3")));
    }

    [Fact]
    public void OkHidesTheErrorPopup()
    {
        Assert.DoesNotContain("ErrMsgPopUp", last(run("click ok")));
    }

    [Fact]
    public void MarkerAndItsBannerAreKeptAcrossSceneLoads()
    {
        // The marker, made while main_scene was shown, lives through two scene loads and still
        // shows its banner on scene_AR.
        string screen = last(run(ACME, "track 7", "tap 7", "click ar"));

        Assert.StartsWith("[scene_AR]", screen);
        Assert.Contains("Marker7/Banner/Board/NameText: \"ACME\"", screen);
    }

    [Fact]
    public void LongNamesAreSplitAtFuerOrShrunkByTheirLength()
    {
        // Three names: one with für, one long without it, and a short one that keeps size 1.
        string output = run("add Deutsche Gesellschaft für Informatik;;;1;B1;;1;", "add Hochschule Musterstadt;;;1;B2;;2;", "add GI;;;1;B3;;3;", "track 1", "track 2", "track 3");

        Assert.Contains("Marker1/Banner/Board/NameText: \"Deutsche Gesellschaft\\nfür Informatik\" size 0.619", output);
        Assert.Contains("Marker2/Banner/Board/NameText: \"Hochschule Musterstadt\" size 0.591", output);
        Assert.Contains("Marker3/Banner/Board/NameText: \"GI\" size 1", output);
    }

    [Fact]
    public void TypShowsTheLabelOfTheTypeOrDefault()
    {
        // click ar goes back to scene_AR between the two taps; the type 9 exhibitor is tapped
        // last.
        string output = run("add ACME;;;3;A1;;1;", "add GI;;;9;B2;;2;", "tap 1", "click ar", "tap 2");

        Assert.Contains("Typ: \"Weiterbildende Schulen\"", output);
        Assert.Contains("Typ: \"default\"", last(output));
    }

    [Fact]
    public void NameKeepsItsTextWhileNoMarkerIsChosen()
    {
        // No marker was tapped, so LevelLoad's static markerID keeps its default 0, which matches
        // no exhibitor here, and Name keeps the text its label was built with.
        Assert.Contains("Name: \"Name\"", last(run(ACME, "load scene_Info")));
    }
}
