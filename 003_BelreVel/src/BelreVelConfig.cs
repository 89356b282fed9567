/*
 * Holds the proxy settings as public fields and stores them as gzip-compressed XML under the
 * common application data folder. The bool constructor records whether this instance may write,
 * then calls init. init deserializes the file into a temporary instance, copies its values onto
 * this one, and saves back when writing is allowed. save serializes this object through the same
 * XmlSerializer and gzip path, retrying the file open. The finalizer stamps DateClosed and saves
 * once more when writing is allowed, and save throws for any instance without that permission.
 */
#region Using directives

using System;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Net.Sockets;

using System.IO.Compression;

#endregion

namespace BelreVel
{
    [Serializable()]
    public class BelreVelConfig
    {
        /// <summary>
        /// Set only by init; save does nothing while this is null, so an instance that never went
        /// through init is never written.
        /// </summary>
        private string myPath;
        /// <summary>
        /// Private, so XmlSerializer neither stores nor restores it, and every deserialized
        /// instance has false here. save throws while it is false, and init and the finalizer only
        /// call save when it is true.
        /// </summary>
        private bool allowDirectWriteAccess = false;

        /// <summary>
        /// These initial values remain whenever no file is read or the file leaves a string field
        /// null, because init copies only non-null strings.
        /// </summary>
        public string GateName = "HdgProxy";
        public string RemoteHost;
        public string RemotePort = "25652";
        public string RemoteSecurity;
        public string LocalPort = "25652";
        public GateMemoryManagement MemoryManagement;
        /// <summary>
        /// init raises stored values below 1 to 1, so a stored 0 or -5 becomes 1.
        /// </summary>
        public int MemoryFlushInterval = 60;
        public string LocalSecurity;
        public bool isPrivateProxy = false;
        public bool acceptRemoteIncoming = true;
        public string[] ProductNamespaces;
        public DateTime DateCreated = DateTime.Now;
        /// <summary>
        /// Replaced with the current time by init after a successful read; DateClosed stays
        /// MinValue until the finalizer sets it.
        /// </summary>
        public DateTime DateOpened = DateTime.Now;
        public DateTime DateClosed = DateTime.MinValue;

        System.Security.Cryptography.Rijndael RijndaelAlg = System.Security.Cryptography.Rijndael.Create();

        #region ------------------------- Constructors -------------------------

        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public BelreVelConfig()
        {
        }

        /// <summary>
        /// Constructor using path "proxy_config.bin" in the applications directory.
        /// </summary>
        public BelreVelConfig(bool allowDirectWriteAccess): this(allowDirectWriteAccess, true)
        {
        }

        /// <summary>
        /// Constructor using path "proxy_config.bin" in the applications directory.
        /// </summary>
        private BelreVelConfig(bool allowDirectWriteAccess, bool doInit)
        {
            this.allowDirectWriteAccess = allowDirectWriteAccess;
            
            // The folder here must match the fixed one that save creates. Passing doInit false, as
            // init does for its temporary instance, skips loading, which keeps init from
            // recursing.
            if (doInit)
                this.init(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HdgProxy\" + "proxy_config.bin");
        }

        /// <summary>
        /// Destructor. Sets closing date. Writes settings to file.
        /// </summary>
        ~BelreVelConfig()
        {
            // Runs on the finalizer thread at an unpredictable time; save() can sleep here, and a
            // failed save is dropped.
            this.DateClosed = DateTime.Now;
            if (allowDirectWriteAccess)
            {
                try
                {
                    this.save();
                }
                catch
                { }
            }
        }

        #endregion ---------------------------------------------------------------

        #region ------------------------- Methods -------------------------

        /// <summary>
        /// Parses the config file and overwrites all not null values.
        /// </summary>
        public void init(string path)
        {
            // Stored first, so the save in the finally block has a target even when reading fails.
            this.myPath = path;

            System.Xml.Serialization.XmlSerializer mySerializer;

            try
            {
                mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(BelreVelConfig));
            }
            catch (Exception e)
            {
                throw new DalsanoException("mySerializer failed: " + e.ToString());
            }
            
            try
            {
                // A missing file throws here and lands in the empty catch below; the finally block
                // then still saves, which writes a new file with the current values when writing
                // is allowed.
                FileStream myFileStream = new FileStream(this.myPath, FileMode.Open, FileAccess.Read);
                // The file is expected to be gzip-compressed XML as written by save; plain XML
                // fails to deserialize and takes the bad-file path.
                GZipStream zipStream = new GZipStream(myFileStream, CompressionMode.Decompress);

                // Built with doInit false so it neither loads a file nor gets a path; it is then
                // replaced by the deserialized object.
                BelreVelConfig tempConfig = new BelreVelConfig(false, false);
                try
                {
                    // Deserialize builds the object through the parameterless constructor, so
                    // field initializers apply first and the result cannot write.
                    tempConfig = (BelreVelConfig)mySerializer.Deserialize(zipStream);
                }
                catch (Exception e)
                {
                    try
                    {
                        // Closed before the rename so this process no longer holds the file open
                        // while it is moved.
                        myFileStream.Close();
                    }
                    catch
                    { }

                    try
                    {
                        // Moves the unreadable file aside by replacing ".bin" in the path with
                        // ".bak", so proxy_config.bin becomes proxy_config.bak; the finally below
                        // throws whether or not the move succeeded.
                        File.Move(this.myPath, this.myPath.Replace(".bin", ".bak"));
                    }
                    finally
                    {
                        // This exception is caught by the outer empty catch, so init does not
                        // report it to the caller; the outer finally then saves this instance's
                        // current values as a fresh file.
                        throw new DalsanoException("Bad config file: " + e.ToString());
                    }
                }
                myFileStream.Close();

                // Strings and the array are copied only when the file supplies them; a file
                // without RemotePort leaves "25652".
                if (tempConfig.GateName != null) this.GateName = tempConfig.GateName;
                if (tempConfig.RemoteHost != null) this.RemoteHost = tempConfig.RemoteHost;
                if (tempConfig.RemotePort != null) this.RemotePort = tempConfig.RemotePort;
                if (tempConfig.RemoteSecurity != null) this.RemoteSecurity = tempConfig.RemoteSecurity;
                if (tempConfig.LocalPort != null) this.LocalPort = tempConfig.LocalPort;
                if (tempConfig.ProductNamespaces != null) this.ProductNamespaces = tempConfig.ProductNamespaces;

                if (tempConfig.DateCreated != null) this.DateCreated = tempConfig.DateCreated;
                if (tempConfig.DateClosed != null) this.DateClosed = tempConfig.DateClosed;

                if (tempConfig.LocalSecurity != null) this.LocalSecurity = tempConfig.LocalSecurity;

                // Value fields are copied unconditionally; elements missing from the file come
                // from the temporary's field initializers, such as MemoryFlushInterval 60 or
                // acceptRemoteIncoming true.
                this.acceptRemoteIncoming = tempConfig.acceptRemoteIncoming;
                this.isPrivateProxy = tempConfig.isPrivateProxy;
                this.MemoryManagement = tempConfig.MemoryManagement;
                this.MemoryFlushInterval = tempConfig.MemoryFlushInterval;
                if (this.MemoryFlushInterval < 1) this.MemoryFlushInterval = 1;

                this.DateOpened = DateTime.Now;
            }
            catch
            { }
            finally
            {
                // Runs after a successful read, a missing file and a bad file alike, so a writing
                // instance always attempts to leave a file behind; exceptions from save here
                // propagate out of init.
                if (this.allowDirectWriteAccess)
                    this.save();
            }
        }

        /// <summary>
        /// Writes this instance as gzip-compressed XML to myPath, creating the fixed folder first;
        /// throws if writing is not allowed and does nothing without a path.
        /// </summary>
        public void save()
        {
            if (!this.allowDirectWriteAccess)
                throw new DalsanoException("Client tried to write config directly.");

            if (this.myPath != null)
            {
                System.Xml.Serialization.XmlSerializer mySerializer;

                try
                {
                    mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(BelreVelConfig));
                }
                catch (Exception e)
                {
                    throw new DalsanoException("mySerializer failed: " + e.ToString());
                }


                FileStream myFileStream = null;
                // Counts failed opens; a successful open resets it to 0, which the check after the
                // loop relies on.
                int failCount = 0;

                try
                {
                    // Creates the fixed default folder, not the folder of myPath.
                    if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HdgProxy\"))
                    {
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HdgProxy\");
                    }
                }
                catch (Exception ex)
                {
                    throw new DalsanoException("Couldn't create Folder for saving config! " + ex.ToString());
                }
                

                // Each failed open sleeps one second and retries; the loop stops on success or
                // when failCount reaches 4, so after four failures and about four seconds it
                // throws with "retried 4 times".
                do
                {
                    try
                    {
                        myFileStream = new FileStream(this.myPath, FileMode.Create, FileAccess.Write);
                        failCount = 0;
                    }
                    catch (Exception)
                    {
                        failCount++;
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                while (failCount <= 3);

                // Any nonzero count means the last attempt failed, since success sets it back to
                // 0.
                if (failCount > 0)
                    throw new DalsanoException(string.Format("Couldn't save config, retried {0} times!", failCount));

                GZipStream zipStream = new GZipStream(myFileStream, CompressionMode.Compress);
                mySerializer.Serialize(zipStream, this);
                // The gzip stream is closed before the file so its compressed trailer is flushed
                // into the file.
                zipStream.Close();
                myFileStream.Close();
            }
        }

        #endregion ---------------------------------------------------------------
    }
}
