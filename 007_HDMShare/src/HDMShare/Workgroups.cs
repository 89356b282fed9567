/*
 * Keeps a name-keyed dictionary of workgroup records behind a static shared instance and hands out
 * WorkgroupStrk objects, creating them on demand when asked. Each WorkgroupStrk stores only its
 * name. Its client count is recomputed on every read by scanning the shared Clients list for
 * entries with that workgroup name, so the count needs no updating when clients change. Adding a
 * workgroup whose name is already a key replaces the stored object rather than merging it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using System.ComponentModel;

namespace HDMShare
{
    // the one Workgroup list.
    public class Workgroups
    {
        /// <summary>
        /// Built once by the static initializer, so GetInstance returns the same object to every
        /// caller.
        /// </summary>
        private static Workgroups instance = new Workgroups();

        private Dictionary<string, WorkgroupStrk> _workgrouplist;

        internal Workgroups()
        {
            _workgrouplist = new Dictionary<string, WorkgroupStrk>();
        }

        public static Workgroups GetInstance()
        {
            return instance;
        } // function

        internal Dictionary<string, WorkgroupStrk> WorkgroupList
        {
            set
            {
                _workgrouplist = value;
            }
            get
            {
                return _workgrouplist;
            }
        }

        // this function will create the Workgroup with the Name if one does not exist.
        // We do this because we have to reference the Workgroup even when we might not a Client entry.
        public WorkgroupStrk GetWorkgroupByName(string inName, bool inCreateIfNotExists)
        {
            WorkgroupStrk workgrp = null;

            // A null name returns null at once and never creates an entry.
            if (inName != null)
            {
                if (_workgrouplist.ContainsKey(inName))
                {
                    _workgrouplist.TryGetValue(inName, out workgrp);
                }
                else
                {
                    // With creation off, a missing name yields null, so callers must handle null.
                    // For example, asking for "Lab2" twice with creation on adds it once and
                    // returns the same object both times.
                    if (inCreateIfNotExists == true)
                    {
                        workgrp = new WorkgroupStrk(inName);
                        _workgrouplist.Add(workgrp.Name, workgrp);                        
                    }
                }
            }
            return workgrp;
        }


        public void AddOrModifyWorkgroup(WorkgroupStrk inWorkgroupStrk)
        {
            // Removing first lets Add succeed for an existing name, so the new object replaces the
            // old one under that key; a null Name throws ArgumentNullException from the
            // dictionary.
            if (_workgrouplist.ContainsKey(inWorkgroupStrk.Name))
            {
                _workgrouplist.Remove(inWorkgroupStrk.Name);
            }
            _workgrouplist.Add(inWorkgroupStrk.Name, inWorkgroupStrk);
        }
    } // class Workgroups



    public class WorkgroupStrk : INotifyPropertyChanged
    {
        private string _name;

        public event PropertyChangedEventHandler PropertyChanged;

        public WorkgroupStrk(string inName)
        {
            // The name is fixed here because Name has no setter.
            _name = inName;
        } // function

        public WorkgroupStrk() : this(string.Empty)
        {
        }

        private void NotifyPropertyChanged(String info)
        {
            // Skips raising the event when there are no subscribers, since invoking a null
            // delegate would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }

        }


        public string Name
        {
            get
            {
                return _name;
            }
        }

        // read only property
        public int ClientCount
        {
            get
            {
                int count = 0;

                // The name match is exact and case-sensitive, and clients with a matching
                // workgroup but a non-null Signature are not counted. For example, three clients
                // in "Lab2", one of them with a Signature set, give 2.
                foreach (ClientStrk cl in Clients.GetInstance().Clientlist.Values)
                {
                    if (cl.Workgroup == _name)
                    {
                        if (cl.Signature == null)
                        {
                            count++;
                        } // if
                    } // if
                } // foreach

                return count;
            }
        }

        // read-only
        public string ClientCountStr
        {
            get
            {
                String retVal;

                int cc = this.ClientCount;

                // A count of zero shows the localized "None" text from the assembly's resources,
                // loaded through a new ResourceManager on each read; any other count shows its
                // digits, such as "5".
                if (cc == 0)
                {
                    // dependency on resource file HDMShare.DLLTextResourceFile.resx
                    ResourceManager resM = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
                    retVal = resM.GetString("None");
                }
                else
                {
                    retVal = cc.ToString();
                } // if

                return retVal;
            }
        }

    } // class
} // namespace
