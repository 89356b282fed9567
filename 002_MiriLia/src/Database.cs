/*
 * Queues database jobs for one background worker. Each public Thread_ method adds a
 * Class_DatabaseThreadData entry to the static DatabaseJobList under a lock. The entry holds a
 * Resource_Database identity and an optional payload. The Thread_DatabaseWorker started by the
 * constructor drains that list. The static flags are shared with the worker: _roomWork and
 * _clientWork merge repeated sync requests, _firstSyncron holds back client syncs until the first
 * load has finished, and _isShutingDown ends the worker loop.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using MiriLia.RESOURCE;
using System;
namespace MiriLia
{
    public class Database
    {
        /// <summary>
        /// Every producer and the worker lock on this list object itself, so all of them must see
        /// the same instance.
        /// </summary>
        internal static List<Class_DatabaseThreadData> DatabaseJobList;
        /// <summary>
        /// Set by the worker once the first full load has run. Until then, client syncs requested
        /// without the first-run override return at once.
        /// </summary>
        internal static bool _firstSyncron = false;
        /// <summary>
        /// True from the moment a room sync is queued until the worker finishes it. While it is
        /// true, further Thread_Room calls add nothing.
        /// </summary>
        internal static bool _roomWork = false;
        internal static bool _clientWork = false;

        /// <summary>
        /// The worker tests this at the end of each pass of its loop, and the loop ends once it is
        /// true.
        /// </summary>
        internal static bool _isShutingDown = false;


        private readonly Thread_DatabaseWorker ThreadDatabaseWorkerInstance = null;

        public Database()
        {
            System.Diagnostics.Debug.WriteLine("Start");
            Trace.WriteLine("Database");
            if (ThreadDatabaseWorkerInstance == null)
            {
                // The list is created before the worker, because the worker's thread locks it on
                // its first pass.
                DatabaseJobList = new List<Class_DatabaseThreadData>();
                ThreadDatabaseWorkerInstance = new Thread_DatabaseWorker();
            }
        }







        public static string Get_DatabaseFilePath()
        {
            // The path is the machine-wide application data folder joined with the file name from
            // Resource_Datei.
            var databaseFile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Resource_Datei.Datei_HDG_Datenbank);
            return databaseFile;
        }

        public static bool Check_Database()
        {
            var databaseFile = Get_DatabaseFilePath();
            var databasePath = Path.GetDirectoryName(databaseFile);
            // Creates the folder if it is absent. A creation failure returns false instead of
            // throwing, and the worker then drops the Load, Close or Paket job.
            if (Directory.Exists(databasePath) == false)
            {
                try
                {
                    Directory.CreateDirectory(databasePath);
                }
                catch
                {
                    return false;
                }
            }
            return SQL_Library.DB_Syncron.Syncron_TestFirst_Main(databaseFile, string.Empty, false, false);
        }
        public void Thread_Load()
        {
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Load");
            lock (DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Load");
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity00_Load, null));
            }
        }
        public void Thread_Close()
        {
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Close");
            lock (DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Close");
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity04_Close, null));
            }
            // Raised only after the Close job is already in the list.
            _isShutingDown = true;
        }

        public void Thread_Room()
        {
            try { 
            // The flag is checked and set outside the lock. The worker clears it after
            // Syncron_Rooms_Main, so calls in between are dropped rather than queued twice.
            if (_roomWork == false) {
                _roomWork =true;

            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Room");
            lock (DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Room");
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity01_Room, null));
            }
            }
            }catch { }
        }

        public void Thread_Room_Delete(object data)
        {
            try { 
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Room Delete");
            lock(DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Room Delete");
                // The worker casts data to string[] and uses element 0 as the room's HDG ID to
                // delete.
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity01_Room_Delete, data));
            }
            }
            catch{ }
        }

        public void Thread_Client()
        {
            try {
            if (_clientWork == false) {
                    _clientWork= true;
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Client");
            lock (DatabaseJobList)
            {
                    System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Client");
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity02_Client, null));
            }
            }
            }
            catch { }

        }

        public void Thread_Client_Delete(object data)
        {
            try {
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Client Delete");
            lock(DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Client Delete");
                // As with rooms, the worker casts data to string[] and deletes the client named by
                // element 0.
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity02_Client_Delete, data));
            }
            }
            catch { }

        }



        public void Thread_Paket(object data)
        {
            try {
            System.Diagnostics.Debug.WriteLine("MiriLia: lock Database job list - Paket");
            lock (DatabaseJobList)
            {
                System.Diagnostics.Debug.WriteLine("MiriLia: insert entry to Database job list - Paket");
                // The worker expects a string array. Element 0 is the package archive path, and
                // element 1 is passed to Paket_Insert as the password for SQL_Main.Open.
                DatabaseJobList.Add(new Class_DatabaseThreadData(Resource_Database.ThreadIdentity03_Paket, data));
            }
            }
            catch { }


        }

    }
}
