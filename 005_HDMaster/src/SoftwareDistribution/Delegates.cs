using System;
using HDMShare;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// What changed in the package library.
	/// </summary>
	public enum Enum_DKILibraryChangeKind
	{
		Add,
		Delete,
		Update
	}

	/// <summary>
	/// The remove button of a downloaded package was clicked.
	/// </summary>
	public delegate void SoftwareDistributionRemoveListObject(object sender, SoftwarePackageToDisplay inDownloadItem);

	/// <summary>
	/// The download button of a search hit was clicked.
	/// </summary>
	public delegate void SoftwareDistributionAddNewDownloadObject(object sender, SoftwarePackageToDisplay inDownloadItem, Guid inSearchID);

	/// <summary>
	/// A download entry was removed or finished; inParent is the search hit it came from.
	/// </summary>
	public delegate void SoftwareDistributionDownloadObjectCallback(object sender, object inParent, SoftwarePackageToDisplay inDownloadItem);

	/// <summary>
	/// Progress of a catalogue download. Size and bytes of -1 mark a signal in the percentage:
	/// -1 reset, 100 finished, -2 error.
	/// </summary>
	public delegate void DKIDownloadProgressDelegate(object inDownloadProgressObject, long? inTotalFileSize, long inTotalBytesDownloaded, double? inProgressPercentage);

	/// <summary>
	/// Outcome of Thread_DKIUploadTask: 0 or an error code, the client, the new job id and the
	/// action kind the task was added with.
	/// </summary>
	public delegate void UploadThreadResultDelegate(ushort inResultCode, ClientStrk inClient, string inJobId, byte inAddTaskActionKind);
}
