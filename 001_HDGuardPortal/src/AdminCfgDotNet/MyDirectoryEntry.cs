/*
 * Holds the values of one directory object as plain get/set fields, with no checks, plus two
 * collection types for passing many entries at once. ClassMyAD and the MyObject kinds read and
 * fill these values, and MyObject.CreateObject picks an object kind from SchemaClassName and Path.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AdminCfgDotNet
{
  /// <summary>
  /// The values of one directory object as DalsanoADWebService reads and writes them.
  /// </summary>
  public class MyDirectoryEntry
  {
    /// <summary>
    /// MyObject strips everything up to the first "=" from this, so "CN=7a" becomes the object name
    /// "7a".
    /// </summary>
    private string name;
    private string description;
    private string sn;
    private string givenName;
    private string displayName;
    /// <summary>
    /// MyClassObject keeps its NextClass here.
    /// </summary>
    private string info;
    /// <summary>
    /// MyObject.CreateObject compares this exactly (case-sensitive) with "user" and "group".
    /// </summary>
    private string schemaClassName;
    /// <summary>
    /// MyObject treats a null path as "not yet in the directory", and Write creates the object
    /// then.
    /// </summary>
    private string path;
    private string mail;
    private string password;
    /// <summary>
    /// Stays 0 until set.
    /// </summary>
    private int userAccountControl;

    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    public string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    public string SN
    {
      get { return this.sn; }
      set { this.sn = value; }
    }

    public string GivenName
    {
      get { return this.givenName; }
      set { this.givenName = value; }
    }

    public string DisplayName
    {
      get { return this.displayName; }
      set { this.displayName = value; }
    }

    public string Info
    {
      get { return this.info; }
      set { this.info = value; }
    }

    public string SchemaClassName
    {
      get { return this.schemaClassName; }
      set { this.schemaClassName = value; }
    }

    public string Path
    {
      get { return this.path; }
      set { this.path = value; }
    }

    public string Mail
    {
      get { return this.mail; }
      set { this.mail = value; }
    }

    public string Password
    {
      get { return this.password; }
      set { this.password = value; }
    }

    public int UserAccountControl
    {
      get { return this.userAccountControl; }
      set { this.userAccountControl = value; }
    }
  }

  public class MyDirectoryEntryCollection : Collection<MyDirectoryEntry>
  {
    /// <summary>
    /// Adds the items in enumeration order and keeps duplicates; a null sequence throws in the
    /// foreach.
    /// </summary>
    public void AddRange(IEnumerable<MyDirectoryEntry> items)
    {
      foreach (MyDirectoryEntry item in items)
      {
        this.Add(item);
      }
    }
  }

  /// <summary>
  /// Adds nothing to Collection; each item is one MyDirectoryEntryList.
  /// </summary>
  public class CollectedMyDirectoryEntryListCollection : Collection<MyDirectoryEntryList>
  {
  }
}
