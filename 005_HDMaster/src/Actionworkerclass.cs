using System;
using HDMShare;
using System.Collections.Generic;
using System.Threading;

namespace HDMaster
{
	/// <summary>
	/// Mit dieser Klasse werden die am Master ankommenden Actions über einen Thread gecheckt
	/// und bei manueller Bestätigungsmethode in die Bestätigungsliste aufgenommen.
	/// </summary>
	internal class Thread_ActionWorker
	{
		/// <summary>
		/// The thread starts as soon as the object is constructed and is not a background thread,
		/// so it keeps running until MasterShutdownEvent is set.
		/// </summary>
		internal Thread_ActionWorker()
		{
			Thread aw = new Thread(DoActionWorker);
			aw.Name = "ActionWorkerThread";
			aw.Start();
		}

		internal void DoActionWorker()
		{
			Dictionary<byte, HDMShare.ClientStrk> ActionPackages = new Dictionary<byte, HDMShare.ClientStrk>();
			BelreVel.GatePackage RequiredActionPackage;

			//Auf Anfrage vom HDMaster zur Aktionsbestätigung warten
			bool lockTaken;
			Dictionary<byte, HDMShare.ClientStrk> theLocker = null;
			do
			{
				lockTaken = false;
				try
				{
					// theLocker is captured in the Enter call so the finally block releases the
					// same object even if ActionWorkerList is later replaced.
					Monitor.Enter(theLocker = HDMasterMainForm.ActionWorkerList, ref lockTaken);
					ActionPackages.Clear();
					if (HDMasterMainForm.ActionWorkerList.Count > 0)
					{
						// Queued actions are only sent once more than one second has passed since
						// ActionWorkerListTimer, so bursts are sent together.
						if (DateTime.Now.Subtract(HDMasterMainForm.ActionWorkerListTimer).TotalSeconds > 1)
						{
							foreach (KeyValuePair<byte, HDMShare.ClientStrk> Entry in HDMasterMainForm.ActionWorkerList)
							{
								ActionPackages.Add(Entry.Key, Entry.Value);
								RequiredActionPackage = HDMShare.SharedFunctions.VerifyActionPackage(Entry.Value.Name, Entry.Value.Signature.Name, true);
								if (RequiredActionPackage != null)
								{
									HDMShare.HDMComDll.GetInstance(false).theGateClient.sendAction(HDMShare.SharedFunctions.GetSimpleSendString(HDMShare.PackageKind.GetPackageKindString(Entry.Key), HDMShare.Passwords.GetInstance().GetUserEnteredPassword(Entry.Value)), RequiredActionPackage);
								}
							}
							// Alle Actions abarbeit doch alle löschen, Bleiben nur die hängen wo alle Endgeräte offline sind und damit
							// eigentlich nicht bestätigt werden können.
							HDMasterMainForm.ActionWorkerList.Clear();
						}
					}
				}
				finally
				{
					if (lockTaken) Monitor.Exit(theLocker);
				}
				// The form is updated from the local copy after the lock is released, so the UI
				// call never runs while ActionWorkerList is held.
				foreach (KeyValuePair<byte, HDMShare.ClientStrk> Entry in ActionPackages)
				{
					HDMaster_ActionQueue_Form.instance.AddNewAction(Entry.Value, Entry.Key, ActionMode.requesting);
				}
			} while (!HDMasterMainForm.MasterShutdownEvent.WaitOne(100, false));
		}
	}
}
