/*
 * Keeps the directory and file-share settings in one shared instance, loaded from and saved to a
 * key=value ini file. Init chooses the file and reads each recognised key into a field. When it
 * reads the default file, it takes the domain from ClassMyAD's root DSE value instead. The
 * properties expose the fields, and SaveConfig writes them back in sections through LC.
 * GetLdapPath combines the domain, an OU list and an object name into an LDAP path, so Domain has
 * to be set, by Init or the property, before paths are built.
 */
using System;
using System.Collections.ObjectModel;
using System.DirectoryServices;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using AdminCfgDotNet;

namespace HDGuardPortal
{
    /// <summary>
    /// SmileAds
    /// </summary>
    public class SmileAds
    {
        // Instance
        private static SmileAds instance = new SmileAds();

        /// <summary>
        /// Gets Smile Ads
        /// </summary>
        public static SmileAds Instance
        {
            // Created once when the class is initialised, so every caller shares the settings that
            // Init loads.
            get
            {
                return instance;
            }
        }

        #region internal elements
        /// <summary>
        /// configFileName stays empty until Init finds one of the two ini files. defaultConfig
        /// starts as true and becomes false only when smileads.ini is found.
        /// </summary>
        private string configFileName = string.Empty;
        private bool defaultConfig = true;

        /// <summary>
        /// All settings start as empty strings, so a getter returns empty rather than null when its
        /// key is missing from the file. ldapServerName has no property and is set only by Init.
        /// </summary>
        private string domain = string.Empty;
        private string ldapServerName = string.Empty;
        private string os = string.Empty;
        private string structure = string.Empty;
        private string linuxAdminName = string.Empty;
        private string linuxAdminPwd = string.Empty;

        private string exchangeBase = string.Empty;
        private string projectBase = string.Empty;

        private string admins = string.Empty;
        private string userAdmins = string.Empty;
        private string teachers = string.Empty;
        private string students = string.Empty;
        private string userNew = string.Empty;

        private string rootPath = string.Empty;
        private string orgaUnitTeacher = string.Empty;
        private string orgaUnitStudent = string.Empty;
        private string orgaUnitClasses = string.Empty;
        private string orgaUnitCourses = string.Empty;
        
        private string myBase = string.Empty;
        private string realBase = string.Empty;
        private string baseName = string.Empty;
        private string teacherBase = string.Empty;
        private string realTeacherBase = string.Empty;
        private string teacherName = string.Empty;
        private string studentBase = string.Empty;
        private string realStudentBase = string.Empty;
        private string studentName = string.Empty;

        /// <summary>
        /// A fixed value, exposed read-only through InisSystem; it is neither read from nor written
        /// to the ini.
        /// </summary>
        private string inisSystem = "INiS-System";
        #endregion

        #region Properties
        /// <summary>
        /// True before Init and after an Init that loaded DefaultSmileads.ini, and false after
        /// smileads.ini was loaded. An Init that finds neither file leaves it unchanged.
        /// </summary>
        public bool DefaultConfig
        {
            get
            {
                return defaultConfig;
            }
        }
      
        /// <summary>
        /// Gets or sets domain
        /// </summary>
        public string Domain
        {
            get
            {
                return this.domain;
            }

            // A new domain changes DomainOnly, DomainList and every path that GetLdapPath builds
            // afterwards. Init may overwrite it later with the root DSE value.
            set
            {
                this.domain = value;
            }
        }

        /// <summary>
        /// Returns the first dot-separated label: "school.local" gives "school". An empty domain
        /// gives an empty string, because Split then returns one empty element.
        /// </summary>
        public string DomainOnly
        {
            get
            {
                string myOnlyDomain = string.Empty;
                string[] myDomains = this.domain.Split('.');
                if (myDomains.Length >= 1)
                {
                    myOnlyDomain = myDomains[0];
                }

                return myOnlyDomain;
            }
        }

        public string InisSystem
        {
            get
            {
                return this.inisSystem;
            }
        }

        /// <summary>
        /// Gets or sets admins
        /// </summary>
        public string Admins
        {
            get
            {
                return this.admins;
            }

            set
            {
                this.admins = value;
            }
        }

        /// <summary>
        /// Gets or sets user admins
        /// </summary>
        public string UserAdmins
        {
            get
            {
                return this.userAdmins;
            }

            set
            {
                this.userAdmins = value;
            }
        }

        /// <summary>
        /// Gets or sets teachers
        /// </summary>
        public string Teachers
        {
            get
            {
                return this.teachers;
            }

            set
            {
                this.teachers = value;
            }
        }

        /// <summary>
        /// Gets or sets students
        /// </summary>
        public string Students
        {
            get
            {
                return this.students;
            }

            set
            {
                this.students = value;
            }
        }

        /// <summary>
        /// Gets or sets user new
        /// </summary>
        public string UserNew
        {
            get
            {
                return this.userNew;
            }

            set
            {
                this.userNew = value;
            }
        }

        /// <summary>
        /// Gets or sets root path
        /// </summary>
        public string RootPath
        {
            get
            {
                return this.rootPath;
            }

            set
            {
                this.rootPath = value;
            }
        }

        /// <summary>
        /// Builds a new collection from the dot-separated parts on every read: "Root.Users" gives
        /// Root and Users. Changing the returned collection does not change RootPath.
        /// </summary>
        public Collection<string> RootPathList
        {
            get
            {
                string[] myPath = this.rootPath.Split('.');
                Collection<string> myRootPathList = new Collection<string>(myPath);
                return myRootPathList;
            }
        }

        /// <summary>
        /// Gets or sets teacher OU
        /// </summary>
        public string OUTeacher
        {
            get
            {
                return this.orgaUnitTeacher;
            }

            set
            {
                this.orgaUnitTeacher = value;
            }
        }

        /// <summary>
        /// Gets or sets student OU
        /// </summary>
        public string OUStudent
        {
            get
            {
                return this.orgaUnitStudent;
            }

            set
            {
                this.orgaUnitStudent = value;
            }
        }

        /// <summary>
        /// Gets or sets classes OU
        /// </summary>
        public string OUClasses
        {
            get
            {
                return this.orgaUnitClasses;
            }

            set
            {
                this.orgaUnitClasses = value;
            }
        }

        /// <summary>
        /// Gets or sets courses OU
        /// </summary>
        public string OUCourses
        {
            get
            {
                return this.orgaUnitCourses;
            }

            set
            {
                this.orgaUnitCourses = value;
            }
        }

        /// <summary>
        /// Gets or sets base
        /// </summary>
        public string Base
        {
            get
            {
                return this.myBase;
            }

            set
            {
                this.myBase = value;
            }
        }

        /// <summary>
        /// Gets or sets real base
        /// </summary>
        public string RealBase
        {
            get
            {
                return this.realBase;
            }

            set
            {
                this.realBase = value;
            }
        }

        /// <summary>
        /// Gets or sets base name
        /// </summary>
        public string BaseName
        {
            get
            {
                return this.baseName;
            }

            set
            {
                this.baseName = value;
            }
        }

        /// <summary>
        /// Gets or sets teacher base
        /// </summary>
        public string TeacherBase
        {
            get
            {
                return this.teacherBase;
            }

            set
            {
                this.teacherBase = value;
            }
        }

        /// <summary>
        /// Gets or sets real teacher base
        /// </summary>
        public string RealTeacherBase
        {
            get
            {
                return this.realTeacherBase;
            }

            set
            {
                this.realTeacherBase = value;
            }
        }

        /// <summary>
        /// Gets or sets tacher name
        /// </summary>
        public string TeacherName
        {
            get
            {
                return this.teacherName;
            }

            set
            {
                this.teacherName = value;
            }
        }

        /// <summary>
        /// Gets or sets student base
        /// </summary>
        public string StudentBase
        {
            get
            {
                return this.studentBase;
            }

            set
            {
                this.studentBase = value;
            }
        }

        public string RealStudentBase
        {
            get
            {
                return this.realStudentBase;
            }

            set
            {
                this.realStudentBase = value;
            }
        }

        /// <summary>
        /// Gets or sets student name
        /// </summary>
        public string StudentName
        {
            get
            {
                return this.studentName;
            }

            set
            {
                this.studentName = value;
            }
        }

        /// <summary>
        /// Gets or sets project base
        /// </summary>
        public string ProjectBase
        {
            get
            {
                return this.projectBase;
            }

            set
            {
                this.projectBase = value;
            }
        }

        /// <summary>
        /// Gets or sets exchange base
        /// </summary>
        public string ExchangeBase
        {
            get
            {
                return this.exchangeBase;
            }

            set
            {
                this.exchangeBase = value;
            }
        }

        public string LXAdminPwd
        {
            get
            {
                return this.linuxAdminPwd;
            }
            set
            {
                this.linuxAdminPwd = value;
            }
        }

        public string LXAdminName
        {
            get
            {
                return this.linuxAdminName;
            }
            set
            {
                this.linuxAdminName = value;
            }
        }

        public string Structure
        {
            get
            {
                return this.structure;
            }
            set
            {
                this.structure = value;
            }
        }

        /// <summary>
        /// OS and Structure come from the [System] section, and SaveConfig writes them back there.
        /// </summary>
        public string OS
        {
            get
            {
                return this.os;
            }
            set
            {
                this.os = value;
            }
        }

        #endregion

        #region Properties without AC

        /// <summary>
        /// Gets a value indicating whether config file exists
        /// </summary>
        public bool ConfigFileExists
        {
            // Checks the file that Init selected. Before an Init that found a file, the name is
            // empty and File.Exists returns false.
            get
            {
                return File.Exists(configFileName);
            }
        }

        /// <summary>
        /// Domain labels in order: "school.local" gives school and local. GetLdapPath turns each
        /// label into a DC component.
        /// </summary>
        private Collection<string> DomainList
        {
            get
            {
                Collection<string> myList = new Collection<string>(this.domain.Split('.'));
              
                return myList;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets ldap path
        /// </summary>
        /// <param name="myObjectName">my object name</param>        
        /// <param name="orgUnitPathList">org unit path list</param>
        /// <returns>ldap path</returns>
        public string GetLdapPath(string myObjectName, MyStringCollection orgUnitPathList)
        {
            string myResult = string.Empty;
            string myOrgUnitPath = string.Empty;

            // domain
            foreach (string item in this.DomainList)
            {
                string myDomain = item;
                myResult += ",DC=" + myDomain;
            }
            
            // OUs are added in list order, leftmost first, so the innermost unit has to come first
            // in orgUnitPathList.
            foreach (string item in orgUnitPathList)
            {
                string myOrgUnit = item;
                myOrgUnitPath += "OU=" + myOrgUnit + ",";
            }

            // Drops the leading comma that the DC loop put before the first component.
            myResult = myResult.Substring(1);
            // A null or empty object name adds nothing, giving a path to the OU itself, or to the
            // domain root when the OU list is empty as well.
            if (!string.IsNullOrEmpty(myObjectName))
            {
                myObjectName += ",";
            }

            if (!string.IsNullOrEmpty(ldapServerName))
            {
                myResult = "LDAP://" + ldapServerName + "/" + myObjectName + myOrgUnitPath + myResult;
            }
            else
            {
                myResult = "LDAP://" + myObjectName + myOrgUnitPath + myResult;
            }

            return myResult;
        }

        /// <summary>
        /// Save config
        /// </summary>
        /// <param name="fileName">file name</param>
        public void SaveConfig(string fileName)
        {
            // Sections come in the order [Names], [System], [ADS], [Files]. Upper-cased, the key
            // names match Init's case labels, so a saved file reads back into the same fields. The
            // empty lines only group entries, and Init passes over them.
            Collection<string> myStrings = new Collection<string>();
            myStrings.Add("[Names]");
            myStrings.Add(LC.AddItem("Admins", this.admins));
            myStrings.Add(LC.AddItem("UserAdmins", this.userAdmins));
            myStrings.Add(LC.AddItem("Teachers", this.teachers));
            myStrings.Add(LC.AddItem("Students", this.students));
            myStrings.Add(LC.AddItem("New", this.userNew));
            myStrings.Add("[System]");
            myStrings.Add(LC.AddItem("OS", this.os));
            myStrings.Add(LC.AddItem("Structure", this.structure));
            myStrings.Add("[ADS]");
            myStrings.Add(LC.AddItem("Domain", this.domain));
            myStrings.Add(LC.AddItem("LdapServerName", this.ldapServerName));
            myStrings.Add(LC.AddItem("RootPath", this.rootPath));
            myStrings.Add(LC.AddItem("OUTeacher", this.orgaUnitTeacher));
            myStrings.Add(LC.AddItem("OUStudent", this.orgaUnitStudent));
            myStrings.Add(LC.AddItem("OUClasses", this.orgaUnitClasses));
            myStrings.Add(LC.AddItem("OUCourses", this.orgaUnitCourses));
            myStrings.Add(LC.AddItem("LxAdminName", this.linuxAdminName));
            myStrings.Add(LC.AddItem("LxAdminPwd", this.linuxAdminPwd));
            myStrings.Add("[Files]");
            myStrings.Add(LC.AddItem("Base", this.myBase));
            myStrings.Add(LC.AddItem("RealBase", this.realBase));
            myStrings.Add(LC.AddItem("BaseName", this.baseName));
            myStrings.Add(string.Empty);
            myStrings.Add(LC.AddItem("ExchangeBase", this.exchangeBase));
            myStrings.Add(LC.AddItem("ProjectBase", this.projectBase));
            myStrings.Add(string.Empty);
            myStrings.Add(LC.AddItem("TeacherBase", this.teacherBase));
            myStrings.Add(LC.AddItem("RealTeacherBase", this.realTeacherBase));
            myStrings.Add(LC.AddItem("TeacherName", this.teacherName));
            myStrings.Add(string.Empty);
            myStrings.Add(LC.AddItem("StudentBase", this.studentBase));
            myStrings.Add(LC.AddItem("RealStudentBase", this.realStudentBase));
            myStrings.Add(LC.AddItem("StudentName", this.studentName));
            // LC.WriteTextFile writes through FileInfo.CreateText, which replaces any existing
            // file of that name.
            LC.WriteTextFile(fileName, myStrings);
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="configFilePath">config file path</param>
        /// <returns>true or false</returns>
        public bool Init(string configFilePath)
        {
            bool myResult = false;

            // set default paths
            if (string.IsNullOrEmpty(configFilePath))
            {
                // Without a path, the program's startup folder is searched.
                configFilePath = Application.StartupPath;
            }
                                 
            // smileads.ini takes precedence over DefaultSmileads.ini. configFileName is assigned
            // only when one of them exists, so if neither exists on the first call it stays empty
            // and Init returns false.
            if (File.Exists(configFilePath + "\\smileads.ini"))
            {
                configFileName = configFilePath + "\\smileads.ini";
                defaultConfig = false;
            }
            else
            {
                if (File.Exists(configFilePath + "\\DefaultSmileads.ini"))
                {
                    configFileName = configFilePath + "\\DefaultSmileads.ini";
                    defaultConfig = true;
                }
            }

            if (!string.IsNullOrEmpty(configFileName))
            {
                StreamReader myConfig = new StreamReader(configFileName);

                // read config ini
                while (!myConfig.EndOfStream)
                {
                    // Each line is split at '=' and only the first two parts are used. A value
                    // that contains '=' keeps only the text before its first '=': "Base=a=b"
                    // stores "a".
                    string myString = myConfig.ReadLine();
                    string[] splittedStrs = myString.Split('=');
                    // Keys are matched without regard to case or section. Section headers, blank
                    // lines and unknown keys match no case, so splittedStrs[1] is never read for
                    // them. A key that appears twice keeps its last value.
                    switch (splittedStrs[0].ToUpper(CultureInfo.CurrentCulture))
                    {
                        case "DOMAIN":
                            domain = splittedStrs[1];
                            break;
                        case "LDAPSERVERNAME":
                            ldapServerName = splittedStrs[1];
                            break;
                        case "OS":
                            os = splittedStrs[1];
                            break;
                        case "STRUCTURE":
                            structure = splittedStrs[1];
                            break;
                        case "ADMINS":
                            admins = splittedStrs[1];
                            break;
                        case "USERADMINS":
                            userAdmins = splittedStrs[1];
                            break;
                        case "TEACHERS":
                            teachers = splittedStrs[1];
                            break;
                        case "STUDENTS":
                            students = splittedStrs[1];
                            break;
                        case "NEW":
                            userNew = splittedStrs[1];
                            break;
                        case "ROOTPATH":
                            rootPath = splittedStrs[1];
                            break;
                        case "OUTEACHER":
                            orgaUnitTeacher = splittedStrs[1];
                            break;
                        case "OUSTUDENT":
                            orgaUnitStudent = splittedStrs[1];
                            break;
                        case "OUCLASSES":
                            orgaUnitClasses = splittedStrs[1];
                            break;
                        case "OUCOURSES":
                            orgaUnitCourses = splittedStrs[1];
                            break;
                        case "LXADMINNAME":
                            linuxAdminName = splittedStrs[1];
                            break;
                        case "LXADMINPWD":
                            linuxAdminPwd = splittedStrs[1];
                            break;
                        case "BASE":
                            myBase = splittedStrs[1];
                            break;
                        case "REALBASE":
                            realBase = splittedStrs[1];
                            break;
                        case "BASENAME":
                            baseName = splittedStrs[1];
                            break;
                        case "TEACHERBASE":
                            teacherBase = splittedStrs[1];
                            break;
                        case "REALTEACHERBASE":
                            realTeacherBase = splittedStrs[1];
                            break;
                        case "TEACHERNAME":
                            teacherName = splittedStrs[1];
                            break;
                        case "STUDENTBASE":
                            studentBase = splittedStrs[1];
                            break;
                        case "REALSTUDENTBASE":
                            realStudentBase = splittedStrs[1];
                            break;
                        case "STUDENTNAME":
                            studentName = splittedStrs[1];
                            break;
                    }
                }

                myConfig.Close();
                                
                // For the default file, the domain read from it is replaced by ClassMyAD's
                // GetRootDse value. This happens after the whole file has been read, so no Domain
                // entry in the file can override it.
                if (defaultConfig)
                {
                    domain = ClassMyAD.Instance.GetRootDse;
                }

                // True means a file was found and read, not that any key in it was recognised.
                myResult = true;
            }
            else
            {
                // No config file found
                myResult = false;
            }
            
            return myResult;
        }
        #endregion
    }
}
