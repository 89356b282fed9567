/*
 * Two independent input helpers for the main form: one turns a localized duration string from a
 * combo box into a minute count, the other flags an indeterminate checkbox by colouring it and
 * reports whether it holds a definite value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.Linq;
using System.Resources;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;

namespace HDMaster
{
	public partial class HDMasterMainForm : Form
	{
		#region Métodos de validación y asignación de comboboxes
		/// <summary>
		/// Converts a text from a ComboBox into a Minutes number
		/// </summary>
		/// <param name="inText"></param>
		/// <returns></returns>
		private byte TranslateComboBoxTextToMinutes(string inText)
		{
			byte theNumber = 0;
			if (!string.IsNullOrWhiteSpace(inText))
			{
				if ((inText.Contains(TranslatedResources.GetString("WordMinute"))) || (inText.Contains(TranslatedResources.GetString("WordMinutes"))))
				{
					// The plural word is removed before the singular, so a singular form contained
					// in the plural leaves no leftover letters.
					var setUpOptionResult = inText.Replace(TranslatedResources.GetString("WordMinutes"), string.Empty).Replace(TranslatedResources.GetString("WordMinute"), string.Empty).Trim();
					// The fractional part is cut at the first comma or period, so "1,5" or "1.5"
					// becomes "1".
					if (setUpOptionResult.Contains(","))
					{
						setUpOptionResult = setUpOptionResult.Remove(setUpOptionResult.IndexOf(','));
					}
					if (setUpOptionResult.Contains("."))
					{
						setUpOptionResult = setUpOptionResult.Remove(setUpOptionResult.IndexOf('.'));
					}
					// If parsing fails, including values above 255, theNumber is set to 0.
					byte.TryParse(setUpOptionResult, out theNumber);
				}
				else if ((inText.Contains(TranslatedResources.GetString("WordHour"))) || (inText.Contains(TranslatedResources.GetString("WordHours"))))
				{
					byte setUpOptionResult;
					if (byte.TryParse(inText.Replace(TranslatedResources.GetString("WordHours"), string.Empty).Replace(TranslatedResources.GetString("WordHour"), string.Empty).Trim(), out setUpOptionResult))
					{
						// The product is an int, so it cannot wrap before the cap. For example,
						// "3" hours gives 180, and "5" hours gives 300, which is capped to 240.
						theNumber = Convert.ToByte(Math.Min(setUpOptionResult * 60, 240));
					}
				}
			}
			// Empty text, text with no unit word, or text that cannot be parsed all yield 0.
			return theNumber;
		}

		/// <summary>
		/// Checks whether a checkbox in IndeterminateState, displays the color of the checkbox accordingly and returns if the checkbox is not indeterminate
		/// </summary>
		/// <param name="inCheckBox"></param>
		/// <returns></returns>
		private bool ValidateCheckBoxColor(CheckBox inCheckBox)
		{
			bool result = true;
			// Indeterminate means not validated. ForeColor is only reassigned when it differs from
			// the target colour.
			if (inCheckBox.CheckState == CheckState.Indeterminate)
			{
				result = false;
				if (inCheckBox.ForeColor != Color.LightCoral)
				{
					inCheckBox.ForeColor = Color.LightCoral;
				}
			}
			else
			{
				if (inCheckBox.ForeColor != SystemColors.ControlText)
				{
					inCheckBox.ForeColor = SystemColors.ControlText;
				}
			}
			return result;
		}
		#endregion
	}
}
