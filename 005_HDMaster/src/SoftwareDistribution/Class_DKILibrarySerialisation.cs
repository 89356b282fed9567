/*
 * Maps the list of loaded packages to XML for XmlSerializer, under a Deploy root element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TallaVia.ViewModels;


namespace HDMaster.SoftwareDistribution
{
	[Serializable]
	[XmlRoot("Deploy")]
	public class Class_DKILibrarySerialisation
	{
		/// <summary>
		/// The list is wrapped in a LoadedPackages element, with one SoftwarePackage element per
		/// entry.
		/// </summary>
		[XmlArray("LoadedPackages")]
		[XmlArrayItem(typeof(SoftwarePackageToDisplay), ElementName = "SoftwarePackage")]
		public List<SoftwarePackageToDisplay> LoadedPackages { get; set; }
	}
}
