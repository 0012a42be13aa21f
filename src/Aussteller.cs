/*
 * Maps one exhibitor row for SQLite4Unity3d: each public property becomes a column, ID is set by
 * the database on insert, and ToString prints every field for logging.
 */
using UnityEngine;
using SQLite4Unity3d;

public class Aussteller
{
    /// <summary>
    /// AutoIncrement leaves ID at 0 on a new object until the row is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int ID { get; set; }
    public string Name { get; set; }
    public string Addresse { get; set; }
    public string URL { get; set; }
    public int Typ { get; set; }
    public string Standnummer { get; set; }
    public string Beschreibung { get; set; }
    /// <summary>
    /// Stored separately from ID; the lookups by marker compare against this column.
    /// </summary>
    public int MarkerID { get; set; }
    public string Email { get; set; }


    public override string ToString()
    {
        return string.Format("[Aussteller: Id={0}, Name={1}, Adresse={2}, URL={3}, Typ={4}, Standnummer={5}, Beschreibung={6}, MarkerID={7}, Email={8}", ID, Name, Addresse, URL, Typ,Standnummer,Beschreibung,MarkerID, Email);
    }
}
