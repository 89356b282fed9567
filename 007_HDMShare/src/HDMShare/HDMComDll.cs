using System;
using System.Runtime.InteropServices;
using RdtGateLib;

namespace HDMShare
{
    /// <summary>
    /// Holds the one gate client of the program and the helpers that turn the wire structs into
    /// bytes and back. (The native imports are in ClassHDMComDLL.)
    /// </summary>
    public class HDMComDll
    {
        static HDMComDll instance;
        static readonly object instanceLock = new object();

        public GateClient theGateClient;

        HDMComDll()
        {
            theGateClient = new GateClient();
        }

        /// <summary>The one instance; _isShown (whether the caller has a window) does not change it.</summary>
        public static HDMComDll GetInstance(bool _isShown)
        {
            lock (instanceLock)
            {
                if (instance == null)
                    instance = new HDMComDll();
                return instance;
            }
        }

        public static HDMComDll GetInstance()
        {
            return GetInstance(true);
        }

        public static byte[] StructureToByteArray(object inStructure)
        {
            int size = Marshal.SizeOf(inStructure);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(inStructure, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>Shorter data is padded with zeros, longer data is cut to the size of the type.</summary>
        public static object ByteArrayToStructure(byte[] inBytes, Type inType)
        {
            int size = Marshal.SizeOf(inType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(new byte[size], 0, buffer, size);
                Marshal.Copy(inBytes, 0, buffer, Math.Min(size, inBytes.Length));
                return Marshal.PtrToStructure(buffer, inType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>A client answer: the header followed by the data of its kind.</summary>
        public static GateDataPackage ByteArrayToGateDataPackage(byte[] inBytes)
        {
            GateDataPackage package = new GateDataPackage();
            int headerSize = Marshal.SizeOf(typeof(GateDataHeader));
            package.Header = (GateDataHeader)ByteArrayToStructure(inBytes, typeof(GateDataHeader));
            package.Data = new byte[Math.Max(0, inBytes.Length - headerSize)];
            if (package.Data.Length > 0)
                Array.Copy(inBytes, headerSize, package.Data, 0, package.Data.Length);
            return package;
        }

        public static byte[] GateDataPackageToByteArray(GateDataPackage inPackage)
        {
            if (inPackage.Header.Description == null)
                inPackage.Header.Description = new byte[256];
            byte[] header = StructureToByteArray(inPackage.Header);
            byte[] data = inPackage.Data ?? new byte[0];
            byte[] bytes = new byte[header.Length + data.Length];
            Array.Copy(header, bytes, header.Length);
            Array.Copy(data, 0, bytes, header.Length, data.Length);
            return bytes;
        }
    }
}
