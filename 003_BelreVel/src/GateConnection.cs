/*
 * Keeps one TCP connection to an RdtGate process and speaks its line-based command protocol over
 * it. Constructors reserve an ID unique among live instances, may connect, derive a Rijndael key
 * from a security string and start Receiver on another thread; the full constructor also queues an
 * authentication command. Command methods take TransactionLock, add NUL-terminated lines with
 * sendString and close each command with sendEnd, which moves it into SendBuffer. Flush writes
 * SendBuffer as one data gram in the framing Read parses, and runs only when Read finds no
 * incoming data or Client is set to null, so queued commands leave while some thread keeps calling
 * Read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Security;
using System.Security.Cryptography;
using System.IO;

namespace BelreVel
{
  /// <summary>
  /// Signature of the callback each constructor starts asynchronously, with the new connection as
  /// its argument.
  /// </summary>
  public delegate void GateConnectionReceiver(GateConnection Connection);

  /// <summary>
  /// Manages interface to RdtGate over network.
  /// <para>ID: assigned automatically by the object;</para> 
  /// <para>isRemote: indicates whether this GateConnection is a remote connection;</para>
  /// <para>IpAndPort: destination information;</para> 
  /// <para>Receiver: the method callback to your code that is invoked asynchronously once the connection is created;</para> 
  /// <para>NamespaceList: your list of namespaces;</para> 
  /// <para>RemoteTimeDelta: the offset of the remote clock.</para>
  /// </summary>
  public class GateConnection
  {
    /// <summary>
    /// Unique among instances not yet finalized; reserved in the static table at construction and
    /// released again by the finalizer.
    /// </summary>
    public int ID;
    /// <summary>
    /// When true, Read queues a "." keep-alive after long idle polling, and setConfig and
    /// putRemoteStatus return without sending anything.
    /// </summary>
    public bool isRemote;
    public IPEndPoint IpAndPort;
    /// <summary>
    /// Writing this field directly skips the socket options and the flush that the Client property
    /// applies.
    /// </summary>
    public TcpClient _Client;
    public GateConnectionReceiver Receiver;
    public List<string> NamespaceList;
    public long RemoteTimeDelta;

    /// <summary>
    /// Set directly by the full constructor, or through the isActionHandler setter, which locks it
    /// once true.
    /// </summary>
    private bool _isActionHandler;
    /// <summary>
    /// True only when a constructor connected the socket; it decides whether HighSecurity sends HS
    /// and whether the IV changes after each send (client) or after each receive (other side).
    /// </summary>
    private bool _isClient;
    /// <summary>
    /// Counts consecutive empty Read polls on a remote connection; every sendString resets it.
    /// </summary>
    private int IdleCount;

    /// <summary>
    /// Setting null flushes pending data and closes the underlying client.
    /// </summary>
    public TcpClient Client
    {
      get
      {
        return _Client;
      }
      set
      {
        // Taking TransactionLock waits for a command in progress; the lock is reentrant, so
        // disconnect and reconnect can set null while already holding it.
        if (value == null)
        {
          lock (TransactionLock)
          {
            if (isConnected)
            {
              // Flushes first so commands queued just before closing, such as DISCONNECT, still
              // reach the gate.
              Flush();
            }
            if (_Client != null)
            {
              try
              {
                _Client.Client.Close();
                _Client.Close();
              }
              finally
              {
                // Cleared in finally so the connection counts as disconnected even if closing
                // throws.
                _Client = null;
              }
            }
          }
        }
        else
        {

          _Client = value;
          // Zero timeouts make sends and reads block without limit; NoDelay sends small frames at
          // once, and the linger option lets Close wait up to one second for unsent data.
          _Client.ReceiveTimeout = 0;
          _Client.SendTimeout = 0;
          _Client.NoDelay = true;
          _Client.LingerState = new LingerOption(true, 1);
        }
      }
    }
    public bool isConnected
    {

      // True whenever a TcpClient object is held, without checking that its socket is still open.
      get { return (Client == null) ? false : true; }
    }
    /// <summary>
    /// On a client connection, enabling HighSecurity sends the request to RdtGate.
    /// <para>Once enabled, HighSecurity cannot be disabled: an attempt to set it to false throws an exception instead.</para>
    /// </summary>
    public bool HighSecurity
    {
      get
      {
        return _highSecurity;
      }
      set
      {
        // Only the client side asks the gate for HighSecurity; on any other connection just the
        // local flag is set.
        if (value)
        {
          if (_isClient)
          {
            enableHighSecurity();
          }
          else
          {
            _highSecurity = true;
          }
        }
        else
        {
          // Setting false while it is still disabled does nothing.
          if (_highSecurity)
          {
            throw new RdtException("Disabling HighSecurity while connected is not allowed.");
          }
        }
      }
    }

    /// <summary>
    /// Once set to true, the property value cannot be changed: any further attempt to set it throws an exception.
    /// </summary>
    public bool isActionHandler
    {
      get
      {
        return _isActionHandler;
      }
      set
      {
        // The lock engages only on true: while the value is false it may be assigned again freely.
        if (!_isActionHandler)
        {
          _isActionHandler = value;
        }
        else
        {
          throw new RdtException("isActionHandler is locked once it has been set. To reset an ActionHandler, call disconnect() and reconnect.");
        }
      }
    }

    /// <summary>
    /// Shared by all instances and changed only under the _GateConnections lock; past int.MaxValue
    /// it wraps to negative values.
    /// </summary>
    static private int iConnectionID = 0;

    /// <summary>
    /// Keys are the reserved IDs; every value stored is null.
    /// </summary>
    static private Dictionary<int, GateConnection> _GateConnections = new Dictionary<int, GateConnection>();

    /// <summary>
    /// Removes this connection from the list of known connections.
    /// </summary>
    ~GateConnection()
    {
      // Locks the same table the constructor uses, so an ID cannot be freed while another thread
      // is searching for a free one.
      lock (_GateConnections)
      {
        if (_GateConnections.ContainsKey(ID))
        {
          _GateConnections.Remove(ID);
        }
      }
    }

    /// <summary>
    /// A constructor that will not send an authentication command.
    /// </summary>
    /// <param name="IpAndPort">the TCP/IP endpoint of the RdtGate process</param>
    /// <param name="ReceiverCallback">the method callback to receive input</param>
    /// <param name="doConnect">specify false to postpone the connection until later</param>
    public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, bool doConnect)
      : this(IpAndPort, ReceiverCallback, doConnect, "")
    {
    }

    /// <summary>
    /// renameProduct compares against this value and sends nothing when the new name equals it.
    /// </summary>
    public string Product = "";

    /// <summary>
    /// Two-level map from namespace to package name to package, read by knowsPackage.
    /// </summary>
    public Dictionary<string, Dictionary<string, GatePackage>> KnownPackages = new Dictionary<string, Dictionary<string, GatePackage>>();

    /// <summary>
    /// Held while a command's lines are queued and while Read or Flush uses the stream, so lines of
    /// different commands never interleave inside one data gram.
    /// </summary>
    private Object TransactionLock = new Object();

    /// <summary>
    /// Created with default settings, a 128-bit block, which gives enableEncryption its 16-byte IV
    /// length.
    /// </summary>
    Rijndael myEncryptor = Rijndael.Create();

    /// <summary>
    /// Holds finished commands, each ending in an extra zero character, until Flush sends them
    /// together as one data gram.
    /// </summary>
    StringBuilder SendBuffer = new StringBuilder();
    /// <summary>
    /// Collects the NUL-terminated lines of the command still being built.
    /// </summary>
    StringBuilder SendBufferPacket = new StringBuilder();

    // 134 217 728 bytes
    int SendBufferSizeMax = 134217728;
    // 16 384 bytes
    int SendBufferSizeMin = 16384;

    /// <summary>
    /// With ReadSleepTime at 10 ms, 1000 empty polls mean at least about ten seconds without
    /// traffic before a keep-alive is queued.
    /// </summary>
    int IdleCountMax = 1000;

    public static TimeSpan TimeStampFuzziness = new TimeSpan(0, 0, 20);
    /// <summary>
    /// Milliseconds Read sleeps after an empty poll and between checks for the two trailing bytes.
    /// </summary>
    int ReadSleepTime = 10;

    /// <summary>
    /// Two zero bytes that close every data gram Flush writes and that Read expects after each
    /// payload.
    /// </summary>
    byte[] DZT = new byte[2];

    /// <summary>
    /// Creates a connection to the RdtGate server without authentication.
    /// </summary>
    /// <param name="IpAndPort">the TCP/IP endpoint of the RdtGate process</param>
    /// <param name="ReceiverCallback">the method callback to receive input</param>
    /// <param name="doConnect">specify false to postpone the connection until later</param>
    /// <param name="Security">specify a non-blank security string to enable encryption</param>
    public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, bool doConnect, string Security)
    {
      lock (_GateConnections)
      {
        // Skips IDs still reserved: with 3 and 4 reserved and the counter at 2, the loop tries 3,
        // then 4, and stops at 5.
        do
        {
          iConnectionID = iConnectionID + 1;
        }
        while (_GateConnections.ContainsKey(iConnectionID));

        ID = iConnectionID;

        // Only the ID is reserved: holding the connection here would keep its finalizer, which
        // frees the ID, from ever running.
        _GateConnections.Add(iConnectionID, null);
      }

      this.IpAndPort = IpAndPort;
      Receiver = ReceiverCallback;

      NamespaceList = new List<string>();

      // Going through the Client setter applies the socket options; Connect is synchronous and
      // throws on failure, so the constructor fails with it.
      if (doConnect)
      {
        if (Client == null)
        {
          Client = new TcpClient();
        }

        _isClient = true;

        Client.Connect(IpAndPort);
      }



      // Without a connected client the string is only stored, and enableEncryption can be called
      // later.
      if (Security != "" && Security != null)
      {
        this.mySecurity = Security;
        if (Client != null)
        {
          if (!enableEncryption())
          {
            throw new RdtException("Encryption of network stream failed");
          }

        }
      }

      // BeginInvoke runs Receiver on a thread pool thread, so it may already run while a chaining
      // constructor still queues AUTH or replaces NamespaceList; a null callback throws here.
      Receiver.BeginInvoke(this, null, null);
    }
    /// <summary>
    /// A constructor that takes the client namespace ahead of time
    /// </summary>
    /// <param name="IpAndPort">the TCP/IP destination information</param>
    /// <param name="ReceiverCallback">the method callback to receive input</param>
    /// <param name="Product">the application or service name for authentication</param>
    /// <param name="receiveActions">specify true to receive package actions from RdtGate</param>
    /// <param name="CustomNamespaceList">the namespace list to use for this connection</param>
    public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, string Product, bool receiveActions, ref List<string> CustomNamespaceList)
      : this(IpAndPort, ReceiverCallback, Product, receiveActions, ref CustomNamespaceList, "")
    {
    }
    /// <summary>
    /// A high-security constructor that takes the client namespace ahead of time
    /// </summary>
    /// <param name="IpAndPort">the TCP/IP destination information</param>
    /// <param name="ReceiverCallback">the method callback to receive input</param>
    /// <param name="Product">the application or service name for authentication</param>
    /// <param name="receiveActions">specify true to receive package actions from RdtGate</param>
    /// <param name="CustomNamespaceList">the namespace list to use for this connection</param>
    /// <param name="Security">pass through security (for encryption) ; specify the same non-blank string for HighSecurity with party members</param>
    public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, string Product, bool receiveActions, ref List<string> CustomNamespaceList, string Security)
      : this(IpAndPort, ReceiverCallback, Product, receiveActions, Security)
    {
      // Stores the caller's list object itself, so later changes on either side are seen by both;
      // this runs after Receiver was started.
      this.NamespaceList = CustomNamespaceList;
    }
    /// <summary>
    /// Full-featured constructor
    /// </summary>
    /// <param name="IpAndPort">the TCP/IP destination information</param>
    /// <param name="ReceiverCallback">the method callback to receive input</param>
    /// <param name="Product">the application or service name for authentication</param>
    /// <param name="receiveActions">specify true to receive package actions from RdtGate</param>
    /// <param name="Security">pass through security (for encryption) ; specify the same non-blank string for HighSecurity with party members</param>
    public GateConnection(IPEndPoint IpAndPort, GateConnectionReceiver ReceiverCallback, string Product, bool receiveActions, string Security)
      : this(IpAndPort, ReceiverCallback, true, Security)
    {
      // doConnect is always true on this path, so a client exists. Under the lock the command is
      // queued, e.g. "AUTH Demo", a zero, then the closing zero from sendEnd; it waits in
      // SendBuffer until Flush.
      lock (TransactionLock)
      {
        if (receiveActions)
        {
          _isActionHandler = true;
          sendString("AUTHFORACTIONS " + Product);
        }
        else
        {
          _isActionHandler = false;
          sendString("AUTH " + Product);
        }
        sendEnd();
      }
    }



    #region encryption
    /// <summary>
    /// Stored by the constructor; enableEncryption lengthens it in place by doubling.
    /// </summary>
    string mySecurity;
    /// <summary>
    /// A non-null cryptoKey marks encryption as active for Read and Flush.
    /// </summary>
    byte[] cryptoKey, cryptoIV;

    /// <summary>
    /// Enables encryption using the security string given to the constructor. It may happen once per connection only; a second call throws an exception.
    /// </summary>
    /// <returns>true if encryption is enabled; false if no security string is set</returns>
    public bool enableEncryption()
    {
      if (cryptoKey != null)
      {
        throw new RdtException("Cryptos already initialized!");
      }

      if (mySecurity != null)
      {
        // Doubles the string until it covers one block: with 16 bytes, "abc" grows to 6, 12 and
        // then 24 characters, and its first 16 are taken.
        int IVLength = (myEncryptor.BlockSize / 8);
        while (mySecurity.Length < IVLength)
        {
          mySecurity += mySecurity;
        }

        cryptoIV = Encoding.ASCII.GetBytes(mySecurity.Substring(0, myEncryptor.BlockSize / 8));
        // Key and IV are the same 16-byte array, so modifyIV's in-place changes alter the key too;
        // both ends must start from the same security string.
        cryptoKey = cryptoIV;

        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Becomes true through the HighSecurity setter or enableHighSecurity and is never cleared.
    /// </summary>
    bool _highSecurity = false;

    /// <summary>
    /// Asks RdtGate to enable HighSecurity, in which the encryption IV changes with each transmitted data gram.
    /// <para>Enable encryption first.</para>
    /// </summary>
    public void enableHighSecurity()
    {
      // Already enabled: nothing is sent again.
      if (HighSecurity)
      {
        return;
      }
      lock (TransactionLock)
      {
        sendString("HS");
        sendEnd();
        // The frame carrying HS is still encrypted with the old IV, because Flush changes the IV
        // only after writing; the new IV applies from the next data gram.
        _highSecurity = true;
      }
    }
    /// <summary>
    /// XORs each IV byte in place with the seed's bytes, starting at the middle of the seed and
    /// wrapping to its start: for seed "ABCD" the IV bytes are mixed with C, D, A, B, C and so on.
    /// Both ends must feed the same text in the same order to stay in step.
    /// </summary>
    void modifyIV(string seed, ref byte[] IV)
    {
      if (!_highSecurity)
      {
        return;
      }

      int i;

      byte[] seedBytes = Encoding.ASCII.GetBytes(seed);
      int seedPos = seed.Length / 2;

      for (i = 0; i < IV.Length; i++)
      {
        IV[i] = (byte)(IV[i] ^ seedBytes[seedPos]);
        seedPos++;
        if (seedPos >= seed.Length)
        {
          seedPos = 0;
        }
      }
    }
    #endregion encryption

    public NetworkStream GetStream()
    {
      // Returns null when no client exists, the socket reports not connected, or GetStream throws;
      // Read then fails on the null and reports a lost connection, and Flush returns false.
      if (
        (Client != null)
        &&
        (Client.Connected)
        )
      {
        NetworkStream MemberVariable;
        try
        {
          MemberVariable = Client.GetStream();
        }
        catch
        {
          return null;
        }

        return MemberVariable;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Sends a DISCONNECT command to RDT Gate, if connected, and closes the connection.
    /// </summary>
    public void disconnect()
    {
      // Without a connection, setting null only clears state; otherwise DISCONNECT is queued and
      // the setter's flush sends it before closing. Send errors are ignored so the socket is
      // closed all the same.
      if (!isConnected)
      {
        Client = null;
      }
      else
      {
        lock (TransactionLock)
        {
          try
          {
            sendString("DISCONNECT");
            sendEnd();
          }
          catch
          {
          }
          Client = null;
        }
      }
    }

    /// <summary>
    /// Sends a RECONNECT command to RDT Gate, if connected, and closes the connection.
    /// </summary>
    public void reconnect()
    {
      // Same pattern as disconnect with RECONNECT; the local socket is closed either way.
      if (!isConnected)
      {
        Client = null;
      }
      else
      {
        lock (TransactionLock)
        {
          try
          {
            sendString("RECONNECT");
            sendEnd();
          }
          catch
          {
          }
          Client = null;
        }
      }
    }

    /// <summary>
    /// Reads one data gram from RdtGate, if available, and appends it, decrypted when encryption is on, to NetworkData. When no data is available, pending output is flushed and 0 is returned.
    /// </summary>
    /// <returns>the length of NetworkData, or 0 if no data gram was available</returns>
    /// <param name="NetworkData">receives the data gram</param>
    public int Read(ref string NetworkData)
    {
      // Collects the payload bytes of one data gram.
      MemoryStream ms = new MemoryStream();

      int bytes_read;
      int ReturnVal;
      int StringSize = 0;

      byte[] buf;
      string td;
      byte[] tb;

      lock (TransactionLock)
      {
        try
        {
          // The idle path is where queued commands get written: Flush runs on every empty poll.
          if (!GetStream().DataAvailable)
          {
            Flush();
            if (isRemote)
            {
              // After 1001 empty polls in a row the "." command is queued; it goes out on the next
              // empty poll.
              IdleCount = IdleCount + 1;

              if (IdleCount > IdleCountMax)
              {
                sendString(".");
                sendEnd();
                IdleCount = 0;
              }
            }

            // Shrinks the send buffer back to 16 KiB once traffic pauses, after Flush may have
            // grown it.
            Client.SendBufferSize = SendBufferSizeMin;

            Thread.Sleep(ReadSleepTime);

            return 0;
          }
        }
        catch (Exception e)
        {
          // Also covers a null stream, so a vanished socket surfaces as RdtException.
          throw new RdtException("Connection lost.", e);
        }

        buf = new byte[Client.ReceiveBufferSize];
        td = "";
        tb = new byte[1];
        try
        {
          // StringSize stays 0 until the header is read, and the loop ends once the buffer holds
          // exactly StringSize bytes.
          while ((StringSize == 0) || (ms.Length < StringSize))
          {
            // the first loop: read the StringSize

            if (StringSize == 0)
            {
              // Reads the header one byte at a time up to its zero byte: bytes '3', '2', 0 give td
              // "32" and StringSize 32; non-digit text makes int.Parse throw, which ends as
              // "Connection lost".
              while (true)
              {
                bytes_read = GetStream().Read(tb, 0, 1);
                if (bytes_read == 0)
                {
                  throw new RdtException("Connection closed while reading size header.");
                }
                else
                {
                  if (tb[0] == 0)
                  {
                    break;
                  }
                  else
                  {
                    td = td + Encoding.ASCII.GetString(tb);
                  }
                }
              }
              StringSize = int.Parse(td);
              if (StringSize == 0)
              {
                throw new RdtException("Bad size header for network datagram");
              }
            }

            // Asks for no more than the bytes still missing, so bytes of the next data gram are
            // never consumed: for StringSize 100000 and an 8192-byte receive buffer, the last read
            // asks for 100000 − 98304 = 1696 bytes.
            bytes_read = GetStream().Read(buf, 0, Math.Min(StringSize - (int)ms.Length, Client.ReceiveBufferSize));
            if (bytes_read == 0)
            {
              throw new RdtException("Connection closed while reading data gram.");
            }

            ms.Write(buf, 0, bytes_read);
          }

          // Waits, polling every 10 ms, for the two trailing bytes; each must be zero.
          ReturnVal = 2;
          while (ReturnVal > 0)
          {
            if (!GetStream().DataAvailable)
            {
              Thread.Sleep(ReadSleepTime);
            }
            else
            {
              bytes_read = GetStream().Read(buf, 0, 1);
              ReturnVal--;
              if (buf[0] != 0)
              {
                throw new RdtException("Connection packet is not terminated with DZT");
              }
            }
          }
        }
        catch (Exception e)
        {
          throw new RdtException("Connection lost", e);
        }
      }

      ms.Position = 0;
      if (cryptoKey == null)
      {
        // GetBuffer may be longer than the data, so only ms.Length bytes are decoded; the text is
        // appended to whatever NetworkData already held.
        NetworkData = NetworkData + Encoding.ASCII.GetString(ms.GetBuffer(), 0, (int)ms.Length);
      }
      else
      {
        // Decrypts with the current key and IV; StringSize bounds the output, since decrypted
        // padded text is never longer than the cipher text.
        lock (cryptoIV)
        {
          CryptoStream cs = new CryptoStream(ms,
            myEncryptor.CreateDecryptor(cryptoKey, cryptoIV),
            CryptoStreamMode.Read);

          byte[] temp = new byte[StringSize];
          while ((bytes_read = cs.Read(temp, 0, StringSize)) > 0)
          {
            NetworkData = NetworkData + Encoding.ASCII.GetString(temp, 0, bytes_read);
          }

          // The non-client side changes its IV after each receive, mirroring the client, which
          // changes it after each send; the seed is the whole NetworkData, including text it held
          // before this call.
          if (!_isClient)
          {
            modifyIV(NetworkData, ref cryptoIV);
          }
        }
      }

      return NetworkData.Length;
    }

    bool Flush()
    {
      Stream MemberVariable = GetStream();

      string str;

      // Takes and clears SendBuffer first; with nothing queued it returns false and writes
      // nothing, and after a write failure the taken text is not restored.
      if (SendBuffer.Length > 0)
      {
        str = SendBuffer.ToString();
        SendBuffer.Length = 0;
      }
      else
      {
        return false;
      }

      byte[] tmp;

      MemoryStream ms = new MemoryStream();
      CryptoStream cs = new CryptoStream(ms,
        myEncryptor.CreateEncryptor(cryptoKey, cryptoIV),
        CryptoStreamMode.Write);

      // Without a key the text goes out as ASCII; with one, the CryptoStream pads it to whole
      // 16-byte blocks, so 20 bytes of text become 32.
      if (cryptoKey == null)
      {
        tmp = Encoding.ASCII.GetBytes(str.ToString());
      }
      else
      {
        cs.Write(Encoding.ASCII.GetBytes(str), 0, str.Length);
        cs.FlushFinalBlock();
        cs.Close();
        tmp = ms.ToArray();
        ms.Close();
      }

      int newDim;
      // Frame layout for a 32-byte payload: "32" and a zero (3 bytes), the payload, then two zero
      // bytes, so newDim is 37.
      string strLen = tmp.Length.ToString() + "\0";
      newDim = strLen.Length + tmp.Length + DZT.Length;

      // Grows the socket send buffer to hold a whole frame, up to 128 MiB; Read shrinks it again
      // when idle.
      if (Client.SendBufferSize < newDim)
      {
        if (newDim < SendBufferSizeMax)
        {
          Client.SendBufferSize = newDim;
        }
      }


      try
      {
        MemberVariable.Write(Encoding.ASCII.GetBytes(strLen), 0, strLen.Length);
        MemberVariable.Write(tmp, 0, tmp.Length);
        MemberVariable.Write(DZT, 0, 2);
        MemberVariable.Flush();
      }
      catch (Exception)
      {
        return false;
      }

      // The client changes its IV only after a successful write, with the plain text as seed, so
      // both ends change it at the same frame.
      if (_isClient)
      {
        modifyIV(str, ref cryptoIV);
      }

      SendBuffer.Length = 0;
      return true;
    }

    void sendString(string str)
    {
      // Every queued line resets IdleCount, so the keep-alive measures idle time since the last
      // command.
      if (Client == null)
      {
        throw new RdtException("GateClient not connected to RdtGate.");
      }
      else
      {
        IdleCount = 0;
        sendString(str, Client);
      }
    }
    void sendString(string str, TcpClient Client)
    {
      // An empty string ends the command: the collected lines plus one extra zero move to
      // SendBuffer, so a data line can never be empty. "GET 1 t", one package line and sendEnd
      // give "GET 1 t\0pkg\0\0".
      if (str.Length == 0)
      {
        try
        {
          SendBuffer.AppendFormat("{0}\0", SendBufferPacket);
        }
        catch (ArgumentOutOfRangeException e)
        {
          // When a StringBuilder would pass its maximum capacity, the partial command is dropped,
          // the connection closed and the error rethrown.
          SendBufferPacket.Length = 0;
          disconnect();

          throw new RdtException("Send buffer overfilled.", e);
        }
        SendBufferPacket.Length = 0;
      }
      else
      {
        try
        {
          SendBufferPacket.AppendFormat("{0}\0", str);
        }
        catch (ArgumentOutOfRangeException e)
        {
          SendBufferPacket.Length = 0;
          disconnect();

          throw new RdtException("Send buffer overfilled.", e);
        }
      }
    }
    void sendEnd()
    {
      if (Client == null)
      {
        throw new RdtException("GateClient not connected to RdtGate.");
      }
      else
      {
        sendEnd(Client);
      }
    }
    void sendEnd(TcpClient Client)
    {
      sendString("", Client);
    }

    public void shutGate()
    {
      // Queues TERMINATE; like every command it leaves with the next Flush.
      lock (TransactionLock)
      {
        sendString("TERMINATE");
        sendEnd();
      }
    }

    public void initRemote()
    {
      // Throws when no client is held; otherwise queues INIT_REMOTE.
      if ((Client == null))
      {
        if (Client == null)
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = Client;
        }
      }

      lock (TransactionLock)
      {
        sendString("INIT_REMOTE", Client);
        sendEnd(Client);
      }
    }

    public void queryPackages(List<GatePackage> PackageList, TcpClient Client)
    {
      if (PackageList.Count == 0)
      {
        return;
      }

      // A null Client falls back to this connection's client; with neither, the method throws. The
      // other command methods repeat this check.
      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        // Header holds the package count and the current UTC time in ticks (100-nanosecond units
        // since year 1), followed by one serialized package per line.
        sendString("GET " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString(), Client);
        foreach (GatePackage pkg in PackageList)
        {
          sendString(pkg.serialize(false), Client);
        }
        sendEnd(Client);
      }
    }

    public void headPackages(List<GatePackage> PackageList, TcpClient Client)
    {
      if (PackageList.Count == 0)
      {
        return;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        // Same layout as queryPackages, under the HEAD command.
        sendString("HEAD " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString(), Client);
        foreach (GatePackage pkg in PackageList)
        {
          sendString(pkg.serialize(false), Client);
        }
        sendEnd(Client);
      }
    }
    public void putPackages(List<GatePackage> PackageList, TcpClient Client)
    {
      putPackages(PackageList, Client, false);
    }

    public void putPackagesEcholess(List<GatePackage> PackageList, TcpClient Client)
    {
      putPackages(PackageList, Client, true);
    }

    public void putPackages(List<GatePackage> PackageList, TcpClient Client, bool echoless)
    {
      if (PackageList == null || PackageList.Count == 0)
      {
        return;
      }
      List<GatePackage> ExcessList = new List<GatePackage>();

      int StringSize = 0;
      int StringSizeMax = SendBuffer.MaxCapacity;

      // Splits the list into batches whose serialized size, one separator per package and 100
      // spare characters stay within SendBuffer's maximum capacity; a package that would overflow
      // the current batch first sends that batch and then starts the next one.
      foreach (GatePackage pkg in PackageList)
      {
        StringSize += pkg.serialize().Length;
        // separator
        StringSize++;
        if ((StringSize + 100) > StringSizeMax)
        {
          // ooops ... too large
          _putPackages(ExcessList, Client, echoless);
          ExcessList.Clear();
          StringSize = 0;
        }
        ExcessList.Add(pkg);
      }

      _putPackages(ExcessList, Client, echoless);
    }

    void _putPackages(List<GatePackage> PackageList, TcpClient Client, bool echoless)
    {
      if (PackageList.Count == 0)
      {
        return;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        if (!echoless)
        {
          // PUT headers carry the count but no timestamp, unlike GET, HEAD, DEL and ACTION.
          sendString("PUT " + PackageList.Count.ToString(), Client);
        }
        else
        {
          sendString("PUT_ECHOLESS " + PackageList.Count.ToString(), Client);
        }
        foreach (GatePackage pkg in PackageList)
        {
          sendString(pkg.serialize(), Client);
          pkg.clearSerialCache();
        }
        sendEnd(Client);
      }
    }
    public void sendAction(string ActionString, GatePackage Package, TcpClient Client)
    {
      List<GatePackage> PackageList = new List<GatePackage>(1);
      PackageList.Add(Package);
      sendActions(ActionString, PackageList, Client);
    }
    public void sendActions(string ActionString, List<GatePackage> PackageList, TcpClient Client)
    {

      // Nothing is sent without packages or without an action name.
      if (PackageList.Count == 0 || ActionString.Length == 0)
      {
        return;
      }

      if (PackageList.Count == 0)
      {
        return;
      }


      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        // The action text follows count and timestamp on the header line: "ACTION 1", the ticks,
        // then the action.
        sendString("ACTION " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks.ToString() + " " + ActionString, Client);
        foreach (GatePackage pkg in PackageList)
        {
          sendString(pkg.serialize(false), Client);
        }
        sendEnd(Client);
      }
    }
    public void renameProduct(string ProductNew, TcpClient Client)
    {
      // An empty name throws and the current name returns quietly; Product itself is not changed
      // here.
      if (ProductNew.Length == 0)
      {
        throw new RdtException("Caller sets empty product name: ignored!");
      }
      else if (ProductNew == Product)
      {
        return;
      }
      else
      {
        if ((Client == null))
        {
          if ((this.Client == null))
          {
            throw new RdtException("GateClient not connected to RdtGate.");
          }
          else
          {
            Client = this.Client;
          }
        }

        lock (TransactionLock)
        {
          sendString("RENAMEPRODUCT " + ProductNew);
          sendEnd(Client);
        }
      }
    }

    // returns number of added namespaces
    public int addNamespaces(List<string> newNamespaces)
    {
      if (newNamespaces.Count == 0)
      {
        return 0;
      }

      int ret = 0;
      List<string> tempNs;

      lock (this)
      {
        // With an empty NamespaceList the caller's list is passed on and its count after filtering
        // is returned. Otherwise only names missing from NamespaceList are appended and the whole
        // list is sent again: holding [a, b] and given [b, c], SETNS 3 is sent and 1 returned.
        if (NamespaceList.Count != 0)
        {

          tempNs = new List<string>();
          foreach (string ns in newNamespaces)
          {
            if (!NamespaceList.Contains(ns))
            {
              tempNs.Add(ns);
            }
          }
          if (tempNs.Count > 0)
          {
            NamespaceList.AddRange(tempNs);
            setNamespaces(NamespaceList, null);
            ret = tempNs.Count;
          }
        }
        else
        {
          setNamespaces(newNamespaces, null);
          ret = newNamespaces.Count;
        }
      }

      return (ret);
    }

    public void setNamespaces(List<string> NsList, TcpClient Client)
    {
      lock (this)
      {
        // Removes in place empty names, names containing a zero character, which would split a
        // line, and the name _gui_; the caller's list is changed and, if anything remains, becomes
        // NamespaceList itself.
        NsList.RemoveAll(delegate(string smatch) { return (smatch.Length == 0 || smatch.Contains("\0") || smatch == "_gui_"); });
        // If nothing remains, NamespaceList keeps its old value and nothing is sent.
        if (NsList.Count == 0)
        {
          return;
        }

        NamespaceList = NsList;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      // Count and lines are both taken from this copy.
      List<string> replyNsList = new List<string>(NsList);

      lock (TransactionLock)
      {
        sendString("SETNS " + replyNsList.Count.ToString());
        foreach (string ns in replyNsList)
        {
          sendString(ns, Client);
        }
        sendEnd(Client);
      }
    }

    public void setConfig(BelreVelConfig Config, TcpClient Client)
    {
      if (Config == null)
      {
        return;
      }
      // Remote connections never send configuration.
      if (isRemote)
      {
        return;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        // The header count matches the ten key=value lines that follow, so adding a setting means
        // changing both; booleans print as True or False, MemoryManagement as 0 or 1.
        sendString("SET_CONFIG 10");

        sendString(string.Format("acceptRemoteIncoming={0}", Config.acceptRemoteIncoming));
        sendString(string.Format("GateName={0}", Config.GateName));
        sendString(string.Format("isPrivateProxy={0}", Config.isPrivateProxy));
        sendString(string.Format("LocalPort={0}", Config.LocalPort));
        sendString(string.Format("LocalSecurity={0}", Config.LocalSecurity));
        sendString(string.Format("MemoryFlushInterval={0}", Config.MemoryFlushInterval));
        sendString(string.Format("MemoryManagement={0}", (int)Config.MemoryManagement));
        sendString(string.Format("RemoteHost={0}", Config.RemoteHost));
        sendString(string.Format("RemotePort={0}", Config.RemotePort));
        sendString(string.Format("RemoteSecurity={0}", Config.RemoteSecurity));

        sendEnd(Client);
      }
    }

    public void putRemoteStatus(RdtGateConnectionState status, TcpClient Client)
    {
      if (isRemote)
      {
        return;
      }
      // Only the two remote states pass, RemoteConnected being an alias of RemoteEstablished; the
      // number is sent, e.g. "PUT_REMOTE_STATUS 5".
      switch (status)
      {
        case RdtGateConnectionState.RemoteClosed:
        case RdtGateConnectionState.RemoteEstablished:
          if ((Client == null))
          {
            if ((this.Client == null))
            {
              throw new RdtException("GateClient not connected to RdtGate.");
            }
            else
            {
              Client = this.Client;
            }
          }

          lock (TransactionLock)
          {
            sendString("PUT_REMOTE_STATUS " + ((int)status).ToString());
            sendEnd(Client);
          }
          break;
        default:
          throw new RdtException("Invalid remote status.");
      }
    }
    public void delPackages(List<GatePackage> PackageList, TcpClient Client)
    {
      delPackages(PackageList, Client, false);
    }

    public void delPackagesEcholess(List<GatePackage> PackageList, TcpClient Client)
    {
      delPackages(PackageList, Client, true);
    }

    public void delPackages(List<GatePackage> PackageList, TcpClient Client, bool echoless)
    {
      if (PackageList.Count == 0)
      {
        return;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      lock (TransactionLock)
      {
        // DEL headers carry count and UTC ticks, as GET does.
        if (echoless)
        {
          sendString("DEL_ECHOLESS " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks);
        }
        else
        {
          sendString("DEL " + PackageList.Count.ToString() + " " + DateTime.UtcNow.Ticks);
        }
        foreach (GatePackage pkg in PackageList)
        {
          sendString(pkg.serialize(false), Client);
        }
        sendEnd(Client);
      }
    }

    public void delNamespaces(List<string> NsList, TcpClient Client)
    {
      if (NsList.Count == 0)
      {
        return;
      }

      if ((Client == null))
      {
        if ((this.Client == null))
        {
          throw new RdtException("GateClient not connected to RdtGate.");
        }
        else
        {
          Client = this.Client;
        }
      }

      // Filters the caller's list in place; unlike setNamespaces it keeps _gui_, and if every name
      // is removed the command still goes out as "DELNS 0".
      NsList.RemoveAll(delegate(string smatch) { return (smatch.Length == 0 || smatch.Contains("\0")); });

      lock (TransactionLock)
      {
        sendString("DELNS " + NsList.Count.ToString());
        foreach (string ns in NsList)
        {
          sendString(ns, Client);
        }
        sendEnd(Client);
      }
    }

    public bool knowsPackage(string Namespace, string Name)
    {
      // Looks up by namespace, then by name, without taking a lock.
      if (KnownPackages.ContainsKey(Namespace) && KnownPackages[Namespace].ContainsKey(Name))
      {
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
