/*
 * Reads and changes Active Directory users, groups and organizational units through
 * System.DirectoryServices, and returns attribute copies as MyDirectoryEntry objects. Every bind
 * to an object goes through MyCred.GetEntry, which builds a DirectoryEntry from the path alone, so
 * the process's own security context is used. Writes go through SetAdoProperty, which sets
 * non-empty values and clears empty ones, and are stored by CommitChanges. Paths are handled as
 * lists of OU names, innermost first: GetPathList parses a distinguished-name path into such a
 * list, and GetLdapPath rebuilds an LDAP path from it plus the domain components read from RootDSE
 * by GetRootDse. SearchAdsExt walks a subtree depth-first and collects one list of children for
 * each container or user it visits.
 */
using System.Text;
using System.Management;
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Collections.ObjectModel;
using System.Globalization;
using HDGuardPortal;

namespace AdminCfgDotNet
{
    /// <summary>
    /// Groups the directory helpers. Most members are static; the instance members are the ones
    /// that build paths through DomainList and GetLdapPath, or that call those members.
    /// </summary>
    public class DalsanoADWebService
    {
        /// <summary>
        /// Shared instance for callers that need the instance methods. The constructor is public,
        /// so other instances can still be created, and each has its own domain field.
        /// </summary>
        private static DalsanoADWebService instance = new DalsanoADWebService();
        /// <summary>
        /// Holds the domain in dotted form, such as "corp.local". GetRootDse and DomainList
        /// overwrite it on each call, so a value set through Domain lasts only until the next path
        /// is built.
        /// </summary>
        private string domain = string.Empty;

        public DalsanoADWebService()
        {
        }

        public static DalsanoADWebService Instance
        {
            get { return instance; }
        }

        public string Domain
        {
            get
            {
                return this.domain;
            }
            set
            {
                this.domain = value;
            }
        }

        /// <summary>
        /// Reads defaultNamingContext from RootDSE and turns it into a dotted DNS name. For
        /// example, "DC=corp,DC=local" loses its "DC=" prefixes to give "corp,local", and its
        /// commas become dots to give "corp.local". Any exception is logged and an empty string is
        /// returned.
        /// </summary>
        public string GetRootDse
        {
            get
            {
                string myDomain = string.Empty;
                try
                {
                    DirectoryEntry deRoot = new DirectoryEntry("LDAP://rootdse");
                    // Invoke("GET") calls the ADSI Get method on the naming-context attribute. The
                    // result is the distinguished name of the domain root.
                    myDomain = deRoot.Invoke("GET", new object[] { "defaultNamingContext" }).ToString();
                    domain = myDomain;
                    domain = domain.Replace("DC=", string.Empty);
                    domain = domain.Replace(",", ".");
                    myDomain = domain;
                }
                catch (DirectoryServicesCOMException ex)
                {
                    MyEventLog.WriteLogEntry("GetRootDse", string.Empty, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                catch (Exception ex)
                {
                    MyEventLog.WriteLogEntry("GetRootDse", string.Empty, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }

                return myDomain;
            }
        }

        /// <summary>
        /// Splits the dotted domain into its labels, such as ["corp", "local"], for GetLdapPath.
        /// RootDSE is queried on every access. If that query fails, the empty result splits into a
        /// list holding one empty string.
        /// </summary>
        private List<string> DomainList
        {
            get
            {
                domain = GetRootDse;
                return new List<string>(domain.Split('.'));
            }
        }

        /// <summary>
        /// Creates a group directly under parentPath. Its CN and its sAMAccountName are both
        /// group.Name. A null group does nothing.
        /// </summary>
        public static void AddAdGroupObject(string parentPath, MyDirectoryEntry group)
        {
            if (group != null)
            {
                DirectoryEntry deParent = MyCred.GetEntry(parentPath);
                DirectoryEntry deNewGroup = deParent.Children.Add("CN=" + group.Name, "group");
                deNewGroup.Properties["SAMAccountName"].Value = group.Name;
                // On a new entry an empty description is simply left unset, because SetAdoProperty
                // only clears attributes that are already present.
                SetAdoProperty(deNewGroup, "Description", group.Description);
                deNewGroup.CommitChanges();
            }
        }

        /// <summary>
        /// Creates an OU named orgUnit.Name under path. Nothing happens if either argument is null,
        /// and no description is written here.
        /// </summary>
        public static void AddAdOUObject(string path, MyDirectoryEntry orgUnit)
        {
            if (path != null)
            {
                if (orgUnit != null)
                {
                    DirectoryEntry deParent = MyCred.GetEntry(path);
                    DirectoryEntry deNewOrgUni = deParent.Children.Add("OU=" + orgUnit.Name, "organizationalUnit");
                    deNewOrgUni.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Adds a member through the ADSI group Add method, which takes the member's full ADsPath.
        /// The change is then committed on the group.
        /// </summary>
        public static void AddUserToGroup(string userPath, string groupPath)
        {
            DirectoryEntry deGroup = MyCred.GetEntry(groupPath);

            deGroup.Invoke("Add", new object[] { userPath });
            deGroup.CommitChanges();
        }

        /// <summary>
        /// Sets one attribute or clears it, like SetAdoProperty, but tests for an existing value by
        /// reading Value for non-null. A null entry or an empty key leaves everything unchanged.
        /// </summary>
        public static void SetadEntry(DirectoryEntry directoryEntry, string key, string value)
        {
            if (directoryEntry != null)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        if (directoryEntry.Properties[key].Value != null)
                        {
                            directoryEntry.Properties[key].Clear();
                        }
                    }
                    else
                    {
                        directoryEntry.Properties[key].Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Escapes the LDAP filter special characters backslash, '*', '(', ')' and NUL as a
        /// backslash plus two hex digits. For example, "a*b" becomes "a\2ab". Each character is
        /// handled once, so an escape that has already been written is never escaped again. Null
        /// and empty input are returned as they are.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Finds a display name that no user directly under parentPath already has. For "Anna" and
        /// "Berg" it tries "Anna Berg", then "Anna Berg1", "Anna Berg2" and so on. With an empty
        /// last name the first try is "Anna" and the later ones are "Anna 1", "Anna 2".
        /// </summary>
        public static string GenerateFullName(string parentPath, string firstname, string lastName)
        {
            int counter = 1;
            string myFullName = string.Empty;
            bool isOk = false;

            // Turns a null last name into an empty string, so that the suffixed candidates below
            // are built from a string.
            if (lastName == null)
            {
                lastName = string.Empty;
            }
            if (string.IsNullOrEmpty(lastName))
            {
                myFullName = firstname;
            }
            else
            {
                myFullName = firstname + " " + lastName;
            }
            while (!isOk)
            {
                // The candidate is escaped so that characters such as parentheses in a name cannot
                // change the filter.
                SearchResultCollection orgRslt = SearchOwnAds(parentPath, "(&(objectClass=user)(displayName=" + EscapeLdapFilterValue(myFullName) + "))", SearchScope.OneLevel);
                if (orgRslt != null)
                {
                    if (orgRslt.Count == 0)
                    {
                        isOk = true;
                    }
                    else
                    {
                        myFullName = firstname + " " + lastName + counter.ToString(CultureInfo.CurrentCulture);
                    }
                }
                else isOk = true;
                // The counter rises on every pass, so each retry appends the next number to the
                // base name. It never appends to the previous candidate.
                counter++;
            }
            return myFullName;
        }

        /// <summary>
        /// Copies a bound entry into a MyDirectoryEntry, and returns null for null input. Only
        /// attributes with a non-null value are copied, so the others keep the defaults of
        /// MyDirectoryEntry.
        /// </summary>
        public static MyDirectoryEntry GetMyDEValues(DirectoryEntry myDE)
        {
            MyDirectoryEntry myMyDE = null;

            if (myDE != null)
            {
                myMyDE = new MyDirectoryEntry();
                // Strips the RDN prefix, turning "CN=Anna Berg" into "Anna Berg". Without an "=",
                // IndexOf gives -1, and the whole name is kept.
                myMyDE.Name = myDE.Name.Substring(myDE.Name.IndexOf("=", StringComparison.CurrentCulture) + 1);
                if (myDE.Properties["Description"].Value != null)
                {
                    myMyDE.Description = myDE.Properties["Description"].Value.ToString();
                }
                if (myDE.Properties["Sn"].Value != null)
                {
                    myMyDE.SN = myDE.Properties["Sn"].Value.ToString();
                }
                if (myDE.Properties["GivenName"].Value != null)
                {
                    myMyDE.GivenName = myDE.Properties["GivenName"].Value.ToString();
                }
                if (myDE.Properties["DisplayName"].Value != null)
                {
                    myMyDE.DisplayName = myDE.Properties["DisplayName"].Value.ToString();
                }
                if (myDE.Properties["Info"].Value != null)
                {
                    myMyDE.Info = myDE.Properties["Info"].Value.ToString();
                }
                myMyDE.SchemaClassName = myDE.SchemaClassName;
                myMyDE.Path = myDE.Path;
            }
            return myMyDE;
        }

        public static MyStringCollection GetPathList(string path)
        {
            MyStringCollection pathList = new MyStringCollection();
            if (path != null)
            {
                string[] buf = path.Split(new string[] { "," }, StringSplitOptions.None);
                pathList.AddRange(buf);

                // Walks backwards so that RemoveAt only shifts elements that have already been
                // handled.
                for (int i = pathList.Count - 1; i >= 0; i--)
                {
                    string element = pathList[i];
                    pathList[i] = pathList[i].Replace("LDAP://", string.Empty);
                    if (element.IndexOf("DC=", StringComparison.CurrentCulture) != -1)
                    {
                        pathList.RemoveAt(i);
                    }
                    else
                    {
                        // Keeps the text after the first "=". A CN component such as "CN=Users" is
                        // therefore kept as "Users", just like an OU.
                        pathList[i] = pathList[i].Substring(pathList[i].IndexOf("=", StringComparison.CurrentCulture) + 1);
                    }
                }
            }
            return pathList;
        }

        public static Collection<MyDirectoryEntry> GetSearchResult(string searchPath, SearchScope searchScope)
        {
            // Returns OUs, users and groups found under searchPath at the given scope. This is
            // SearchAds with a fixed filter.
            Collection<MyDirectoryEntry> adResult = SearchAds(searchPath, "(|(objectClass=organizationalUnit)(objectClass=user)(objectClass=group))", searchScope);

            return adResult;
        }

        /// <summary>
        /// Lists the groups of the user at path through the ADSI Groups method. Unlike
        /// GetMyDEValues, Name keeps the RDN prefix, such as "CN=Sales". Only Path, Name, class and
        /// Description are filled in.
        /// </summary>
        public static Collection<MyDirectoryEntry> ListUserGroups(string path)
        {
            Collection<MyDirectoryEntry> result = new Collection<MyDirectoryEntry>();

            DirectoryEntry deUser = MyCred.GetEntry(path);

            object members = deUser.Invoke("Groups", new object[] { });

            foreach (object groupObject in (IEnumerable)members)
            {
                // The DirectoryEntry(object) constructor wraps the native ADSI object returned by
                // the enumeration, so its properties can be read.
                DirectoryEntry groupEntry = new DirectoryEntry(groupObject);

                MyDirectoryEntry myMyDE = new MyDirectoryEntry();

                myMyDE.Path = groupEntry.Path;
                myMyDE.Name = groupEntry.Name;
                myMyDE.SchemaClassName = groupEntry.SchemaClassName;
                if (groupEntry.Properties["Description"].Value != null)
                {
                    myMyDE.Description = groupEntry.Properties["Description"].Value.ToString();
                }
                result.Add(myMyDE);

            }
            return result;
        }

        /// <summary>
        /// Lists the members of the group at path through the ADSI Members method. It copies the
        /// same attributes as SearchAds, and Name keeps the RDN prefix.
        /// </summary>
        public static Collection<MyDirectoryEntry> ListMembersOfGroup(string path)
        {
            Collection<MyDirectoryEntry> result = new Collection<MyDirectoryEntry>();

            DirectoryEntry groupDe = MyCred.GetEntry(path);

            object members = groupDe.Invoke("Members", new object[] { });

            foreach (object groupObject in (IEnumerable)members)
            {
                DirectoryEntry groupEntry = new DirectoryEntry(groupObject);

                MyDirectoryEntry myMyDE = new MyDirectoryEntry();

                myMyDE.Name = groupEntry.Name;
                if (groupEntry.Properties["Description"].Value != null)
                {
                    myMyDE.Description = groupEntry.Properties["Description"].Value.ToString();
                }
                if (groupEntry.Properties["Sn"].Value != null)
                {
                    myMyDE.SN = groupEntry.Properties["Sn"].Value.ToString();
                }
                if (groupEntry.Properties["GivenName"].Value != null)
                {
                    myMyDE.GivenName = groupEntry.Properties["GivenName"].Value.ToString();
                }
                if (groupEntry.Properties["DisplayName"].Value != null)
                {
                    myMyDE.DisplayName = groupEntry.Properties["DisplayName"].Value.ToString();
                }
                if (groupEntry.Properties["Info"].Value != null)
                {
                    myMyDE.Info = groupEntry.Properties["Info"].Value.ToString();
                }
                myMyDE.SchemaClassName = groupEntry.SchemaClassName;
                myMyDE.Path = groupEntry.Path;
                result.Add(myMyDE);

            }
            return result;
        }

        /// <summary>
        /// Moves an object under newParentPath. newObjectNameWT is passed to MoveTo as the new
        /// name, so it must be an RDN such as "CN=Anna Berg". sAMAccountName is then set to
        /// newObjectName and committed. The returned path is read from the moved entry.
        /// </summary>
        public static string MoveAdObject(string objectPath, string newParentPath, string newObjectName, string newObjectNameWT)
        {
            DirectoryEntry deObject = MyCred.GetEntry(objectPath);
            DirectoryEntry deParent = MyCred.GetEntry(newParentPath);

            deObject.MoveTo(deParent, newObjectNameWT);
            deObject.Properties["SAMAccountName"].Value = newObjectName;
            deObject.CommitChanges();

            return deObject.Path;
        }

        /// <summary>
        /// Moves an OU like MoveAdObject does, but writes no sAMAccountName, because organizational
        /// units do not have that attribute.
        /// </summary>
        public static string MoveAdOUObject(string objectPath, string newParentPath, string newObjectNameWT)
        {
            DirectoryEntry deObject = MyCred.GetEntry(objectPath);
            DirectoryEntry deParent = MyCred.GetEntry(newParentPath);

            deObject.MoveTo(deParent, newObjectNameWT);
            deObject.CommitChanges();

            return deObject.Path;
        }

        /// <summary>
        /// Deletes the object at path by removing it from its parent's Children collection.
        /// </summary>
        public static void RemoveADObject(string path)
        {
            DirectoryEntry deObject = MyCred.GetEntry(path);
            DirectoryEntry deParent = deObject.Parent;

            deParent.Children.Remove(deObject);
            deObject.CommitChanges();
        }

        /// <summary>
        /// path is the group, even though the variable is named deUser. user is the member's
        /// ADsPath, which is passed to the ADSI group Remove method.
        /// </summary>
        public static void RemoveUserFromGroup(string user, string path)
        {
            DirectoryEntry deUser = MyCred.GetEntry(path);

            deUser.Invoke("Remove", new object[] { user });
            deUser.CommitChanges();
        }

        /// <summary>
        /// Updates Description and Info of the group at group.Path. An empty value removes the
        /// attribute, so callers must send the current values, not only the ones that changed.
        /// </summary>
        public static void WriteAdGroupObject(MyDirectoryEntry group)
        {
            if (group != null)
            {
                DirectoryEntry deGroup = MyCred.GetEntry(group.Path);
                SetAdoProperty(deGroup, "Description", group.Description);
                SetAdoProperty(deGroup, "Info", group.Info);
                deGroup.CommitChanges();
            }
        }

        /// <summary>
        /// Updates only the description of the OU at path. Nothing happens if either argument is
        /// null.
        /// </summary>
        public static void WriteAdOUObject(string path, MyDirectoryEntry orgUnit)
        {
            if (path != null)
            {
                if (orgUnit != null)
                {
                    DirectoryEntry orgUniEntry = MyCred.GetEntry(path);
                    SetAdoProperty(orgUniEntry, "Description", orgUnit.Description);
                    orgUniEntry.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Writes five user attributes in one commit and then reads the entry back. The caller
        /// therefore gets the stored values, or null for a null user. As with the other writers, an
        /// empty field removes that attribute.
        /// </summary>
        public static MyDirectoryEntry WriteAdUserObject(MyDirectoryEntry user)
        {
            MyDirectoryEntry newUser = null;
            if (user != null)
            {
                DirectoryEntry myUser = MyCred.GetEntry(user.Path);
                SetAdoProperty(myUser, "Description", user.Description);
                SetAdoProperty(myUser, "DisplayName", user.DisplayName);
                SetAdoProperty(myUser, "GivenName", user.GivenName);
                SetAdoProperty(myUser, "Mail", user.Mail);
                SetAdoProperty(myUser, "Sn", user.SN);
                myUser.CommitChanges();
                newUser = GetMyDEValues(myUser);
            }
            return newUser;
        }

        /// <summary>
        /// A non-empty value replaces the attribute. A null or empty value clears it, but only if
        /// the property cache holds it, so clearing an unset attribute does nothing. A null entry
        /// is ignored.
        /// </summary>
        public static void SetAdoProperty(DirectoryEntry de, string propertyName, string value)
        {
            if (de != null)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    de.Properties[propertyName].Value = value;
                }
                else
                {
                    if (de.Properties.Contains(propertyName))
                    {
                        de.Properties[propertyName].Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Runs filter at searchScope under path and turns each hit into a MyDirectoryEntry. Name
        /// keeps its RDN prefix here. Any exception is logged, and the items collected before the
        /// failure are still returned.
        /// </summary>
        public static Collection<MyDirectoryEntry> SearchAds(string path, string filter, SearchScope searchScope)
        {
            Collection<MyDirectoryEntry> result = new Collection<MyDirectoryEntry>();

            DirectoryEntry deRoot = MyCred.GetEntry(path);

            DirectorySearcher deSearch = new DirectorySearcher(deRoot);
            deSearch.Filter = filter;
            deSearch.SearchScope = searchScope;
            // Setting a page size turns on paged retrieval. Results beyond the server's per-query
            // size limit then arrive in pages of 1000.
            deSearch.PageSize = 1000;
            try
            {
                foreach (SearchResult resEnt in deSearch.FindAll())
                {
                    // Each hit is bound as a full entry, so that its attributes are read from the
                    // object itself and not from the search result's property set.
                    DirectoryEntry deEntry = resEnt.GetDirectoryEntry();
                    MyDirectoryEntry myMyDE = new MyDirectoryEntry();

                    myMyDE.Name = deEntry.Name;
                    if (deEntry.Properties["Description"].Value != null)
                    {
                        myMyDE.Description = deEntry.Properties["Description"].Value.ToString();
                    }
                    if (deEntry.Properties["Sn"].Value != null)
                    {
                        myMyDE.SN = deEntry.Properties["Sn"].Value.ToString();
                    }
                    if (deEntry.Properties["GivenName"].Value != null)
                    {
                        myMyDE.GivenName = deEntry.Properties["GivenName"].Value.ToString();
                    }
                    if (deEntry.Properties["DisplayName"].Value != null)
                    {
                        myMyDE.DisplayName = deEntry.Properties["DisplayName"].Value.ToString();
                    }
                    if (deEntry.Properties["Info"].Value != null)
                    {
                        myMyDE.Info = deEntry.Properties["Info"].Value.ToString();
                    }
                    myMyDE.SchemaClassName = deEntry.SchemaClassName;
                    myMyDE.Path = deEntry.Path;
                    result.Add(myMyDE);
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                MyEventLog.WriteLogEntry("SearchAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            catch (InvalidOperationException ex)
            {
                MyEventLog.WriteLogEntry("SearchAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
                MyEventLog.WriteLogEntry("SearchAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return result;
        }


        /// <summary>
        /// Returns the first match directly under path, or null. A null result can mean either that
        /// nothing matched or that the search failed and was logged.
        /// </summary>
        public static SearchResult SearchAdsOne(string path, string filter)
        {
            DirectoryEntry deRoot = MyCred.GetEntry(path);

            DirectorySearcher deSearch = new DirectorySearcher(deRoot);
            deSearch.Filter = filter;
            deSearch.SearchScope = SearchScope.OneLevel;
            try
            {
                return deSearch.FindOne();
            }
            catch (DirectoryServicesCOMException ex)
            {
                MyEventLog.WriteLogEntry("SearchAdsOne", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
            catch (Exception ex)
            {
                MyEventLog.WriteLogEntry("SearchAdsOne", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
        }

        /// <summary>
        /// Returns the raw SearchResultCollection with paging enabled. Failures are logged and give
        /// null. GenerateFullName treats that null as "name is free".
        /// </summary>
        public static SearchResultCollection SearchOwnAds(string path, string filter, SearchScope searchScope)
        {
            DirectoryEntry deRoot = MyCred.GetEntry(path);

            DirectorySearcher deSearch = new DirectorySearcher(deRoot);
            deSearch.Filter = filter;
            deSearch.SearchScope = searchScope;
            deSearch.PageSize = 1000;

            try
            {
                return deSearch.FindAll();
            }
            catch (InvalidOperationException ex)
            {
                MyEventLog.WriteLogEntry("SearchOwnAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
            catch (DirectoryServicesCOMException ex)
            {
                MyEventLog.WriteLogEntry("SearchOwnAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
            catch (Exception ex)
            {
                MyEventLog.WriteLogEntry("SearchOwnAds", path + " " + filter, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
        }

        /// <summary>
        /// Creates a user under user.Path and returns the stored values, or null for a null
        /// argument. The account name is derived and checked for uniqueness, and the display name
        /// is made unique within the target container.
        /// </summary>
        public MyDirectoryEntry AddADUserObject(MyDirectoryEntry user)
        {
            MyDirectoryEntry newUser = null;
            if (user != null)
            {
                if (!string.IsNullOrEmpty(user.Name))
                {
                    // Capitalizes the first letter and replaces lowercase German umlauts and sharp
                    // s. For example, "müller" becomes "Mueller". Uppercase umlauts are left as
                    // they are.
                    user.Name = user.Name.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture) + user.Name.Substring(1);
                    user.Name = user.Name.Replace("ä", "ae");
                    user.Name = user.Name.Replace("ö", "oe");
                    user.Name = user.Name.Replace("ü", "ue");
                    user.Name = user.Name.Replace("ß", "ss");
                    // With an empty first name, GenerateObjectName only checks this exact name. If
                    // the name is already taken, the result is an empty string.
                    user.Name = GenerateObjectName(string.Empty, user.Name);
                }
                else
                {
                    // Without an explicit name, the account name is built from prefixes of the
                    // given name plus the surname. For example, "Anna" and "Berg" give "ABerg",
                    // then "AnBerg" if that is taken.
                    user.Name = GenerateObjectName(user.GivenName, user.SN);
                }
                if (string.IsNullOrEmpty(user.DisplayName))
                {
                    user.DisplayName = GenerateFullName(user.Path, user.GivenName, user.SN);
                }
                else
                {
                    user.DisplayName = GenerateFullName(user.Path, user.DisplayName, string.Empty);
                }

                DirectoryEntry orgUniEntry = MyCred.GetEntry(user.Path);
                DirectoryEntry deUser = orgUniEntry.Children.Add("CN=" + user.Name, "user");
                SetAdoProperty(deUser, "SAMAccountName", user.Name);
                SetAdoProperty(deUser, "Description", user.Description);
                SetAdoProperty(deUser, "DisplayName", user.DisplayName);
                SetAdoProperty(deUser, "GivenName", user.GivenName);
                SetAdoProperty(deUser, "Mail", user.Mail);
                SetAdoProperty(deUser, "Sn", user.SN);
                // The first commit creates the object. SetPassword only works on a user that
                // already exists in the directory.
                deUser.CommitChanges();
                if (!string.IsNullOrEmpty(user.Password))
                {
                    deUser.Invoke("SetPassword", new object[] { user.Password });
                }
                // UserAccountControl is written after the password. Flags that depend on a
                // password, such as an enabled account, are then applied to a user that already
                // has one.
                deUser.Properties["UserAccountControl"].Value = user.UserAccountControl;
                deUser.CommitChanges();
                newUser = GetMyDEValues(deUser);
            }
            return newUser;
        }

        /// <summary>
        /// Returns the group CN=group under path, and creates it first if a one-level search does
        /// not find it. An existing group is returned unchanged, and description is ignored for it.
        /// </summary>
        public MyDirectoryEntry CreateGroupEX(string path, string group, string description)
        {
            DirectoryEntry deTmp = ExistsInternObject("CN=" + group, path);
            if (deTmp == null)
            {
                DirectoryEntry deRoot = MyCred.GetEntry(path);
                deTmp = deRoot.Children.Add("CN=" + group, "group");
                deTmp.Properties["SAMAccountName"].Value = group;
                if (!string.IsNullOrEmpty(description))
                {
                    deTmp.Properties["Description"].Value = description;
                }
                deTmp.CommitChanges();
            }
            MyDirectoryEntry tmpEntry = new MyDirectoryEntry();
            tmpEntry = GetMyDEValues(deTmp);
            return tmpEntry;
        }

        /// <summary>
        /// Makes sure that every OU along pathList, plus a new OU called name at the innermost
        /// level, exists. OUs are created from the outermost inward. For example,
        /// "OU=Sales,DC=corp,DC=local" with name "Team" checks OU=Sales at the domain root first
        /// and then OU=Team under Sales. description is written to every OU this creates, including
        /// parents that were missing.
        /// </summary>
        public void CreateOUExt(string pathList, string name, string description)
        {
            MyStringCollection myOuPathes = GetPathList(pathList);
            MyStringCollection tmpPathes = new MyStringCollection();
            myOuPathes.Insert(0, name);
            for (int i = myOuPathes.Count - 1; i >= 0; i--)
            {
                // The parent path is built from the OUs already handled, so at the first step it
                // is the domain root.
                string path = GetLdapPath(string.Empty, tmpPathes);
                if (ExistsObject("OU=" + myOuPathes[i], tmpPathes) == null)
                {
                    DirectoryEntry root = MyCred.GetEntry(path);
                    DirectoryEntry ou = root.Children.Add("OU=" + myOuPathes[i], "organizationalUnit");
                    if (!string.IsNullOrEmpty(description))
                    {
                        DalsanoADWebService.SetadEntry(ou, "Description", description);
                    }
                    ou.CommitChanges();
                }
                // Inserting at the front keeps tmpPathes innermost-first, which is the order
                // GetLdapPath expects.
                tmpPathes.Insert(0, myOuPathes[i]);
            }
        }

        /// <summary>
        /// Returns the user CN=user under path, and creates it if it is missing. The name fills
        /// sAMAccountName, givenName and sn, and displayName becomes the name twice, such as "jdoe
        /// jdoe". No password or account flags are set.
        /// </summary>
        public MyDirectoryEntry CreateUserEX(string path, string user, string description)
        {
            DirectoryEntry deTmp = ExistsInternObject("CN=" + user, path);
            if (deTmp == null)
            {
                DirectoryEntry deRoot = MyCred.GetEntry(path);
                deTmp = deRoot.Children.Add("CN=" + user, "user");

                deTmp.Properties["SAMAccountName"].Value = user;
                deTmp.Properties["givenName"].Value = user;
                deTmp.Properties["sn"].Value = user;
                deTmp.Properties["displayName"].Value = user + " " + user;
                if (!string.IsNullOrEmpty(description))
                {
                    deTmp.Properties["Description"].Value = description;
                }
                deTmp.CommitChanges();
            }
            MyDirectoryEntry tmpEntry = new MyDirectoryEntry();
            tmpEntry = GetMyDEValues(deTmp);
            return tmpEntry;
        }

        /// <summary>
        /// Finds objectName, an RDN such as "CN=Sales", directly under path. The path goes through
        /// GetPathList and GetLdapPath, so each non-DC component comes back with an "OU=" prefix,
        /// whatever its prefix was in path.
        /// </summary>
        public DirectoryEntry ExistsInternObject(string objectName, string path)
        {
            MyStringCollection myObjectPathes = GetPathList(path);

            DirectoryEntry existEntry = ExistsObject(objectName, myObjectPathes);
            return existEntry;
        }

        /// <summary>
        /// Same lookup as ExistsInternObject, but it returns a MyDirectoryEntry, or null when
        /// nothing is found.
        /// </summary>
        public MyDirectoryEntry ExistsObject(string objectName, string path)
        {
            DirectoryEntry tmpDirEntry = ExistsInternObject(objectName, path);
            MyDirectoryEntry rvDirectoryEntry = GetMyDEValues(tmpDirEntry);
            return rvDirectoryEntry;
        }

        /// <summary>
        /// Searches one level below the OU list for an entry matching objectName, used whole as the
        /// filter. Escaping leaves "=" alone, so "CN=Sales" becomes the filter "(CN=Sales)". Search
        /// exceptions are not caught here.
        /// </summary>
        public DirectoryEntry ExistsObject(string objectName, MyStringCollection path)
        {
            DirectoryEntry rtDirEntry = null;

            DirectoryEntry deRoot = MyCred.GetEntry(GetLdapPath(string.Empty, path));
            DirectorySearcher deSearch = new DirectorySearcher(deRoot);
            deSearch.Filter = "(" + EscapeLdapFilterValue(objectName) + ")";
            deSearch.SearchScope = SearchScope.OneLevel;
            SearchResult result = deSearch.FindOne();
            if (result != null)
            {
                rtDirEntry = result.GetDirectoryEntry();
            }
            return rtDirEntry;
        }

        /// <summary>
        /// Checks whether any object in the domain has this sAMAccountName. The searcher's default
        /// scope is Subtree, so the search covers the whole domain. A failed search is logged and
        /// counts as "does not exist".
        /// </summary>
        public bool ExistsUser(string objectName)
        {
            bool retVal = false;
            DirectoryEntry deRoot = MyCred.GetEntry(GetLdapPath(string.Empty, new MyStringCollection()));
            DirectorySearcher deSearch = new DirectorySearcher(deRoot);
            deSearch.Filter = "(samaccountname=" + EscapeLdapFilterValue(objectName) + ")";
            try
            {
                SearchResult result = deSearch.FindOne();
                if (result != null)
                {
                    retVal = true;
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                MyEventLog.WriteLogEntry("ExistsUser", objectName, ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
                MyEventLog.WriteLogEntry("ExistsUser", objectName, ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Builds an unused account name. It tries growing prefixes of firstname joined to
        /// lastname: "Anna" and "Berg" give "ABerg", "AnBerg", "AnnBerg", then "AnnaBerg". If every
        /// candidate is taken, the result is an empty string.
        /// </summary>
        public string GenerateObjectName(string firstname, string lastname)
        {
            string myName = string.Empty;
            int counter = 1;
            bool isOk = false;

            // Concatenating with an empty string turns null arguments into empty strings before
            // Length and Substring are used.
            firstname = string.Empty + firstname;
            lastname = string.Empty + lastname;

            StringBuilder buf = new StringBuilder();
            while (counter <= firstname.Length && !isOk)
            {
                buf.Length = 0;
                buf.Append(firstname.Substring(0, counter));
                buf.Append(lastname);
                myName = buf.ToString();
                if (!ExistsUser(myName))
                {
                    isOk = true;
                }
                counter++;
            }
            // With an empty first name the loop never runs, so the last name alone is checked.
            if (string.IsNullOrEmpty(firstname))
            {
                if (!ExistsUser(lastname))
                {
                    myName = lastname;
                    isOk = true;
                }
            }
            if (isOk)
            {
                return myName;
            }
            else return string.Empty;
        }

        public string GetLdapPath(string objectName, MyStringCollection orgaUniPathList)
        {
            string rtPath = string.Empty;
            string currentOrgaUniPath = string.Empty;
            foreach (string single in DomainList)
            {
                rtPath = rtPath + ",DC=" + single;
            }
            foreach (string single in orgaUniPathList)
            {
                currentOrgaUniPath = currentOrgaUniPath + "OU=" + single + ",";
            }
            // Drops the leading comma left by the DC loop.
            rtPath = rtPath.Substring(1);

            if (!string.IsNullOrEmpty(objectName))
            {
                objectName = objectName + ",";
            }
            rtPath = "LDAP://" + objectName + currentOrgaUniPath + rtPath;

            return rtPath;
        }

        /// <summary>
        /// Binds searchPath directly, not through MyCred, wraps it, and collects the subtree below
        /// it into myResult.
        /// </summary>
        public CollectedMyDirectoryEntryListCollection GetSearchResultExt(string searchPath, string filter)
        {
            CollectedMyDirectoryEntryListCollection myResult = new CollectedMyDirectoryEntryListCollection();

            MyDirectoryEntry buf = GetMyDEValues(new DirectoryEntry(searchPath));
            SearchAdsExt(buf, filter, myResult);
            return myResult;
        }


        /// <summary>
        /// Grants the given NT account GenericAll, as an Allow rule, on the OU built from pathList.
        /// The account is given in a form NTAccount accepts, such as DOMAIN\name.
        /// </summary>
        public void SetRights(string pathList, string userAccount)
        {
            MyStringCollection myOuPathes = GetPathList(pathList);
            string path = GetLdapPath(string.Empty, myOuPathes);
            DirectoryEntry oudEntry = new DirectoryEntry(path);
            ActiveDirectorySecurity adSecurity = oudEntry.ObjectSecurity;
            System.Security.Principal.NTAccount ntAcc = new System.Security.Principal.NTAccount(userAccount);
            ActiveDirectoryAccessRule adAccessRule = new ActiveDirectoryAccessRule(ntAcc, ActiveDirectoryRights.GenericAll, System.Security.AccessControl.AccessControlType.Allow);
            // SetAccessRule first removes the Allow rules this account already has, then adds the
            // new rule. The account is left with exactly this grant.
            adSecurity.SetAccessRule(adAccessRule);
            // Committing writes the changed security descriptor back to the OU.
            oudEntry.CommitChanges();
        }


        /// <summary>
        /// Recurses depth-first from parentDE. An OU or the domain root adds one list holding its
        /// direct children that match filter, and a user adds one list holding its groups. Every
        /// other class, including groups, adds nothing and ends the recursion there. Each list is
        /// added before its children are visited, so parents come before their descendants in
        /// pathList.
        /// </summary>
        public void SearchAdsExt(MyDirectoryEntry parentDE, string filter, CollectedMyDirectoryEntryListCollection pathList)
        {
            MyDirectoryEntryList myList = new MyDirectoryEntryList();
            myList.Path = parentDE.Path;
            MyDirectoryEntryCollection co = new MyDirectoryEntryCollection();
            if (parentDE.SchemaClassName == "organizationalUnit" || parentDE.SchemaClassName == "domainDNS")
            {
                co = new MyDirectoryEntryCollection();
                co.AddRange(SearchAds(parentDE.Path, filter, SearchScope.OneLevel));
                myList.DEList.AddRange(co);
                pathList.Add(myList);
            }
            else if (parentDE.SchemaClassName == "user")
            {
                co = new MyDirectoryEntryCollection();
                co.AddRange(ListUserGroups(parentDE.Path));
                myList.DEList.AddRange(co);
                pathList.Add(myList);
            }

            foreach (MyDirectoryEntry single in myList.DEList)
            {
                SearchAdsExt(single, filter, pathList);
            }
        }
    }

    /// <summary>
    /// Pairs a parent path with the entries found directly under it, as one step of the walk in
    /// SearchAdsExt.
    /// </summary>
    public class MyDirectoryEntryList
    {
        MyDirectoryEntryCollection directoryEntryList;
        string path;

        public MyDirectoryEntryList()
        {
            directoryEntryList = new MyDirectoryEntryCollection();
        }

        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// DEList has no setter, but the collection behind it is created once in the constructor
        /// and filled by callers.
        /// </summary>
        public MyDirectoryEntryCollection DEList
        {
            get { return this.directoryEntryList; }
        }
    }

    /// <summary>
    /// Static-only holder for binding to directory objects. The private constructor prevents
    /// instances.
    /// </summary>
    public sealed class MyCred
    {
        private MyCred()
        {
        }

        /// <summary>
        /// Builds an entry from the path alone, so it binds as the process's identity.
        /// DirectoryEntry does not contact the directory until the entry is first used.
        /// </summary>
        public static DirectoryEntry GetEntry(string path)
        {
            return new DirectoryEntry(path);
        }

    }
}
