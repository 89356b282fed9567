using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// The local package library: the packages downloaded from the catalogue into the package
	/// folder's "Download" folder, listed in "PackageLibrary.xml" of the package folder
	/// (Class_DKILibrarySerialisation). One instance per package folder.
	/// </summary>
	public class Class_DKILibrary
	{
		private static readonly Dictionary<string, Class_DKILibrary> _instances = new Dictionary<string, Class_DKILibrary>(StringComparer.OrdinalIgnoreCase);

		private readonly string _libraryFile;

		public event EventHandler<Class_DKILibraryChangedEventArgs> ItemChanged;

		public Dictionary<Guid, SoftwarePackageToDisplay> LoadedPackages { get; } = new Dictionary<Guid, SoftwarePackageToDisplay>();

		public string PathPackageManagerDownloadFolder { get; }

		public static Class_DKILibrary GetInstance(string inPackagesFolder)
		{
			string folder = Path.GetFullPath(inPackagesFolder);
			lock (_instances)
			{
				if (!_instances.TryGetValue(folder, out Class_DKILibrary library))
				{
					library = new Class_DKILibrary(folder);
					_instances.Add(folder, library);
				}
				return library;
			}
		}

		private Class_DKILibrary(string inPackagesFolder)
		{
			PathPackageManagerDownloadFolder = Path.Combine(inPackagesFolder, "Download");
			_libraryFile = Path.Combine(inPackagesFolder, "PackageLibrary.xml");
			Directory.CreateDirectory(PathPackageManagerDownloadFolder);
			if (File.Exists(_libraryFile))
			{
				using (FileStream stream = File.OpenRead(_libraryFile))
				{
					Class_DKILibrarySerialisation saved = (Class_DKILibrarySerialisation)new XmlSerializer(typeof(Class_DKILibrarySerialisation)).Deserialize(stream);
					foreach (SoftwarePackageToDisplay package in saved.LoadedPackages ?? new List<SoftwarePackageToDisplay>())
					{
						LoadedPackages[package.PackageId] = package;
					}
				}
			}
		}

		public bool Contains(Guid inPackageId)
		{
			lock (LoadedPackages)
			{
				return LoadedPackages.ContainsKey(inPackageId);
			}
		}

		/// <summary>
		/// Where the package's file lies in the download folder.
		/// </summary>
		public string GetPackageFilePath(SoftwarePackageToDisplay inPackage)
		{
			return Path.Combine(PathPackageManagerDownloadFolder, inPackage.Filename);
		}

		/// <summary>
		/// Takes a downloaded package into the library, or updates it if its id is there already.
		/// </summary>
		public void Add(SoftwarePackageToDisplay inPackage)
		{
			Enum_DKILibraryChangeKind kind;
			lock (LoadedPackages)
			{
				kind = LoadedPackages.ContainsKey(inPackage.PackageId) ? Enum_DKILibraryChangeKind.Update : Enum_DKILibraryChangeKind.Add;
				LoadedPackages[inPackage.PackageId] = inPackage;
				Save();
			}
			ItemChanged?.Invoke(this, new Class_DKILibraryChangedEventArgs { KindOfChange = kind, ObjectChanged = inPackage });
		}

		/// <summary>
		/// Drops the package from the library and deletes its file.
		/// </summary>
		public void Remove(SoftwarePackageToDisplay inPackage)
		{
			lock (LoadedPackages)
			{
				if (!LoadedPackages.Remove(inPackage.PackageId))
				{
					return;
				}
				Save();
			}
			if (!string.IsNullOrEmpty(inPackage.Filename) && File.Exists(GetPackageFilePath(inPackage)))
			{
				File.Delete(GetPackageFilePath(inPackage));
			}
			ItemChanged?.Invoke(this, new Class_DKILibraryChangedEventArgs { KindOfChange = Enum_DKILibraryChangeKind.Delete, ObjectChanged = inPackage });
		}

		private void Save()
		{
			using (FileStream stream = File.Create(_libraryFile))
			{
				new XmlSerializer(typeof(Class_DKILibrarySerialisation)).Serialize(stream, new Class_DKILibrarySerialisation { LoadedPackages = LoadedPackages.Values.ToList() });
			}
		}
	}
}
