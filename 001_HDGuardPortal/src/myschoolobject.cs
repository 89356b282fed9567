/*
 * Sets up a school's directory structure, file shares and folder rights, moves pupils between
 * classes, and gathers school data for export. All members are static, so the singleton instance
 * is not needed to call them. SetNextClass and ChangeClasses walk every class returned by
 * MyClassObject.ListAllElements, convert each entry into its real object, list that class's pupils
 * and write each changed pupil at once, reporting through FormProgress, which can cancel between
 * steps. ChangeClasses moves each pupil into its stored NextClass, so values copied by
 * SetNextClass take effect only when ChangeClasses runs later. CreateEnvironment builds the
 * directory units and groups first, then, for installation kind 0, the folders and shares and then
 * their access rules, all from names and paths held by SmileAds.Instance. GetCompleteDataList
 * collects classes, teachers, courses and pupils into one list, which ExportAllDataToExportData
 * loads into ExportData after clearing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using AdminCfgDotNet;
namespace HDGuardPortal {
    /// <summary>
    /// Holder class for the school-wide operations; it has no instance state of its own.
    /// </summary>
    sealed public class MySchoolObject {
        /// <summary>
        /// Private so that the static field below is the only instance.
        /// </summary>
        private MySchoolObject() {
        }
        /// <summary>
        /// Created eagerly when the class is first used, so Instance never returns null.
        /// </summary>
        private static MySchoolObject instance = new MySchoolObject();

        /// <summary>
        /// Gives access to the single instance; every operation below is static and can be called
        /// without it.
        /// </summary>
        public static MySchoolObject Instance {
            get { return instance; }
        }

        /// <summary>
        /// Copies each class's NextClass onto all its pupils, so pupils follow the class they sit
        /// in. Each changed pupil is written at once, as in ChangeClasses.
        /// </summary>
        public static void SetNextClass() {
            FormProgress pro = FormProgress.Instance;
            MyObjectCollection olist = new MyObjectCollection();
            MyObjectCollection rList = new MyObjectCollection();
            MyClassObject.ListAllElements(olist);
            // Sizes the first progress value from the class count plus one and sets the second to
            // zero until a class's pupils are known.
            pro.Init(olist.Count + 1, 0);
            // Uses the non-short-circuit "&", so both the bound and CancelAction are evaluated on
            // each pass; a cancel stops the run before the next class or pupil, and pupils already
            // written stay written.
            for (int i = 0; (i <= olist.Count - 1) & !pro.CancelAction; i++) {
                MyObject tobj = olist[i];
                // Listing entries are turned into their real objects; entries that are not classes
                // fail the "as" cast below and are skipped.
                MyObject obj = MyObject.ConvertToRealObjects(tobj);
                MyClassObject cobj = obj as MyClassObject;
                if (cobj != null) {
                    MyStudentCollection sc = new MyStudentCollection();
                    cobj.ListElements(sc);
                    // Re-initialises progress for each class, with the second value sized from
                    // that class's pupil count plus one.
                    pro.Init(olist.Count + 1, sc.Count + 1);
                    for (int j = 0; (j <= sc.Count - 1) & !pro.CancelAction; j++) {
                        MyStudentObject s = sc[j];
                        // Progress is reported for every pupil, including those that are left
                        // unchanged.
                        pro.SetProgress(i, j);
                        // Only pupils whose NextClass differs from the class's are written, so a
                        // second run changes nothing. Example: class NextClass "6b", pupil
                        // NextClass "5b", so the pupil gets "6b", is written and one hint is
                        // added.
                        if (s.NextClass != cobj.NextClass) {
                            s.NextClass = cobj.NextClass;
                            s.Write();
                            pro.AddNewHint(1, s.Gname, string.Empty, "Changed Next Class");
                        }
                    }
                    rList.Add(obj);
                }
            }
            // Reached after a cancel as well as after a full run, so the progress dialog is always
            // closed unless an exception escapes.
            pro.EndDialog();
        }

        /// <summary>
        /// Fills childList with the objects related to selObject: for an organizational unit, the
        /// results of a search under its path with the given scope; for a user, the groups that
        /// user belongs to; for a group, its members. A null selObject or any other schema class
        /// adds nothing. small chooses the lighter conversion. Items are appended, and childList is
        /// not cleared first.
        /// </summary>
        public static void GetObjectChild(MyObject selObject, Collection<MyObject> childList, bool small, SearchScope searchScope) {
            if (selObject != null) {
                MyObjectCollection tempList = new MyObjectCollection();
                if (selObject.SchemaClassName == "organizationalUnit") {
                    // The search scope applies only to the organizational unit branch; the user
                    // and group branches ignore it.
                    ClassMyAD.Instance.GetSearchResult(selObject.Path, tempList, searchScope);
                }
                else if (selObject.SchemaClassName == "user") {
                    ClassMyAD.Instance.ListUserGroups(selObject.Path, tempList);
                }
                else if (selObject.SchemaClassName == "group") {
                    // Replaces the empty temporary list with the collection returned for the group
                    // instead of filling it.
                    tempList = ClassMyAD.Instance.ListGroupMembers(selObject.Path);
                }
                // Holds only the current converted item; each one is added to childList straight
                // away.
                MyObject tobj = null;
                foreach (MyObject obj in tempList) {
                    if (small) {
                        tobj = MyObject.ConvertToRealObjectsSmall(obj);
                    }
                    else {
                        tobj = MyObject.ConvertToRealObjects(obj);
                    }
                    childList.Add(tobj);
                }
            }
        }

        /// <summary>
        /// Moves each pupil of every class into the class named by that pupil's NextClass, writing
        /// each changed pupil at once; a cancel stops the walk between pupils or classes.
        /// </summary>
        public static void ChangeClasses() {
            FormProgress pro = FormProgress.Instance;
            MyObjectCollection olist = new MyObjectCollection();
            MyObjectCollection rList = new MyObjectCollection();
            MyClassObject.ListAllElements(olist);
            pro.Init(olist.Count + 1, 0);
            // Same cancel check as in SetNextClass: both operands of "&" are evaluated, and work
            // already written is kept.
            for (int i = 0; (i <= olist.Count - 1) & !pro.CancelAction; i++) {
                MyObject tobj = olist[i];
                // Converts each listing entry to its real object; anything that is not a class is
                // skipped by the cast below.
                MyObject obj = MyObject.ConvertToRealObjects(tobj);
                MyClassObject cobj = obj as MyClassObject;
                if (cobj != null) {
                    MyStudentCollection c = new MyStudentCollection();
                    cobj.ListElements(c);
                    for (int j = 0; (j <= c.Count - 1) & !pro.CancelAction; j++) {
                        MyStudentObject s = c[j];
                        // A null NextClass means no move is planned for that pupil, so the pupil
                        // is left as it is.
                        if (s.NextClass != null) {
                            // Example: ClassName "5a" with NextClass "6a" adds a hint, sets
                            // ClassName to "6a" and writes the pupil; a pupil whose NextClass
                            // already equals ClassName is not written.
                            if (s.NextClass != s.ClassName) {
                                // The hint is added before the write, so it is recorded even if
                                // Write then throws.
                                pro.AddNewHint(1, s.Gname, string.Empty, "Changed Class Of Student");
                                s.ClassName = s.NextClass;
                                s.Write();
                            }
                        }
                    }
                    rList.Add(obj);
                }
            }
            // Closes the progress dialog after a cancel as well as after a full run.
            pro.EndDialog();
        }

        /// <summary>
        /// Always builds the directory part. Folders, shares and rights are built only when
        /// installationKind is 0; any other value stops after the directory part. Rights come after
        /// files because the access rules are set on folders that CreateFileEnvironment creates.
        /// </summary>
        public static void CreateEnvironment(int installationKind) {
            CreateADEnvironment();
            if (installationKind == 0) {
                CreateFileEnvironment();
                CreateRightsEnvironment();
            }
        }

        /// <summary>
        /// Creates the base, profile-template, teacher, student, desktop, internet, printer and
        /// exam folders and shares several of them. The folders are created through the Base paths,
        /// while the shares are given the matching RealBase paths. Returns true unless an exception
        /// escapes first.
        /// </summary>
        public static bool CreateFileEnvironment() {
            bool ret = true;
            SmileAds adHelper = SmileAds.Instance;
            string drive = adHelper.Base;
            // Takes the prefix up to the first backslash found at or after index 3. Example:
            // "\\\\srv01\\schule\\data" gives "\\\\srv01". If no backslash follows index 3,
            // IndexOf returns -1 and Substring throws.
            int posi = drive.IndexOf("\\", 3, System.StringComparison.CurrentCulture);
            // This prefix, and the teacher and student prefixes below, are passed as the first
            // argument to CreateShare to choose where each share is made.
            string driveTop = drive.Substring(0, posi);
            drive = adHelper.TeacherBase;
            posi = drive.IndexOf("\\", 3, System.StringComparison.CurrentCulture);
            string driveTeacher = drive.Substring(0, posi);
            drive = adHelper.StudentBase;
            posi = drive.IndexOf("\\", 3, System.StringComparison.CurrentCulture);
            string driveStudent = drive.Substring(0, posi);
            // Directory.CreateDirectory also creates missing parent folders and does nothing if
            // the folder already exists, so rerunning these calls does not fail on existing
            // folders.
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName);
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates");
            ClassMyShare.CreateShare(driveTop, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates", "_ProfileTemplates");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Students");
            ClassMyShare.CreateShare(driveStudent, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Students", "_StudentsProfile");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Teachers");
            ClassMyShare.CreateShare(driveTeacher, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Teachers", "_TeachersProfile");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\UserAdmins");
            // The UserAdmins and SystemAdmins templates are shared using the teacher prefix; the
            // Examen template and the Examen folder use the base prefix.
            ClassMyShare.CreateShare(driveTeacher, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates\\UserAdmins", "_UserAdminsProfile");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\SystemAdmins");
            ClassMyShare.CreateShare(driveTeacher, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates\\SystemAdmins", "_SystemAdminsProfile");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Examen");
            ClassMyShare.CreateShare(driveTop, adHelper.RealBase + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Examen", "_ExamenProfile");
            Directory.CreateDirectory(adHelper.TeacherBase + "\\" + adHelper.TeacherName);
            Directory.CreateDirectory(adHelper.StudentBase + "\\" + adHelper.StudentName);
            // The student and teacher root folders are shared under the names "Klassen" and
            // "Lehrer", each using the prefix taken from its own base path.
            ClassMyShare.CreateShare(driveStudent, adHelper.RealStudentBase + "\\" + adHelper.StudentName, "Klassen");
            ClassMyShare.CreateShare(driveTeacher, adHelper.RealTeacherBase + "\\" + adHelper.TeacherName, "Lehrer");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\Desktop");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\Internet");
            Directory.CreateDirectory(adHelper.Base + "\\" + adHelper.BaseName + "\\Printer");
            Directory.CreateDirectory(adHelper.Base + "\\Examen");
            ClassMyShare.CreateShare(driveTop, adHelper.RealBase + "\\Examen", "_Examen");
            return ret;
        }

        /// <summary>
        /// Adds Allow entries to the folders built by CreateFileEnvironment, so those folders must
        /// exist first. Admins get FullControl on every folder listed. Most other groups get only
        /// ReadAndExecute through the local variable.
        /// </summary>
        public static void CreateRightsEnvironment() {
            SmileAds adHelper = SmileAds.Instance;
            FileSystemRights rights = FileSystemRights.ReadAndExecute;
            // Base folder: FullControl for Admins and read-and-execute for UserAdmins, Teachers
            // and Students.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName, adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName, adHelper.UserAdmins, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName, adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName, adHelper.Students, rights, AccessControlType.Allow);
            // The teacher root gets entries only for UserAdmins and Admins; no entry for Teachers
            // or Students is added here.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.TeacherBase + "\\" + adHelper.TeacherName, adHelper.UserAdmins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.TeacherBase + "\\" + adHelper.TeacherName, adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            // The student root gives FullControl to Admins, UserAdmins and Teachers; Students get
            // no entry at this level.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.StudentBase + "\\" + adHelper.StudentName, adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.StudentBase + "\\" + adHelper.StudentName, adHelper.UserAdmins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.StudentBase + "\\" + adHelper.StudentName, adHelper.Teachers, FileSystemRights.FullControl, AccessControlType.Allow);
            // The exam folder gives FullControl to Admins, UserAdmins and Teachers, and adds no
            // entry for Students.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\Examen", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\Examen", adHelper.UserAdmins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\Examen", adHelper.Teachers, FileSystemRights.FullControl, AccessControlType.Allow);
            // Each profile-template folder gets read entries only for the groups that use that
            // template, plus FullControl for Admins.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates", adHelper.Students, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Students", adHelper.Students, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Students", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Students", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Examen", adHelper.Students, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Examen", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Examen", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Teachers", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\Teachers", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\UserAdmins", adHelper.UserAdmins, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\UserAdmins", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\ProfileTemplates\\SystemAdmins", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            // Desktop, Internet and Printer folders follow the same pattern as the base folder:
            // FullControl for Admins and read for the other three groups.
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Desktop", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Desktop", adHelper.UserAdmins, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Desktop", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Desktop", adHelper.Students, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Internet", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Internet", adHelper.UserAdmins, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Internet", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Internet", adHelper.Students, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Printer", adHelper.Admins, FileSystemRights.FullControl, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Printer", adHelper.UserAdmins, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Printer", adHelper.Teachers, rights, AccessControlType.Allow);
            ClassMyDirectoryRights.AddDirectorySecurity(adHelper.Base + "\\" + adHelper.BaseName + "\\Printer", adHelper.Students, rights, AccessControlType.Allow);
            // On the top base path Teachers get only ReadData, ExecuteFile and ReadAttributes,
            // which for a folder are the same bits as ListDirectory and Traverse. This call goes
            // through AddDirectorySecurityWI instead of AddDirectorySecurity.
            ClassMyDirectoryRights.AddDirectorySecurityWI(adHelper.Base, adHelper.Teachers, System.Security.AccessControl.FileSystemRights.ReadData | System.Security.AccessControl.FileSystemRights.ExecuteFile | System.Security.AccessControl.FileSystemRights.ReadAttributes, AccessControlType.Allow);
        }

        /// <summary>
        /// Creates the organizational units and the Students, Teachers, UserAdmins and Admins
        /// groups, links accounts to groups and sets directory rights for Teachers and UserAdmins.
        /// A failed group link is written to the event log and setup continues; other failures are
        /// not caught.
        /// </summary>
        public static void CreateADEnvironment() {
            SmileAds adHelper = SmileAds.Instance;
            MyStringCollection sc = new MyStringCollection();
            // sc holds the root path parts; GetLdapPath combines them with a leading relative
            // name.
            sc.AddRange(adHelper.RootPathList);
            // Path of the root container, without an OU prefix, under which the six units are
            // created.
            string path = adHelper.GetLdapPath(string.Empty, sc);
            ClassMyAD.Instance.CreateOUExt(path, adHelper.OUClasses, string.Empty);
            ClassMyAD.Instance.CreateOUExt(path, adHelper.OUCourses, string.Empty);
            ClassMyAD.Instance.CreateOUExt(path, adHelper.OUStudent, string.Empty);
            ClassMyAD.Instance.CreateOUExt(path, adHelper.OUTeacher, string.Empty);
            ClassMyAD.Instance.CreateOUExt(path, adHelper.InisSystem, string.Empty);
            ClassMyAD.Instance.CreateOUExt(path, "Examen", string.Empty);
            string drive = adHelper.TeacherBase;
            // Same prefix rule as in CreateFileEnvironment, applied to TeacherBase; it throws if
            // no backslash follows index 3.
            int posi = drive.IndexOf("\\", 3);
            string driveTop = drive.Substring(0, posi);
            // Both group paths point into CN=Builtin, using names that GetDomainGroupsName returns
            // for the teacher prefix and the given identifiers; an empty list is passed so no root
            // parts are added.
            string admGroup = adHelper.GetLdapPath("CN=" + SecurityApiWin32.GetDomainGroupsName(driveTop, "548") + ",CN=Builtin", new MyStringCollection());
            string psGroup = adHelper.GetLdapPath("CN=" + SecurityApiWin32.GetDomainGroupsName(driveTop, "549") + ",CN=Builtin", new MyStringCollection());
            // Empty, so every group name below is the bare name from SmileAds.
            string baseADKind = string.Empty;
            path = adHelper.GetLdapPath("OU=" + adHelper.InisSystem, sc);
            // Students group is created inside the InisSystem unit.
            ClassMyAD.Instance.CreateGroupEX(path, baseADKind + adHelper.Students, string.Empty);
            // Putting InisSystem at the front of sc makes every later GetLdapPath call build paths
            // inside that unit; the group paths below and the path at 243 depend on this step.
            sc.Insert(0, adHelper.InisSystem);
            // The Teachers group path is built before the group itself is created on the next
            // line; it is only used after that.
            string tgpath = adHelper.GetLdapPath("CN=" + baseADKind + adHelper.Teachers, sc);
            ClassMyAD.Instance.CreateGroupEX(path, baseADKind + adHelper.Teachers, string.Empty);
            // Each group link sits in its own try block, so one failure is logged and does not
            // stop the remaining links or group creation.
            try {
                ClassMyAD.Instance.AddUserTOGroup(tgpath, admGroup);
            }
            catch (Exception zz1) {
                MyEventLog.WriteLogEntry("CreateADEnvironment", "AddUserTOGroup: " + admGroup + " " + tgpath, zz1.Message, EventLogEntryType.Error);
            }
            try {
                ClassMyAD.Instance.AddUserTOGroup(tgpath, psGroup);
            }
            catch (Exception zz2) {
                MyEventLog.WriteLogEntry("CreateADEnvironment", "AddUserTOGroup: " + psGroup + " " + tgpath, zz2.Message, EventLogEntryType.Error);
            }
            tgpath = adHelper.GetLdapPath("CN=" + baseADKind + adHelper.UserAdmins, sc);
            ClassMyAD.Instance.CreateGroupEX(path, baseADKind + adHelper.UserAdmins, string.Empty);
            ClassMyAD.Instance.CreateGroupEX(path, baseADKind + adHelper.Admins, string.Empty);
            // Rebuilds the Teachers group path for the link to the Administrator account below.
            tgpath = adHelper.GetLdapPath("CN=" + baseADKind + adHelper.Teachers, sc);
            // Path of the Administrator entry under CN=Users, built with an empty list so no root
            // parts are added.
            string aGroup = adHelper.GetLdapPath("CN=Administrator,CN=Users", new MyStringCollection());
            try {
                // Arguments are in the opposite order from the two earlier calls: the account path
                // comes first and the group path second.
                ClassMyAD.Instance.AddUserTOGroup(aGroup, tgpath);
            }
            catch (Exception zz3) {
                MyEventLog.WriteLogEntry("CreateADEnvironment", "AddUserTOGroup: " + aGroup + " " + tgpath, zz3.Message, EventLogEntryType.Error);
            }
            // Built from sc, which now starts with InisSystem, so this path is not the same as the
            // one built at 202.
            path = adHelper.GetLdapPath(string.Empty, sc);
            // Rights are set only for the Teachers and UserAdmins groups; Students and Admins get
            // no call here.
            ClassMyAD.Instance.ADWebService.SetRights(path, baseADKind + adHelper.Teachers);
            ClassMyAD.Instance.ADWebService.SetRights(path, baseADKind + adHelper.UserAdmins);
        }

        /// <summary>
        /// Appends to dataList without clearing it, in this order: classes, teachers, courses, then
        /// pupils. Converted objects of the wrong type are dropped. Pupils are included only if
        /// they belong to a listed class, and they are added as returned by ListElements, without
        /// conversion.
        /// </summary>
        public static void GetCompleteDataList(MyObjectCollection dataList) {
            MyObjectCollection classColl = new MyObjectCollection();
            MyClassObject.ListAllElements(classColl);
            foreach (MyObject tobj in classColl) {
                MyClassObject cobj = MyObject.ConvertToRealObjects(tobj) as MyClassObject;
                if (cobj != null) {
                    dataList.Add(cobj);
                }
            }
            // One temporary collection is reused for classes, teachers and courses, so it is
            // emptied between lists; the Count check only skips clearing an already empty list.
            if (classColl.Count != 0) {
                classColl.Clear();
            }
            MyTeacherObject.ListAllElements(classColl);
            foreach (MyObject tobj in classColl) {
                MyTeacherObject cobj = MyObject.ConvertToRealObjects(tobj) as MyTeacherObject;
                if (cobj != null) {
                    dataList.Add(cobj);
                }
            }
            if (classColl.Count != 0) {
                classColl.Clear();
            }
            MyCourseObject.ListAllElements(classColl);
            foreach (MyObject tobj in classColl) {
                MyCourseObject cobj = MyObject.ConvertToRealObjects(tobj) as MyCourseObject;
                if (cobj != null) {
                    dataList.Add(cobj);
                }
            }
            // The classes are listed again here instead of reusing the earlier result, so pupils
            // are read from a second directory query.
            MyObjectCollection classList = new MyObjectCollection();
            MyClassObject.ListAllElements(classList);
            foreach (MyObject tobj in classList) {
                MyObject robj = MyObject.ConvertToRealObjects(tobj);
                MyClassObject cobj = robj as MyClassObject;
                if (cobj != null) {
                    MyStudentCollection studColl = new MyStudentCollection();
                    cobj.ListElements(studColl);
                    foreach (MyStudentObject sobj in studColl) {
                        dataList.Add(sobj);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the export contents with a fresh full list. The list is built before DelLists
        /// runs, so an exception while gathering data leaves the previous export contents in place.
        /// </summary>
        public static void ExportAllDataToExportData() {
            ExportData expData = ExportData.Instance;
            MyObjectCollection dataList = new MyObjectCollection();
            GetCompleteDataList(dataList);
            // Clearing happens just before the add loop so the export holds only items from this
            // run.
            expData.DelLists();
            foreach (MyObject robj in dataList) {
                expData.AddItem(robj);
            }
        }
    }
}
