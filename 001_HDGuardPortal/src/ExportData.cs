/*
 * Holds one shared set of classes, courses, students and teachers, and moves it between a
 * semicolon-separated text form and directory writes. ConvertToObjects parses lines into objects
 * and files them through AddItem. GenerateExportFile fills the lists from one object and the
 * objects related to it. GetCompleteStringList and GetCompleteLists turn the lists back into
 * header and value rows. ImportNew writes the listed objects while FormProgress shows progress,
 * and SetNextClass followed by TransferStudents moves the students of each listed class on. The
 * four lists are shared state, so DelLists or GenerateExportFile discard whatever an earlier
 * import left in them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using AdminCfgDotNet;

namespace HDGuardPortal
{
    /// <summary>
    /// ExportData
    /// </summary>
    public class ExportData
    {
        // Instance
        private static ExportData instance = new ExportData();

        /// <summary>
        /// Settable, so the shared instance can be replaced; ConvertToObjects always files parsed
        /// objects into whichever instance is current when it runs.
        /// </summary>
        public static ExportData Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }
        
        #region internal elements
        /// <summary>
        /// One list per object kind. AddItem picks the list by runtime type, and GetAllLists
        /// returns the objects in the order classes, courses, teachers, students.
        /// </summary>
        private Collection<MyClassObject> classList = new Collection<MyClassObject>();
        private Collection<MyCourseObject> courseList = new Collection<MyCourseObject>();
        private Collection<MyStudentObject> studentList = new Collection<MyStudentObject>();
        private Collection<MyTeacherObject> teacherList = new Collection<MyTeacherObject>();
        #endregion internal elements
        
        #region Properties
        public Collection<MyClassObject> ClassList
        {
            get { return this.classList; }
        }
        public Collection<MyCourseObject> CourseList
        {
            get { return this.courseList; }
        }
        /// <summary>
        /// Returns the studentList field itself, so a caller adding to or clearing it changes the
        /// export set directly.
        /// </summary>
        public Collection<MyStudentObject> StundentList
        {
            get { return this.studentList; }
        }
        public Collection<MyTeacherObject> TeacherList
        {
            get { return this.teacherList; }
        }
        #endregion Properties
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ExportData()
        {
        }

        /// <summary>
        /// ConvertToObjects
        /// </summary>
        /// <param name="myObjectList">my object list</param>
        public static void ConvertToObjects(MyStringCollection myObjectList)
        {
            // myKind holds the section seen last: 1 student, 2 teacher, 4 class, 8 course, or 0
            // for none or an unknown tag. These are the same values as the bits
            // GetCompleteStringList tests.
            int myKind = 0;
            MyStringCollection myList = new MyStringCollection();
            MyStringCollection myHeader = new MyStringCollection();
            // Split keeps empty fields, so a row written by GetValueLine as "a;b;" yields "a", "b"
            // and a trailing empty string.
            string[] myDeliminiter = new string[] { ";" };
            foreach (string myLine in myObjectList)
            {
                string[] mySplitList = myLine.Split(myDeliminiter, System.StringSplitOptions.None);
                // myList is reused for each line, so the previous line's fields are dropped before
                // the new ones are added.
                if (myList.Count != 0)
                {
                    myList.Clear();
                }

                myList.AddRange(mySplitList);
                // An empty line, such as a trailing one, is skipped.
                if (myLine.Length > 0)
                {
                    string myFirst = myList[0];
                    // A line starting with "#" is a section header naming the row type, and its
                    // fields become the column names for the data rows that follow.
                    if (myFirst.Substring(0, 1) == "#")
                    {
                        // Tags are matched exactly and with case. An unrecognised tag such as
                        // "#Student#" sets myKind to 0 and leaves the old header in place, so the
                        // rows after it create no object until a known tag appears.
                        if (myFirst == "#student#")
                        {
                            myKind = 1;
                        }
                        else if (myFirst == "#teacher#")
                        {
                            myKind = 2;
                        }
                        else if (myFirst == "#class#")
                        {
                            myKind = 4;
                        }
                        else if (myFirst == "#course#")
                        {
                            myKind = 8;
                        }
                        else
                        {
                            myKind = 0;
                        }

                        if (myKind != 0)
                        {
                            if (myHeader.Count != 0)
                            {
                                myHeader.Clear();
                            }

                            // The header is copied, not referenced, because myList is cleared and
                            // refilled on the next line. Its first field is the section tag, so
                            // the column names start at the second field, as GetCompleteStringList
                            // writes them.
                            myHeader.AddRange(myList);
                            myHeader.RemoveAt(0);
                        }
                    }
                    else
                    {
                        // A row before any known header, or after an unknown one, leaves myObject
                        // null. Import is then skipped, and AddItem adds nothing because every
                        // as-cast of null gives null.
                        MyObject myObject = null;
                        if (myKind == 1)
                        {
                            myObject = new MyStudentObject();
                        }
                        else if (myKind == 2)
                        {
                            myObject = new MyTeacherObject();
                        }
                        else if (myKind == 4)
                        {
                            myObject = new MyClassObject();
                        }
                        else if (myKind == 8)
                        {
                            myObject = new MyCourseObject();
                        }

                        if (myObject != null)
                        {
                            // Names and values line up by position. With the header line
                            // "#student#;A;B;" and the row "1;2;", myHeader holds A, B and an
                            // empty string, and myList holds 1, 2 and an empty string, so the n-th
                            // name pairs with the n-th value.
                            myObject.Import(myHeader, myList);
                        }

                        Instance.AddItem(myObject);
                    }
                }
            }
        }

        /// <summary>
        /// GetValueLine
        /// </summary>
        /// <param name="valueList">value list</param> 
        /// <returns>value list</returns>
        public static string GetValueLine(Collection<string> valueList)
        {
            // Every item, the last one included, is followed by ";": A and B give "A;B;", and an
            // empty list gives an empty string. Header lines and data rows both use this form,
            // which keeps their trailing fields aligned when ConvertToObjects splits them.
            string myLine = string.Empty;
            foreach (string item in valueList)
            {
                myLine += item + ";";
            }

            return myLine;
        }

        /// <summary>
        /// AddItem
        /// </summary>
        /// <param name="myObject">my object</param>
        public void AddItem(MyObject myObject)
        {
            // The four type checks are independent, not else-if, and a null object matches none of
            // them and is ignored. No duplicate check is made, so the same object added twice
            // appears twice in its list.
            MyClassObject myClass = myObject as MyClassObject;
            if (myClass != null)
            {
                this.ClassList.Add(myClass);
            }

            MyStudentObject myStudent = myObject as MyStudentObject;
            if (myStudent != null)
            {
                this.StundentList.Add(myStudent);
            }

            MyTeacherObject myTeacher = myObject as MyTeacherObject;
            if (myTeacher != null)
            {
                this.TeacherList.Add(myTeacher);
            }

            MyCourseObject myCourse = myObject as MyCourseObject;
            if (myCourse != null)
            {
                this.CourseList.Add(myCourse);
            }
        }

        /// <summary>
        /// DelLists
        /// </summary>
        public void DelLists()
        {
            // Clears the four lists in place, so the collections handed out by the list properties
            // stay the same objects and become empty.
            if (this.ClassList.Count != 0)
            {
                this.classList.Clear();
            }

            if (this.StundentList.Count != 0)
            {
                this.studentList.Clear();
            }

            if (this.TeacherList.Count != 0)
            {
                this.teacherList.Clear();
            }

            if (this.CourseList.Count != 0)
            {
                this.courseList.Clear();
            }
        }

        /// <summary>
        /// ExistsNewFullName
        /// </summary>
        /// <param name="fullName">full name</param> 
        /// <returns>true or false</returns>
        public bool ExistsNewFullName(string fullName)
        {
            // Compares FullnameNew of every teacher and student, ignoring case under the current
            // culture. Null entries and null names are skipped, and the loop goes on after a
            // match, with the result staying true.
            bool myResult = false;
            Collection<MyUserObject> myElementList = new Collection<MyUserObject>();
            this.GetAllUserLists(myElementList);

            foreach (MyUserObject element in myElementList)
            {
                if (element != null)
                {
                    if ((element.FullnameNew != null) && (string.Compare(element.FullnameNew, fullName, true, CultureInfo.CurrentCulture) == 0))
                    {
                        myResult = true;
                    }
                }
            }

            return myResult;
        }
        
        /// <summary>
        /// ExistsNewObjectName
        /// </summary>
        /// <param name="myObjectName">my object name</param> 
        /// <returns>true or false</returns>
        public bool ExistsNewObjectName(string myObjectName)
        {
            // Covers all four lists, not only users, so a class and a student whose ObjectName
            // differs only in case count as a match.
            bool myResult = false;
            Collection<MyObject> myElementList = new Collection<MyObject>();
            this.GetAllLists(myElementList);

            foreach (MyObject element in myElementList)
            {
                if (element.ObjectName != null)
                {
                    if (string.Compare(element.ObjectName, myObjectName, true, CultureInfo.CurrentCulture) == 0)
                    {
                        myResult = true;
                    }
                }
            }

            return myResult;
        }

        /// <summary>
        /// GenerateExportFile
        /// </summary>
        /// <param name="myObject">my object</param>
        public void GenerateExportFile(MyObject myObject)
        {
            // Starts from empty lists, so the export set holds only the given object and what is
            // related to it: a class or course with its listed students, a student with its class
            // and its courses, or a teacher alone.
            this.DelLists();
            MyClassObject myClass = myObject as MyClassObject;
            if (myClass != null)
            {
                AddItem(myObject);

                MyStudentCollection elements = new MyStudentCollection();
                myClass.ListElements(elements);
                foreach (MyStudentObject element in elements)
                {
                    MyStudentObject myStudent = element as MyStudentObject;
                    AddItem(myStudent);
                }
            }

            MyCourseObject myCourse = myObject as MyCourseObject;
            if (myCourse != null)
            {
                AddItem(myObject);

                MyStudentCollection elements = new MyStudentCollection();
                myCourse.ListElements(elements);
                foreach (MyStudentObject element in elements)
                {
                    MyStudentObject myStudent = element as MyStudentObject;
                    AddItem(myStudent);
                }
            }

            MyStudentObject myStud = myObject as MyStudentObject;
            if (myStud != null)
            {
                AddItem(myObject);
                // GetKlasse goes through AddItem like any other object, so a null value adds no
                // class.
                AddItem(myStud.GetKlasse);
                MyCourseCollection elements = new MyCourseCollection();
                myStud.ListElements(elements);
                foreach (MyCourseObject element in elements)
                {
                    AddItem(element);
                }
            }

            MyTeacherObject myTeacher = myObject as MyTeacherObject;
            if (myTeacher != null)
            {
                AddItem(myObject);
            }
        }

        /// <summary>
        /// Gets all lists
        /// </summary>
        /// <param name="elementList">element list</param>
        public void GetAllLists(Collection<MyObject> elementList)
        {
            // The caller's collection is emptied first, so afterwards it holds exactly the current
            // contents of the four lists.
            if (elementList.Count != 0)
            {
                elementList.Clear();
            }

            MyObject myElement;
            foreach (MyClassObject element in this.classList)
            {
                myElement = element;
                elementList.Add(myElement);
            }

            foreach (MyCourseObject element in this.courseList)
            {
                myElement = element;
                elementList.Add(myElement);
            }

            foreach (MyTeacherObject element in this.teacherList)
            {
                myElement = element;
                elementList.Add(myElement);
            }

            foreach (MyStudentObject element in this.studentList)
            {
                myElement = element;
                elementList.Add(myElement);
            }
        }

        /// <summary>
        /// Gets all user lists
        /// </summary>
        /// <param name="elementList">element list</param>
        public void GetAllUserLists(Collection<MyUserObject> elementList)
        {
            if (elementList.Count != 0)
            {
                elementList.Clear();
            }

            // Collects only teachers and students, typed as MyUserObject, which is what
            // ExistsNewFullName needs.
            MyUserObject myElement;
            foreach (MyTeacherObject element in this.teacherList)
            {
                myElement = element;
                elementList.Add(myElement);
            }

            foreach (MyStudentObject element in this.studentList)
            {
                myElement = element;
                elementList.Add(myElement);
            }
        }

        /// <summary>
        /// GetCompleteLists
        /// </summary>
        /// <param name="kind">kind 1, 2, 4, 8</param>
        /// <param name="headerList">header list</param>
        /// <param name="valuesList">values list</param>
        public void GetCompleteLists(int kind, MyStringCollection headerList, MyCollectionedStringCollection valuesList)
        {
            MyStringCollection myValueList;
            
            // kind is compared for equality, so only a single value of 1, 2, 4 or 8 produces
            // output; a combined mask such as 3 adds nothing. headerList is filled once and passed
            // to every Export call, and each object gets its own new value collection, which is
            // added to valuesList.
            if (kind == 1)
            {
                MyStudentObject.GetHeaderList(headerList);
                foreach (MyStudentObject item in this.studentList)
                {
                    myValueList = new MyStringCollection();
                    item.Export(headerList, myValueList);
                    valuesList.Add(myValueList);
                }
            }

            if (kind == 2)
            {
                MyTeacherObject.GetHeaderList(headerList);
                foreach (MyTeacherObject item in this.teacherList)
                {
                    myValueList = new MyStringCollection();
                    item.Export(headerList, myValueList);
                    valuesList.Add(myValueList);
                }
            }

            if (kind == 4)
            {
                MyClassObject.GetHeaderList(headerList);
                foreach (MyClassObject item in this.classList)
                {
                    myValueList = new MyStringCollection();
                    item.Export(headerList, myValueList);
                    valuesList.Add(myValueList);
                }
            }

            if (kind == 8)
            {
                MyCourseObject.GetHeaderList(headerList);
                foreach (MyCourseObject item in this.courseList)
                {
                    myValueList = new MyStringCollection();
                    item.Export(headerList, myValueList);
                    valuesList.Add(myValueList);
                }
            }
        }

        /// <summary>
        /// GetCompleteStringList
        /// </summary>
        /// <param name="kind">kind</param>
        /// <param name="strList">string list</param>
        public void GetCompleteStringList(int kind, Collection<string> strList)
        {
            Collection<string> headerList = new Collection<string>();
            Collection<string> valuesList = new Collection<string>();

            // kind is a mask of 1 student, 2 teacher, 4 class, 8 course. Each section starts with
            // empty header and value lists.
            if ((kind & 1) == 1)
            {
                // For kind 5 (1 + 4), the output is the "#student#" header line and one row per
                // student, followed by the "#class#" header line and one row per class.
                MyStudentObject.GetHeaderList(headerList);
                strList.Add("#student#;" + GetValueLine(headerList));
                foreach (MyStudentObject item in this.studentList)
                {
                    item.Export(headerList, valuesList);
                    strList.Add(GetValueLine(valuesList));
                }
            }

            if ((kind & 2) == 2)
            {
                headerList.Clear();
                valuesList.Clear();
                MyTeacherObject.GetHeaderList(headerList);
                strList.Add("#teacher#;" + GetValueLine(headerList));
                foreach (MyTeacherObject item in this.teacherList)
                {
                    item.Export(headerList, valuesList);
                    strList.Add(GetValueLine(valuesList));
                }
            }

            if ((kind & 4) == 4)
            {
                headerList.Clear();
                valuesList.Clear();
                MyClassObject.GetHeaderList(headerList);
                strList.Add("#class#;" + GetValueLine(headerList));
                foreach (MyClassObject item in this.classList)
                {
                    item.Export(headerList, valuesList);
                    strList.Add(GetValueLine(valuesList));
                }
            }

            if ((kind & 8) == 8)
            {
                headerList.Clear();
                valuesList.Clear();
                MyCourseObject.GetHeaderList(headerList);
                strList.Add("#course#;" + GetValueLine(headerList));
                foreach (MyCourseObject item in this.courseList)
                {
                    item.Export(headerList, valuesList);
                    strList.Add(GetValueLine(valuesList));
                }
            }
        }

        /// <summary>
        /// Import new
        /// </summary>
        /// <param name="onlyNew">only new</param>
        public void ImportNew(bool onlyNew)
        {
            // Objects are written in four passes: classes, teachers, courses, then students.
            // Before each pass the progress form is initialised again with that list's count.
            FormProgress myForm = FormProgress.Instance;
            myForm.Init(5, this.classList.Count);
            int index = 0;
            MyObject myObject;
            // index is advanced inside the SetProgress call, which receives the value from before
            // the increment. The loop ends at the end of the list or once the form reports
            // CancelAction.
            while ((index <= this.classList.Count - 1) && !myForm.CancelAction)
            {
                myObject = this.classList[index];
                FormProgress.Instance.SetProgress(1, index++);
                FormProgress.Instance.AddNewHint(1, "class", myObject.Gname, string.Empty);
                // An object with a null Path is always written. An object with a Path is written
                // only when onlyNew is false, so ImportNew(true) writes only the objects whose
                // Path is null.
                if (myObject.Path == null)
                {
                    myObject.Write();
                }
                else
                {
                    if (!onlyNew)
                    {
                        myObject.Write();
                    }
                }
            }

            myForm.Init(5, this.teacherList.Count);

            index = 0;
            while ((index <= this.teacherList.Count - 1) && !myForm.CancelAction)
            {
                myObject = this.teacherList[index];
                FormProgress.Instance.SetProgress(2, index++);
                FormProgress.Instance.AddNewHint(1, "teacher", myObject.Gname, string.Empty);
                if (myObject.Path == null)
                {
                    myObject.Write();
                }
                else
                {
                    if (!onlyNew)
                    {
                        myObject.Write();
                    }
                }
            }

            myForm.Init(5, this.courseList.Count);

            index = 0;
            while ((index <= this.courseList.Count - 1) && !myForm.CancelAction)
            {
                myObject = this.courseList[index];
                FormProgress.Instance.SetProgress(3, index++);
                FormProgress.Instance.AddNewHint(1, "course", myObject.Gname, string.Empty);
                if (myObject.Path == null)
                {
                    myObject.Write();
                }
                else
                {
                    if (!onlyNew)
                    {
                        myObject.Write();
                    }
                }
            }

            myForm.Init(5, this.studentList.Count);

            index = 0;
            while ((index <= this.studentList.Count - 1) && !myForm.CancelAction)
            {
                myObject = this.studentList[index];
                FormProgress.Instance.SetProgress(4, index++);
                FormProgress.Instance.AddNewHint(1, "student", myObject.Gname, string.Empty);
                if (myObject.Path == null)
                {
                    myObject.Write();
                }

                else
                {
                    if (!onlyNew)
                    {
                        myObject.Write();
                    }
                }
            }

            // EndDialog runs after all four passes, whether they finished or were ended early by
            // cancelling.
            myForm.EndDialog();
        }

        /// <summary>
        /// SetNextClass
        /// </summary>
        public void SetNextClass()
        {
            // Each student listed under a class takes that class's NextClass value. Nothing is
            // written here; TransferStudents does the writing.
            MyStudentCollection elementList = new MyStudentCollection();
            foreach (MyClassObject element in this.classList)
            {
                element.ListElements(elementList);
                foreach (MyStudentObject student in elementList)
                {
                    student.NextClass = element.NextClass;
                }
            }
        }

        /// <summary>
        /// TransferStudents
        /// </summary>
        public void TransferStudents()
        {
            // Copies each listed student's NextClass into ClassName and writes the student at
            // once. Run SetNextClass first, or each student gets whatever NextClass it already
            // holds.
            MyStudentCollection elementList = new MyStudentCollection();
            foreach (MyClassObject element in this.classList)
            {
                element.ListElements(elementList);
                foreach (MyStudentObject student in elementList)
                {
                    student.ClassName = student.NextClass;
                    student.Write();
                }
            }
        }
    }
}
