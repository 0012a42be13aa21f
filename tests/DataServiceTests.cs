/*
 * Each test opens the exhibitor database the way the app does, through InitDB, inside its own
 * temporary persistent folder, then adds rows with CreateExhibitor and reads them back through the
 * lookups. xUnit makes a new instance for each test, so each one starts from a fresh folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataServiceTests
{
    string folder = Directory.CreateTempSubdirectory().FullName;

    // The database as the app opens it at start.
    DataService open()
    {
        Application.persistentDataPath = folder;
        // The object is active, so AddComponent sends Awake at once, which sets InitDB.ds.
        new GameObject("Database").AddComponent<InitDB>();
        return InitDB.ds;
    }

    [Fact]
    public void FindsExhibitorsByMarkerNotByRowID()
    {
        DataService ds = open();
        // Marker IDs run opposite to insertion order, so a lookup by row ID would return the other
        // name.
        ds.CreateExhibitor("ACME", "", "", 1, "A1", "", 2, "");
        ds.CreateExhibitor("GI", "", "", 2, "B2", "", 1, "");

        Assert.Equal("ACME", ds.getExhibitor(2).Name);
        Assert.Equal("GI", ds.getExhibitor(1).Name);
        Assert.Null(ds.getExhibitor(3));
    }

    [Fact]
    public void FindsExhibitorByExactName()
    {
        DataService ds = open();
        ds.CreateExhibitor("ACME", "", "", 1, "A1", "", 7, "");

        Assert.Equal(7, ds.getExhibitor("ACME").MarkerID);
        Assert.Null(ds.getExhibitor("acme"));
    }

    [Fact]
    public void ListsExhibitorsByTypeAndAll()
    {
        DataService ds = open();
        ds.CreateExhibitor("ACME", "", "", 1, "A1", "", 7, "");
        ds.CreateExhibitor("GI", "", "", 2, "B2", "", 8, "");

        Assert.Equal(new[] { "GI" }, ds.GetExhibitorsOfType(2).Select(x => x.Name));
        Assert.Equal(new[] { "ACME", "GI" }, ds.GetExhibitors().Select(x => x.Name));
    }

    [Fact]
    public void CopiesTheShippedDatabaseOnFirstStartAndKeepsItOnTheNext()
    {
        DataService ds = open();
        Assert.Equal(File.ReadAllBytes(Application.dataPath + "/assets/Aussteller.db"), File.ReadAllBytes(folder + "/Aussteller.db"));
        Assert.Empty(ds.GetExhibitors());
        ds.CreateExhibitor("ACME", "", "", 1, "A1", "", 7, "");

        // A second open on the same folder still finds the row, so the copy is not made again.
        Assert.Equal("ACME", open().getExhibitor(7).Name);
    }
}
