using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using SQLite4Unity3d;

public class DataService
{
    private SQLiteConnection _connection;

    //Constructor for Database
    public DataService(string DatabaseName)
    {
        // The database lives in the writable persistent folder so it can be written to after the
        // first run.
        string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);

        if (!File.Exists(filepath))
        {
            Debug.Log("Database not in Persistent path");
            // If not found in persistent data path, then load and save in persistent folder for further manipulation
            WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            // Busy-waits on the main thread until the copy finishes, blocking the frame.
            while (!loadDB.isDone) { }
            File.WriteAllBytes(filepath, loadDB.bytes);

            Debug.Log("Database written");
        }
        // The last argument turns off storing DateTime values as ticks.
        _connection = new SQLiteConnection(filepath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
        Debug.Log("Final PATH: " + filepath);
    }

    public void CreateDB()
    {
    }
    public IEnumerable<Aussteller> GetExhibitors()
    {
        return _connection.Table<Aussteller>();
    }

    //Returns the Exhibitor with the given Marker.
    public Aussteller getExhibitor(int MarkerID)
    {
        // Filters on MarkerID, not ID; gives null when no row matches, so callers reading fields
        // throw.
        return _connection.Table<Aussteller>().Where(x => x.MarkerID == MarkerID).FirstOrDefault();
    }

    //Gets an Exhibitor by giving the Name as tstring type
    public Aussteller getExhibitor(string Name)
    {
        // Only the first exhibitor with an exact, case-sensitive name match is returned; null if
        // none.
        return _connection.Table<Aussteller>().Where(x => x.Name == Name).FirstOrDefault();
    }

    //Gets the Exhibitors of a specifyed type
    public IEnumerable<Aussteller> GetExhibitorsOfType(int type)
    {
        // The query is lazy and runs only when enumerated.
        return _connection.Table<Aussteller>().Where(x => x.Typ == type);
    }

    //Creates an Exhibitor with the values writen below.
    public Aussteller CreateExhibitor(string inName, string inAddresse, string inURL, int inTyp, string inStandnummer, string inBeschreibung, int inMarkerID, string inEmail)
    {
        var ex = new Aussteller
        {
            Name = inName,
            Addresse = inAddresse,
            URL = inURL,
            Typ = inTyp,
            Standnummer = inStandnummer,
            Beschreibung = inBeschreibung,
            MarkerID = inMarkerID,
            Email = inEmail
        };
        // Insert fills the auto-increment ID into the returned object.
        _connection.Insert(ex);
        return ex;
    }
}
