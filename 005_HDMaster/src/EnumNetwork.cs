/*
 * Finds computers on the local network in two ways and stores each machine it finds as a
 * fixed-size record in the gate client's "WORKGROUPCLIENTS" namespace. ScanNetworkIPs expands an
 * IPv4 range, splits it across up to ten WorkerClass threads, and each thread reverse-resolves its
 * addresses. EnumNetworkNeighbourhood walks the Windows network browse tree on one thread. Both
 * paths go through FillClientDataStrkByName, which adds the workgroup (WMI), reachability (ping)
 * and MAC (ARP), and then pass reachable machines to ClientIPCB. IPScannerThreadCount is shared by
 * all scanners, so the indicator event fires true when any scanner starts and false only when the
 * last one finishes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using System.Threading;

namespace HDMaster
{
	internal static class EnumNetwork
	{
		internal delegate void ChangeSearchPictureBoxVisibilityForwardFkt(bool Mode);
		/// <summary>
		/// Static subscriber list for the forwarded indicator event, raised by EnumerateServers
		/// directly and by IP workers through CurrentWorker_ChangeSearchPictureBoxVisibility.
		/// </summary>
		private static ChangeSearchPictureBoxVisibilityForwardFkt ChangeSearchPictureBoxVisibilityForwardHandler;

		internal static event ChangeSearchPictureBoxVisibilityForwardFkt ChangeSearchPictureBoxVisibilityForward
		{
			// Swaps the delegate with a compare-and-exchange loop: if another thread changed the
			// field between the read and the swap, CompareExchange returns a different value and
			// the combine is retried, so concurrent subscriptions are not lost and no lock is
			// taken.
			add
			{
				ChangeSearchPictureBoxVisibilityForwardFkt Handler;
				ChangeSearchPictureBoxVisibilityForwardFkt NewHandler;
				do
				{
					Handler = ChangeSearchPictureBoxVisibilityForwardHandler;
					NewHandler = (ChangeSearchPictureBoxVisibilityForwardFkt)Delegate.Combine(Handler, value);
				} while (System.Threading.Interlocked.CompareExchange<ChangeSearchPictureBoxVisibilityForwardFkt>(ref ChangeSearchPictureBoxVisibilityForwardHandler, NewHandler, Handler) != Handler);
			}
			// Same retry loop as add, removing the handler instead.
			remove
			{
				ChangeSearchPictureBoxVisibilityForwardFkt Handler;
				ChangeSearchPictureBoxVisibilityForwardFkt NewHandler;
				do
				{
					Handler = ChangeSearchPictureBoxVisibilityForwardHandler;
					NewHandler = (ChangeSearchPictureBoxVisibilityForwardFkt)Delegate.Remove(Handler, value);
				} while (System.Threading.Interlocked.CompareExchange<ChangeSearchPictureBoxVisibilityForwardFkt>(ref ChangeSearchPictureBoxVisibilityForwardHandler, NewHandler, Handler) != Handler);
			}
		}

		[DllImport("Mpr.dll", CharSet = CharSet.Ansi)]
		private static extern uint WNetOpenEnum(ResourceScope dwScope, ResourceType dwType,
			ResourceUsage dwUsage, NETRESOURCE p, out IntPtr lphEnum);

		[DllImport("Mpr.dll", CharSet = CharSet.Ansi)]
		private static extern uint WNetCloseEnum(IntPtr hEnum);

		[DllImport("Mpr.dll", CharSet = CharSet.Ansi)]
		private static extern uint WNetEnumResource(IntPtr hEnum,
			ref uint lpcCount, IntPtr buffer, ref uint lpBufferSize);

		/// <summary>
		/// inet_addr gives the address as a network-order int, the form SendARP takes for its
		/// destination.
		/// </summary>
		[DllImport("Ws2_32.dll")]
		private static extern int inet_addr(string ip);

		/// <summary>
		/// SendARP writes the MAC bytes into the 64-bit value in memory order; formatMac relies on
		/// that layout.
		/// </summary>
		[DllImport("Iphlpapi.dll")]
		private static extern int SendARP(int dest, int host, ref Int64 mac, ref int len);

		private enum ResourceScope : int
		{
			RESOURCE_CONNECTED = 0x00000001,
			RESOURCE_GLOBALNET = 0x00000002,
			RESOURCE_REMEMBERED = 0x00000003,
			RESOURCE_RECENT = 0x00000004,
			RESOURCE_CONTEXT = 0x00000005
		}

		private enum ResourceType : int
		{
			RESOURCETYPE_ANY = 0x00000000,
			RESOURCETYPE_DISK = 0x00000001,
			RESOURCETYPE_PRINT = 0x00000002,
			RESOURCETYPE_RESERVED = 0x00000003,
		}

		private enum ResourceUsage : int
		{
			RESOURCEUSAGE_CONNECTABLE = 0x00000001,
			RESOURCEUSAGE_CONTAINER = 0x00000002,
			RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
			RESOURCEUSAGE_SIBLING = 0x00000008,
			RESOURCEUSAGE_ATTACHED = 0x00000010,
			RESOURCEUSAGE_ALL = 0x00000013
		}

		private enum ResourceDisplayType : int
		{
			RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,
			RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,
			RESOURCEDISPLAYTYPE_SERVER = 0x00000002,
			RESOURCEDISPLAYTYPE_SHARE = 0x00000003,
			RESOURCEDISPLAYTYPE_FILE = 0x00000004,
			RESOURCEDISPLAYTYPE_GROUP = 0x00000005,
			RESOURCEDISPLAYTYPE_NETWORK = 0x00000006,
			RESOURCEDISPLAYTYPE_ROOT = 0x00000007,
			RESOURCEDISPLAYTYPE_SHAREADMIN = 0x00000008,
			RESOURCEDISPLAYTYPE_DIRECTORY = 0x00000009,
			RESOURCEDISPLAYTYPE_TREE = 0x0000000A,
			RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000B
		}

		/// <summary>
		/// Sequential ANSI layout mirroring the Win32 NETRESOURCE; it is a class, so it is passed
		/// by reference to WNetOpenEnum and can be refilled in place by Marshal.PtrToStructure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		class NETRESOURCE
		{
			public ResourceScope dwScope = 0;
			public ResourceType dwType = 0;
			public ResourceDisplayType dwDisplayType = 0;
			public ResourceUsage dwUsage = 0;
			public string lpLocalName = null;
			public string lpRemoteName = null;
			public string lpComment = null;
			public string lpProvider = null;
		}

		/// <summary>
		/// One IP-scan thread's share of work: a fixed address slice, scanned by PingWorker.
		/// </summary>
		internal class WorkerClass
		{
			internal delegate void ChangeSearchPictureBoxVisibilityFkt(object sender, bool Mode);
			private ChangeSearchPictureBoxVisibilityFkt ChangeSearchPictureBoxVisibilityHandler;

			/// <summary>
			/// Same lock-free add/remove pattern as the static forward event, here per worker
			/// instance.
			/// </summary>
			internal event ChangeSearchPictureBoxVisibilityFkt ChangeSearchPictureBoxVisibility
			{
				add
				{
					ChangeSearchPictureBoxVisibilityFkt Handler;
					ChangeSearchPictureBoxVisibilityFkt NewHandler;
					do
					{
						Handler = ChangeSearchPictureBoxVisibilityHandler;
						NewHandler = (ChangeSearchPictureBoxVisibilityFkt)Delegate.Combine(Handler, value);
					} while (System.Threading.Interlocked.CompareExchange<ChangeSearchPictureBoxVisibilityFkt>(ref ChangeSearchPictureBoxVisibilityHandler, NewHandler, Handler) != Handler);
				}
				remove
				{
					ChangeSearchPictureBoxVisibilityFkt Handler;
					ChangeSearchPictureBoxVisibilityFkt NewHandler;
					do
					{
						Handler = ChangeSearchPictureBoxVisibilityHandler;
						NewHandler = (ChangeSearchPictureBoxVisibilityFkt)Delegate.Remove(Handler, value);
					} while (System.Threading.Interlocked.CompareExchange<ChangeSearchPictureBoxVisibilityFkt>(ref ChangeSearchPictureBoxVisibilityHandler, NewHandler, Handler) != Handler);
				}
			}

			private List<IPAddress> IPListe;

			internal WorkerClass(List<IPAddress> inListe)
			{
				this.IPListe = inListe;
			}

			/// <summary>
			/// Runs on its own thread. It registers in the shared counter, shows the indicator,
			/// resolves each address, then unregisters; whichever scanner brings the counter to
			/// zero hides the indicator, so overlapping scans keep it visible.
			/// </summary>
			internal void PingWorker()
			{
				// Merke, das ein neuer Thread für den Scan geöffnet wird.
				bool lockTaken = false;
				CounterObject theLocker = null;
				try
				{
					Monitor.Enter(theLocker = EnumNetwork.IPScannerThreadCount, ref lockTaken);
					EnumNetwork.IPScannerThreadCount.Counter++;
				}
				finally
				{
					if (lockTaken)
						Monitor.Exit(theLocker);
				}
				ChangeSearchPictureBoxVisibilityHandler(this, true);
				foreach (IPAddress aIP in this.IPListe)
				{
					// Waiting up to 10 ms on the shutdown event both throttles the loop and stops
					// it soon after the master shuts down.
					if (HDMasterMainForm.MasterShutdownEvent.WaitOne(10, false))
						break;
					EnumNetwork.ClientWorkgroupStrk outClientInfo;
					// Only addresses that reverse-resolve to a name and answer a ping reach the
					// callback.
					if (EnumNetwork.FillClientDataStrkByIP(aIP, out outClientInfo)) EnumNetwork.ClientIPCB(outClientInfo);
				}
				{
					bool removed = false;
					{
						bool theLockTaken = false;
						CounterObject theLocker2 = null;
						try
						{
							Monitor.Enter(theLocker2 = EnumNetwork.IPScannerThreadCount, ref theLockTaken);
							EnumNetwork.IPScannerThreadCount.Counter--;
							// removed is true while other scanners still run; the indicator is
							// hidden only at zero.
							if (EnumNetwork.IPScannerThreadCount.Counter > 0)
							{
								removed = true;
							}
						}
						finally
						{
							if (theLockTaken)
								Monitor.Exit(theLocker2);
						}
						if (!removed)
							ChangeSearchPictureBoxVisibilityHandler(this, false);
					}
				}
			}
		}

		internal delegate void ClientIPScanCB(ClientWorkgroupStrk outClientInfo);

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
		public struct ClientWorkgroupStrk
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public byte[] Name;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] Workgroup;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
			public byte[] IP;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
			public byte[] MAC;
		}

		/// <summary>
		/// Shared by IP scan threads and every EnumerateServers call, recursive ones included; it
		/// is also its own lock object.
		/// </summary>
		internal static CounterObject IPScannerThreadCount = new CounterObject();
		/// <summary>
		/// Stores one discovered client unless a matching record is already stored.
		/// </summary>
		internal static ClientIPScanCB ClientIPCB = new ClientIPScanCB(delegate(ClientWorkgroupStrk outClientInfo)
		{
			bool ClientDataAlreadyFilled = false;

			RdtGateLib.GateClient theClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;

			string strClientName = System.Text.Encoding.Default.GetString(outClientInfo.Name, 0, 50).TrimEnd('\0');
			string strWorkgroup = System.Text.Encoding.Default.GetString(outClientInfo.Workgroup, 0, 32).TrimEnd('\0');
			// Strips a domain suffix: Name "pc1.corp" with Workgroup "corp" becomes "pc1", cut at
			// the first ".corp".
			if (strClientName.Contains("." + strWorkgroup) && !String.IsNullOrEmpty(strWorkgroup))
			{
				strClientName = strClientName.Remove(strClientName.IndexOf('.' + strWorkgroup));
			}
			// Only a record without a workgroup consults the stored one; a stored non-empty
			// workgroup is copied in, so a later failed WMI lookup does not blank it.
			if (String.IsNullOrEmpty(strWorkgroup))
			{
				BelreVel.GatePackage thePackage = theClient.getPackage("WORKGROUPCLIENTS", System.Web.HttpUtility.UrlEncode(strClientName));
				if (thePackage != null)
				{
					string strIP = System.Text.Encoding.Default.GetString(outClientInfo.IP, 0, 15).TrimEnd('\0');
					string strMac = System.Text.Encoding.Default.GetString(outClientInfo.MAC, 0, 17).TrimEnd('\0');
					ClientWorkgroupStrk theClientData = (ClientWorkgroupStrk)HDMShare.HDMComDll.ByteArrayToStructure(thePackage.Data, typeof(ClientWorkgroupStrk));
					string theClientWorkgroup = System.Text.Encoding.Default.GetString(theClientData.Workgroup, 0, 32).TrimEnd('\0');
					string theClientIP = System.Text.Encoding.Default.GetString(theClientData.IP, 0, 15).TrimEnd('\0');
					string theClientMac = System.Text.Encoding.Default.GetString(theClientData.MAC, 0, 17).TrimEnd('\0');
					if (!String.IsNullOrEmpty(theClientWorkgroup)) AllShared.InsertStringWithFixedLength(out outClientInfo.Workgroup, theClientWorkgroup, 32);
					// strWorkgroup is empty here, so the write is skipped only when the stored
					// record also has no workgroup and the same IP and MAC.
					if (strWorkgroup == theClientWorkgroup && strIP == theClientIP && strMac == theClientMac)
					{
						ClientDataAlreadyFilled = true;
					}
				}
			}
			if (!ClientDataAlreadyFilled)
			{
				// The package name is the URL-encoded client name, the same key the lookup above
				// uses.
				BelreVel.GatePackage thePackage = new BelreVel.GatePackage();
				thePackage.Version = 1;
				thePackage.Name = System.Web.HttpUtility.UrlEncode(strClientName);
				thePackage.Namespace = "WORKGROUPCLIENTS";
				thePackage.Data = HDMShare.HDMComDll.StructureToByteArray(outClientInfo);
				thePackage.isLocal = true;
				thePackage.isOnline = true;
				theClient.putPackage(thePackage);
			}
		});

		/// <summary>
		/// Never returns false: a part count other than four throws "invalidIP", and any
		/// non-numeric or out-of-range part such as "256" throws "invalidIPchars". Commas also
		/// separate, so "192,168,0,1" parses. The exceptions reach ScanNetworkIPs' caller.
		/// </summary>
		private static bool GetValidIPAddress(string inIP, out IPAddress outIP)
		{
			bool result = false;
			IPAddress theIPAddress = null;
			string[] ipHalf = inIP.Split(new char[] { '.', ',' });
			if (ipHalf.Length != 4)
				throw new Exception("invalidIP");
			byte[] IP = new byte[4];
			try
			{
				for (int i = 0; i < 4; i++)
					IP[i] = Convert.ToByte(ipHalf[i]);

				theIPAddress = new IPAddress(IP);
				result = true;
			}
			catch
			{
				throw new Exception("invalidIPchars");
			}
			outIP = theIPAddress;
			return result;
		}

		/// <summary>
		/// Returns once the worker threads are started, not when the scan ends.
		/// </summary>
		internal static void ScanNetworkIPs(string inStrStartIP, string inStrEndIP, byte inWorkerThreadCount)
		{
			IPAddress theStartIPAddress;
			IPAddress theEndIPAddress;
			if (GetValidIPAddress(inStrStartIP, out theStartIPAddress) && GetValidIPAddress(inStrEndIP, out theEndIPAddress))
			{
				List<IPAddress> theIPListe = new List<IPAddress>();
				byte[] startIP = theStartIPAddress.GetAddressBytes();
				// GetAddressBytes gives octets most significant first, so the nested comparison
				// below orders addresses numerically.
				byte[] endIP = theEndIPAddress.GetAddressBytes();
				// Die tatsächliche Startadresse muss die kleinere sein!
				if ((startIP[0] > endIP[0])
					|| (startIP[0] == endIP[0]) && ((startIP[1] > endIP[1])
					|| (startIP[1] == endIP[1]) && ((startIP[2] > endIP[2])
					|| (startIP[2] == endIP[2]) && (startIP[3] > endIP[3]))))
				{
					// Getauscht, damit alles weiter hinten erhalten bleibt und nachher korrekt dargestellt wird.
					startIP = theEndIPAddress.GetAddressBytes();
					endIP = theStartIPAddress.GetAddressBytes();
				}
				// Lass 4 Schleifen von 0 bis 255 (letztes Oktett bis 254) verschachtelt Deine Sau durchs Dorf treiben
				for (ushort il0 = startIP[0]; il0 <= endIP[0]; il0++)
					for (ushort il1 = (il0 == startIP[0] ? startIP[1] : (byte)0); il1 <= (il0 == endIP[0] ? endIP[1] : (byte)255); il1++)
						for (ushort il2 = (il0 == startIP[0] && il1 == startIP[1] ? startIP[2] : (byte)0); il2 <= (il0 == endIP[0] && il1 == endIP[1] ? endIP[2] : (byte)255); il2++)
							for (ushort il3 = (il0 == startIP[0] && il1 == startIP[1] && il2 == startIP[2] ? startIP[3] : (byte)0); il3 <= (il0 == endIP[0] && il1 == endIP[1] && il2 == endIP[2] ? endIP[3] : (byte)254); il3++)
								theIPListe.Add(new IPAddress(new byte[] { (byte)il0, (byte)il1, (byte)il2, (byte)il3 }));

				// Zero becomes one and counts above ten are capped at ten.
				if (inWorkerThreadCount <= 0) inWorkerThreadCount = 1;
				if (inWorkerThreadCount > 10) inWorkerThreadCount = 10;
				// Slice length is floor(count / threads) + 1, so fewer threads may start: 9
				// addresses and 4 threads give length 3, three threads of 3, and no fourth because
				// 9 > 3*3 fails.
				int inWorkerPartListLength = (int)Math.Truncate((double)(theIPListe.Count / (double)inWorkerThreadCount)) + 1;
				for (int il0 = 0; il0 < inWorkerThreadCount; il0++)
				{
					if (theIPListe.Count > (il0 * inWorkerPartListLength))
					{
						List<IPAddress> inWorkerPartList = new List<IPAddress>();
						for (int il1 = 0; il1 < inWorkerPartListLength; il1++)
						{
							// Guards the last slice, which may be shorter.
							if (theIPListe.Count > (il0 * inWorkerPartListLength + il1))
							{
								inWorkerPartList.Add(theIPListe[(il0 * inWorkerPartListLength + il1)]);
							}
						}
						WorkerClass worker = new WorkerClass(inWorkerPartList);
						// Subscribed before Start so the worker's first raise reaches the static
						// event.
						worker.ChangeSearchPictureBoxVisibility += new WorkerClass.ChangeSearchPictureBoxVisibilityFkt(CurrentWorker_ChangeSearchPictureBoxVisibility);
						Thread currentWorker = new Thread(worker.PingWorker);
						currentWorker.Name = "IPScannerThread" + il0.ToString();
						currentWorker.Start();
					}
				}
			}
		}

		/// <summary>
		/// Drops the sender and forwards Mode, so UI subscribers see one indicator for all workers.
		/// </summary>
		private static void CurrentWorker_ChangeSearchPictureBoxVisibility(object sender, bool Mode)
		{
			ChangeSearchPictureBoxVisibilityForwardHandler(Mode);
		}

		/// <summary>
		/// Reverse DNS lookup; if it throws or returns only the IP text as host name, the result is
		/// false with a default record whose arrays are null.
		/// </summary>
		private static bool FillClientDataStrkByIP(IPAddress inIP, out ClientWorkgroupStrk outClientData)
		{
			bool found = false;
			ClientWorkgroupStrk theData = new ClientWorkgroupStrk();

			if (inIP != null)
			{
				// Jetzt über Dns die Hostdaten ermitteln, das wächst direkt in unsere Strk (ClientData) hinein.
				try
				{
					IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(inIP);
					if (hostEntry != null)
					{
						if (hostEntry.HostName != inIP.ToString())
						{
							// An empty workgroup makes the name-based overload look it up through
							// WMI.
							found = FillClientDataStrkByName(hostEntry.HostName, inIP.ToString(), "", out theData);
						}
					}
				}
				catch { }
			}
			outClientData = theData;
			return found;
		}

		/// <summary>
		/// Fills by name, then overwrites the IP field with the scanned address, replacing the last
		/// address the name resolved to.
		/// </summary>
		private static bool FillClientDataStrkByName(string inName, string inIP, string inWorkgroup, out ClientWorkgroupStrk outClientData)
		{
			bool found = FillClientDataStrkByName(inName, inWorkgroup, out outClientData);
			AllShared.InsertStringWithFixedLength(out outClientData.IP, inIP, 15);
			return found;
		}

		/// <summary>
		/// On a little-endian machine the first MAC byte sits in the lowest byte of the Int64, so
		/// the hex pairs are emitted in reverse: 0x554433221100 becomes "00-11-22-33-44-55". Zero
		/// or negative gives all zeros.
		/// </summary>
		public static string formatMac(Int64 mac, char separator)
		{
			if (mac <= 0) return "00-00-00-00-00-00";

			//das Byte Array umdrehen um sauber über die indizes iterieren zu können
			char[] macarr = Convert.ToString(mac, 16).PadLeft(12, '0').ToCharArray();
			System.Text.StringBuilder s = new System.Text.StringBuilder(17);
			if (macarr.Length < 12) return "00-00-00-00-00-00";
			s.Append(macarr[10]);
			s.Append(macarr[11]);
			s.Append(separator);
			s.Append(macarr[8]);
			s.Append(macarr[9]);
			s.Append(separator);
			s.Append(macarr[6]);
			s.Append(macarr[7]);
			s.Append(separator);
			s.Append(macarr[4]);
			s.Append(macarr[5]);
			s.Append(separator);
			s.Append(macarr[2]);
			s.Append(macarr[3]);
			s.Append(separator);
			s.Append(macarr[0]);
			s.Append(macarr[1]);
			return s.ToString().ToUpper();
		}

		/// <summary>
		/// Builds a record from a host name: workgroup from the argument or WMI, then IP, MAC and
		/// reachability per resolved address. Returns true if any address answers a ping within 350
		/// ms.
		/// </summary>
		private static bool FillClientDataStrkByName(string inName, string inWorkgroup, out ClientWorkgroupStrk outClientData)
		{
			bool found = false;
			ClientWorkgroupStrk theData = new ClientWorkgroupStrk();
			AllShared.InsertStringWithFixedLength(out theData.Name, inName, 50);
			// Workgroup füllen, wenn nur der Computer-Name (unseres Clientnamens) übergeben worden ist.
			if (inWorkgroup == null || inWorkgroup.Length == 0)
			{
				try
				{
					// The WMI key is the first DNS label with backslashes and quotes escaped, e.g.
					// "pc1.corp" gives Win32_ComputerSystem.Name='pc1'; the namespace path uses
					// the full name.
					string escapedName = (inName ?? "").Split('.')[0].Replace("\\", "\\\\").Replace("'", "\\'");
					using (System.Management.ManagementObject theComputerObject = new System.Management.ManagementObject("\\\\" + inName + "\\root\\cimv2", "Win32_ComputerSystem.Name='" + escapedName + "'", null))
					{
						theComputerObject.Get();
						// Domain members report their domain, others their workgroup; either goes
						// into the 32-byte Workgroup field.
						if ((bool)theComputerObject["partOfDomain"])
						{
							AllShared.InsertStringWithFixedLength(out theData.Workgroup, theComputerObject["domain"].ToString(), 32);
						}
						else
						{
							AllShared.InsertStringWithFixedLength(out theData.Workgroup, theComputerObject["workgroup"].ToString(), 32);
						}
					}
				}
				catch
				{
					// Any WMI failure leaves an empty workgroup instead of failing the record.
					AllShared.InsertStringWithFixedLength(out theData.Workgroup, "", 32);
				}
			}
			else
			{
				AllShared.InsertStringWithFixedLength(out theData.Workgroup, inWorkgroup, 32);
			}

			try
			{
				System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
				IPAddress[] ips = System.Net.Dns.GetHostAddresses(inName);
				System.Net.NetworkInformation.PingReply pingReplay;
				string strMac = "";
				// IP and MAC are rewritten for each resolved address, so the record keeps the last
				// one; found stays true once any address replies.
				foreach (IPAddress aIP in ips)
				{
					pingReplay = ping.Send(aIP.ToString(), 350);
					if (pingReplay.Status == System.Net.NetworkInformation.IPStatus.Success)
						found = true;
					strMac = "";
					int iIP = inet_addr(aIP.ToString());
					try
					{
						Int64 longMac = 0;
						int len = 6;
						// The return code is ignored; on failure longMac stays 0 and formatMac
						// yields all zeros.
						SendARP(iIP, 0, ref longMac, ref len);
						strMac = formatMac(longMac, '-');
					}
					catch { }
					AllShared.InsertStringWithFixedLength(out theData.IP, aIP.ToString(), 15);
					AllShared.InsertStringWithFixedLength(out theData.MAC, strMac, 17);
				}
			}
			catch
			{
				// Resolution or ping failure leaves zero-filled fields of the struct's fixed
				// lengths.
				theData.IP = new byte[15];
				theData.MAC = new byte[17];
			}
			outClientData = theData;
			return found;
		}

		/// <summary>
		/// Recursively walks the network browse tree from pRsrc (empty for the root), reporting
		/// entries of displayType that answer a ping. Each call counts in IPScannerThreadCount, so
		/// the indicator stays on until the outermost walk and all IP scans finish.
		/// </summary>
		private static void EnumerateServers(
			string inWorkgroup,
			NETRESOURCE pRsrc,
			ResourceScope scope,
			ResourceType type,
			ResourceUsage usage,
			ResourceDisplayType displayType)
		{
			bool lockTaken = false;
			CounterObject theLocker = null;
			try
			{
				Monitor.Enter(theLocker = IPScannerThreadCount, ref lockTaken);
				IPScannerThreadCount.Counter++;
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(theLocker);
			}
			ChangeSearchPictureBoxVisibilityForwardHandler(true);
			if (!HDMasterMainForm.MasterShutdownEvent.WaitOne(10, false))
			{
				uint bufferSize = 16384;
				// A 16 KB unmanaged buffer receives one entry and its strings per WNetEnumResource
				// call (count is 1); it is freed below whether or not the enumeration opened.
				IntPtr buffer = Marshal.AllocHGlobal((int)bufferSize);
				IntPtr handle = IntPtr.Zero;
				UInt32 count = 1;

				UInt32 result = WNetOpenEnum(scope, type, usage, pRsrc, out handle);
				if (result == 0)
				{
					if (!HDMasterMainForm.MasterShutdownEvent.WaitOne(10, false))
					{
						do
						{
							result = WNetEnumResource(handle, ref count, buffer, ref bufferSize);
							if (result == 0)
							{
								// pRsrc is refilled in place; it is also the container passed to
								// the recursive call, and the next read overwrites it after that
								// call returns.
								Marshal.PtrToStructure(buffer, pRsrc);
								if (pRsrc.dwDisplayType == displayType)
								{
									ClientWorkgroupStrk currentData;
									// lpRemoteName has the form \\NAME, so Substring(2) strips the
									// backslashes; inWorkgroup is the parent container's remote
									// name, or empty at the top, which triggers the WMI lookup.
									if (FillClientDataStrkByName(pRsrc.lpRemoteName.Substring(2), inWorkgroup, out currentData))
										ClientIPCB(currentData);
								}
								if ((pRsrc.dwUsage & ResourceUsage.RESOURCEUSAGE_CONTAINER) == ResourceUsage.RESOURCEUSAGE_CONTAINER)
								{
									// Containers are descended into, their remote name becoming
									// the workgroup for their children.
									EnumerateServers(pRsrc.lpRemoteName, pRsrc, scope, type, usage, displayType);
								}
							}
							else if (result != 259)
							{
								// Any error other than 259 (ERROR_NO_MORE_ITEMS) ends this level;
								// 259 ends it through the loop condition.
								break;
							}
						} while ((result != 259) && !HDMasterMainForm.MasterShutdownEvent.WaitOne(10, false));
					}
					WNetCloseEnum(handle);
				}
				Marshal.FreeHGlobal(buffer);
			}
			{
				bool removed = false;
				bool theLockTaken = false;
				CounterObject theLocker2 = null;
				try
				{
					Monitor.Enter(theLocker2 = IPScannerThreadCount, ref theLockTaken);
					IPScannerThreadCount.Counter--;
					// Same last-one-out rule as PingWorker.
					if (IPScannerThreadCount.Counter > 0)
					{
						removed = true;
					}
				}
				finally
				{
					if (theLockTaken)
						Monitor.Exit(theLocker2);
				}
				if (!removed)
					ChangeSearchPictureBoxVisibilityForwardHandler(false);
			}
		}

		/// <summary>
		/// Returns at once; the walk runs on a separate named thread.
		/// </summary>
		public static void EnumNetworkNeighbourhood()
		{
			Thread NetworkEnumerator = new Thread(GoAndEnum);
			NetworkEnumerator.Name = "EnumNetworkNeigbourhoodThread";
			NetworkEnumerator.Start();
		}

		private static void GoAndEnum()
		{
			// Starts at the root of the global network, listing disk resources and reporting only
			// server entries.
			EnumerateServers("", new NETRESOURCE(), ResourceScope.RESOURCE_GLOBALNET, ResourceType.RESOURCETYPE_DISK, ResourceUsage.RESOURCEUSAGE_ALL, ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER);
		}
	}
}
