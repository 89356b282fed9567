/*
 * Event arguments that carry what kind of change happened and which software package it concerns.
 */
using System;
using TallaVia.ViewModels;


namespace HDMaster.SoftwareDistribution
{
	public class Class_DKILibraryChangedEventArgs : EventArgs
	{
		public Enum_DKILibraryChangeKind KindOfChange { get; set; }

		public SoftwarePackageToDisplay ObjectChanged { get; set; }
	}
}
