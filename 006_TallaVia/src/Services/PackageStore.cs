using TallaVia.Exceptions;
using TallaVia.Models;
using TallaVia.Options;
using TallaVia.Persistence;
using TallaVia.ViewModels;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;

namespace TallaVia.Services
{
  /// <summary>
  /// Implements logic concerning packages
  /// </summary>
  public class PackageStore
  {
    /// <summary>
    /// One slot for the whole process, so the checks for an existing version, a running upload and
    /// a leftover file in BeginUpload cannot interleave between two concurrent callers.
    /// </summary>
    private static readonly SemaphoreSlim _uploadMutex = new SemaphoreSlim(1);
    private const int _chunkSize = 1024 * 1024 * 4; // 4 MB
    private readonly DeployOptions _deployOptions;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;
    private readonly IMemoryCache _memoryCache;
    private readonly ILogger<PackageStore> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="PackageStore"/> class.
    /// </summary>
    /// <param name="unitOfWork">The unit of work to access the database.</param>
    /// <param name="mapper">The model mapper.</param>
    /// <param name="deployOptions">Options that control the application's behavior</param>
    /// <param name="memoryCache">A cache to temporarily store package uploads.</param>
    public PackageStore(
      IUnitOfWork unitOfWork,
      IMapper mapper,
      IOptions<DeployOptions> deployOptions,
      IMemoryCache memoryCache,
      ILogger<PackageStore> logger)
    {
      _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
      _memoryCache = memoryCache ?? throw new ArgumentNullException(nameof(memoryCache));
      _logger = logger ?? throw new ArgumentNullException(nameof(logger));

      _deployOptions = deployOptions.Value;
      // A relative storage path lies beside the assembly, as GetPackageFilePath resolves it.
      Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), _deployOptions.PackageStoragePath));
    }

    /// <summary>
    /// Starts a new package upload.
    /// </summary>
    /// <param name="package">The software package data.</param>
    /// <param name="packageLength">The total length of the software package to upload.</param>
    /// <param name="checksum">A value to check the package data integrity.</param>
    /// <returns>The upload id.</returns>
    public async Task<(Guid uploadId, int chunkSize)> BeginUpload(SoftwarePackageToDisplay package, long packageLength, int checksum)
    {
      await _uploadMutex.WaitAsync();
      try
      {
        // When the software version is stored but with a different internal version, the first
        // matching snapshot takes over the new internal version (saved after the request), and the
        // upload goes on.
        if (_unitOfWork.Snapshots.CheckVersionExists(package.PackageId, package.SoftwareVersion) && !_unitOfWork.Snapshots.CheckVersionExists(package.PackageId, package.SoftwareVersion, package.InternalVersion))
        {
          var lastSnapshot = _unitOfWork.Snapshots.Find(p => p.PackageId == package.PackageId && (package.SoftwareVersion == null || p.SoftwareVersion == package.SoftwareVersion)).FirstOrDefault();
          lastSnapshot.InternalVersion = package.InternalVersion;
          _unitOfWork.Snapshots.Update(lastSnapshot);
        }
        if (_unitOfWork.Snapshots.CheckVersionExists(package.PackageId, package.SoftwareVersion, package.InternalVersion))
        {
          throw new PackageException($"The package {package.SoftwareName} ({package.PackageId}) of version {package.SoftwareVersion} is already stored.");
        }

        // Look if another upload of the same package is ongoing
        var uploadIds = _memoryCache.GetOrCreate("UploadList", e => new List<Guid>());
        foreach (var uploadId in uploadIds)
        {
          var cachedPackage = _memoryCache.Get<CacheEntry>(uploadId);
          if (cachedPackage == null)
          {
            continue;
          }
          // Only one upload per package id and per file name may run at a time, because every
          // upload of a file name writes to the same target path.
          if (cachedPackage.Package.PackageId == package.PackageId)
          {
            throw new PackageException($"An upload of a package with id {package.PackageId} is already ongoing.");
          }
          if (cachedPackage.Package.Filename == package.Filename)
          {
            throw new PackageException("An upload of a package with the filename " + package.Filename + " is already ongoing.");
          }
        }

        // Remove file that may have been uploaded at a previous failed attempt
        if (File.Exists(GetPackageFilePath(package.Filename)))
        {
          try
          {
            File.Delete(GetPackageFilePath(package.Filename));
          }
          catch (Exception e)
          {
            throw new PackageException("An package with the file name " + package.Filename + " already exists and can not be replaced. Error message: " + e.Message);
          }
        }

        // This check runs after any leftover file has been deleted, so a rejected length still
        // removes that file.
        if (packageLength <= 0)
        {
          throw new PackageException("The upload length of a package has to be greater than zero");
        }
        var cacheEntry = new CacheEntry
        {
          UploadId = Guid.NewGuid(),
          Package = package,
          ChunkSize = _chunkSize,
          Checksum = checksum,
          TotalLength = packageLength,
          PackageFilePath = GetPackageFilePath(package.Filename),
          UploadStates = new bool[(packageLength - 1) / _chunkSize + 1].ToList()
        };


        // An upload that is never finished or cancelled is dropped from the cache after one day,
        // and its partly written file stays on disk.
        _ = _memoryCache.Set(cacheEntry.UploadId, cacheEntry, TimeSpan.FromDays(1));
        uploadIds.Add(cacheEntry.UploadId);
        return (cacheEntry.UploadId, cacheEntry.ChunkSize);
      }
      finally
      {
        _uploadMutex.Release();
      }
    }

    /// <summary>
    /// Handles a part of a software package upload.
    /// </summary>
    /// <param name="uploadId">The upload id.</param>
    /// <param name="ordinal">The ordinal number of the passed data.</param>
    /// <param name="data">A chunk of data to upload.</param>
    /// <returns>Whether the package transmission is complete.</returns>
    public async Task<bool> UploadChunk(Guid uploadId, int ordinal, Stream data)
    {
      try
      {
        // Check if sent data sizes match expected sizes
        if (!_memoryCache.TryGetValue(uploadId, out CacheEntry cached))
        {
          throw new PackageException($"No upload with id {uploadId} found.");
        }
        if (ordinal < 0 || ordinal >= cached.UploadStates.Count)
        {
          throw new PackageException($"No chunk with ordinal {ordinal} expected.");
        }
        if (cached.UploadStates[ordinal])
        {
          throw new PackageException($"Chunk with ordinal {ordinal} already uploaded.");
        }
        // Only the last chunk is allowed to be smaller than the chunk size
        if (ordinal != cached.UploadStates.Count - 1 && data.Length != cached.ChunkSize)
        {
          throw new PackageException($"Data sent to server has an invalid length. Size per chunk is set to {cached.ChunkSize / 1024} KB.");
        }

        // Write chunk to file without locking the complete file
        using (var packageFile = new FileStream(cached.PackageFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
        {
          // Setting the full length on every open lets chunks arrive in any order; a later chunk
          // extends the file and earlier gaps are filled when their chunks come in.
          packageFile.SetLength(cached.TotalLength);
          // The cast to long keeps the offset from overflowing int: ordinal 600 times 4 MB is past
          // 2 GB.
          packageFile.Position = (long)cached.ChunkSize * ordinal;
          await data.CopyToAsync(packageFile);
        }

        // Set chunk as uploaded
        cached.UploadStates[ordinal] = true;

        return CheckForLastChunk(cached);
      }
      catch (Exception e)
      {
        _logger.LogError(new EventId(1), e, "Upload failed");
        // Any failure, including a bad ordinal or a duplicate chunk, throws away the whole upload,
        // so the client has to start again with BeginUpload.
        CancelUpload(uploadId); // Clean up data that is wrongly uploaded
        _logger.LogError(new EventId(1), e, "Upload cleaned up");
        throw; // Tell the client that upload failed (otherwise uploading the third chunk is possible, after the second chunk failed, for example).
      }
    }

    /// <summary>
    /// Cancels a chunked upload.
    /// </summary>
    /// <param name="uploadId">The upload id.</param>
    public void CancelUpload(Guid uploadId)
    {
      if (_memoryCache.TryGetValue(uploadId, out CacheEntry entry))
      {
        File.Delete(entry.PackageFilePath);
      }
      FinishUpload(uploadId);
    }

    /// <summary>
    /// Cleans up data by deleting state information about an upload.
    /// </summary>
    /// <param name="uploadId">The upload id.</param>
    private void FinishUpload(Guid uploadId)
    {
      _memoryCache.Remove(uploadId);
      _uploadMutex.Wait();
      try
      {
        if (_memoryCache.TryGetValue("UploadList", out List<Guid> uploadIds))
        {
          _ = uploadIds.Remove(uploadId);
        }
      }
      finally
      {
        _uploadMutex.Release();
      }
    }

    /// <summary>
    /// Check if all package chunks have been transmitted. If so, do final actions.
    /// </summary>
    /// <param name="cached">The cached package data.</param>
    /// <returns>Whether all chunks have been transmitted.</returns>
    private bool CheckForLastChunk(CacheEntry cached)
    {
      // Check if all chunks have been uploaded
      if (cached.UploadStates.All(s => s))
      {
        // Check data checksum
        using (var packageData = new FileStream(cached.PackageFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          // The checksum runs over the whole file only after the last missing chunk is written; a
          // mismatch throws into UploadChunk's catch, which deletes the file and the upload state.
          if (CalculateChecksum(packageData) != cached.Checksum)
          {
            throw new PackageException("Received modified package data. Checksums not matching.");
          }
        }
        // The snapshot is only queued in the unit of work here; it is written to the database when
        // ContextSaver saves after the request.
        SaveNewSnapshot(cached.Package);

        FinishUpload(cached.UploadId);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Calculates a checksum of a data stream. The checksum is the sum of the bytes of the data's MD5 hash.
    /// </summary>
    /// <param name="data">The data stream.</param>
    /// <returns>The checksum.</returns>
    private static int CalculateChecksum(Stream data)
    {
      // The stream is read to its end for the hash and then put back at its starting position, so
      // the caller can still read it.
      _ = data ?? throw new ArgumentNullException(nameof(data));
      if (!data.CanSeek)
      {
        throw new ArgumentException("Data stream has to be seekable", nameof(data));
      }

      using (var md5 = MD5.Create())
      {
        var position = data.Position;
        var hash = md5.ComputeHash(data);
        data.Position = position;
        // The result is the sum of the 16 MD5 bytes, so it always lies between 0 and 16 * 255 =
        // 4080.
        return hash.Select(b => (int)b).Sum();
      }
    }

    /// <summary>
    /// Merges the chunked files into one large file.
    /// 
    /// Each chunk file is deleted after it has been appended.
    /// </summary>
    /// <param name="files">Enumerable of file paths to combine.</param>
    /// <param name="destinationPath">Path to the destination file to create.</param>
    public async Task MergeChunks(IEnumerable<string> files, string destinationPath)
    {
      // Chunk files are appended in the order given, and each one is deleted right after it is
      // copied, so a failure partway through leaves the destination partly written and the rest of
      // the chunks in place.
      using (var destinationFile = new FileStream(destinationPath, FileMode.Append, FileAccess.Write, FileShare.None))
      {
        foreach (var chunkFile in files)
        {
          using (var chunk = File.OpenRead(chunkFile))
          {
            await chunk.CopyToAsync(destinationFile);
          }
          File.Delete(chunkFile);
        }

      }
    }

    /// <summary>
    /// Saves a new software package snapshot in the database.
    /// </summary>
    /// <param name="package">The new snapshot.</param>
    private void SaveNewSnapshot(SoftwarePackageToDisplay package)
    {
      var snapshot = _mapper.Map<SoftwarePackageSnapshot>(package);
      // No snapshot is added when the software version already exists in any internal version; in
      // that case BeginUpload has already updated the existing snapshot.
      if (!_unitOfWork.Snapshots.CheckVersionExists(package.PackageId, package.SoftwareVersion))
      {
        _unitOfWork.Snapshots.Add(snapshot);
      }
    }

    /// <summary>
    /// Adds a new package to the store.
    /// </summary>
    /// <param name="package">The package data.</param>
    /// <param name="packageZip">A zip file containing all package resources.</param>
    public async Task SavePackage(SoftwarePackageToDisplay package, Stream packageZip)
    {
      string packagePath = null;
      try
      {
        if (_unitOfWork.Snapshots.CheckVersionExists(package.PackageId, package.SoftwareVersion, package.InternalVersion))
        {
          throw new PackageException($"The package {package.SoftwareName} ({package.PackageId}) of version {package.SoftwareVersion} is already stored.");
        }

        // Prepare target file
        packagePath = GetPackageFilePath(package.Filename);
        if (File.Exists(packagePath))
        {
          throw new PackageException("An package with the file name " + package.Filename + " already exists. Please redefine the filename to avoid conflicts.");
        }

        // Save software zip resource file
        // NOTE: If the saving of the zip fails, a snapshot must not be written to avoid problems.
        var snapshot = _mapper.Map<SoftwarePackageSnapshot>(package);
        // The snapshot is only queued here; if writing the file throws, the catch deletes the file
        // and the exception ends the request before changes are saved.
        _unitOfWork.Snapshots.Add(snapshot);
        using (var packageFile = File.OpenWrite(packagePath))
        {
          await packageZip.CopyToAsync(packageFile);
        }
      }
      catch
      {
        // Clean up
        if (packagePath != null && File.Exists(packagePath))
        {
          File.Delete(packagePath);
        }
        throw;
      }
    }

    /// <summary>
    /// Deletes a package from store.
    /// </summary>
    /// <param name="packageId">Package ID of the package.</param>
    /// <param name="version">The version of the package to delete. If <see langword="null"/>, all package versions are deleted.</param>
    public void DeletePackage(Guid packageId, string version = null)
    {
      // With a null version every snapshot of the package is removed, together with its file.
      foreach (var snapshot in _unitOfWork.Snapshots.Find(p => p.PackageId == packageId && (version == null || p.SoftwareVersion == version)))
      {
        var packageFilePath = GetPackageFilePath(snapshot.Filename);
        if (File.Exists(packageFilePath))
        {
          File.Delete(packageFilePath);
        }
        _unitOfWork.Snapshots.Remove(snapshot);
      }
    }

    /// <summary>
    /// Checks if a package version already exists.
    /// </summary>
    /// <param name="packageId">The package id.</param>
    /// <param name="version">The software version.</param>
    /// <returns>Whether the package exists or not.</returns>
    public bool VersionExists(Guid packageId, string version, string inInternalVerison) => _unitOfWork.Snapshots.CheckVersionExists(packageId, version, inInternalVerison);

    /// <summary>
    /// Gets the latest version of the given package.
    /// </summary>
    /// <param name="packageId">The identifier of the package</param>
    /// <returns>The version of the latest snapshot or an empty string, if no snapshot has been found.</returns>
    public string GetLatestVersion(Guid packageId)
    {
      return _unitOfWork.Snapshots.GetLatestVersion(packageId);
    }

    /// <summary>
    /// Gets the snapshot ID of a package version.
    /// </summary>
    /// <param name="packageId">A package id.</param>
    /// <param name="version">The package version.</param>
    /// <returns>The snapshot ID of the given version.</returns>
    public Guid GetSnapshotId(Guid packageId, string version)
    {
      if (version == null)
      {
        throw new ArgumentNullException(nameof(version));
      }
      return _unitOfWork.Snapshots.Get(packageId, version).SnapshotId;
    }

    /// <summary>
    /// Resolves a snapshot ID to the package ID and the version.
    /// </summary>
    /// <param name="snapshotId">The snapshot ID.</param>
    /// <returns>The package id and the version.</returns>
    public (Guid packageId, string version) ResolveSnapshotId(Guid snapshotId)
    {
      var snapshot = _unitOfWork.Snapshots.Get(snapshotId);
      return (snapshot.PackageId, snapshot.SoftwareVersion);
    }

    /// <summary>
    /// Gets the file path of a package.
    /// </summary>
    /// <param name="packageId">A package id.</param>
    /// <param name="version">The package version.</param>
    /// <returns>A package file path.</returns>
    public string GetPackageFilePath(Guid packageId, string version)
    {
      if (version == null)
      {
        throw new ArgumentNullException(nameof(version));
      }
      try
      {
        return GetPackageFilePath(_unitOfWork.Snapshots.Get(packageId, version).Filename);
      }
      catch (EntityNotFoundException e)
      {
        throw new PackageException($"Cannot create package file path. Package with id {packageId} of version {version} not found.", e);
      }
    }

    /// <summary>
    /// Builds the path to the given package file.
    /// </summary>
    /// <param name="fileName">The package file name.</param>
    /// <returns>The path to the given package file.</returns>
    private string GetPackageFilePath(string fileName)
    {
      string basePath;
      // A relative storage path is resolved against the folder of the running assembly, not the
      // current working directory.
      if (Path.IsPathRooted(_deployOptions.PackageStoragePath))
      {
        basePath = _deployOptions.PackageStoragePath;
      }
      else
      {
        var exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        basePath = Path.Combine(exePath, _deployOptions.PackageStoragePath);
      }

      var filePath = Path.Combine(basePath, fileName);
      // Both paths are made absolute and the base is given one trailing separator, so a file name
      // with ".." or an absolute path that leads outside the storage folder is rejected, and so is
      // a sibling folder whose name only starts with the base name.
      var fullBasePath = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      var fullFilePath = Path.GetFullPath(filePath);
      if (!fullFilePath.StartsWith(fullBasePath, StringComparison.Ordinal))
      {
        throw new PackageException("The package file name " + fileName + " is not valid.");
      }
      return filePath;
    }

    /// <summary>
    /// Opens a stream to read a code deployment package.
    /// </summary>
    /// <param name="packageId">The code deployment package id.</param>
    /// <param name="version">The version of the package to open.</param>
    /// <returns>The file name and the stream.</returns>
    public (Stream stream, string file) OpenPackageReadStream(Guid packageId, string version)
    {
      var packageFilePath = GetPackageFilePath(packageId, version);
      // The caller owns the returned stream and must dispose it; FileShare.Read lets other
      // downloads read the same package at the same time.
      return (new FileStream(packageFilePath, FileMode.Open, FileAccess.Read, FileShare.Read), Path.GetFileName(packageFilePath));
    }

    /// <summary>
    /// Container class to handle the package upload in chunks.
    /// </summary>
    private class CacheEntry
    {
      public Guid UploadId { get; set; }
      public SoftwarePackageToDisplay Package { get; set; }
      public string PackageFilePath { get; set; }
      public long TotalLength { get; set; }
      public int Checksum { get; set; }
      public int ChunkSize { get; set; }
      /// <summary>
      /// A list indicating whether all chunks have been uploaded, chunk list index = upload chunk ordinal
      /// </summary>
      public IList<bool> UploadStates { get; set; }
    }
  }
}
