/*
 * Reads licensing status into static fields for other code: IsLicensed, DaysLeft, a one-line
 * LicenseInfo summary and BuildInfo. A registered copy builds the summary from the key/value pairs
 * of the license info list and leaves DaysLeft at -1. An unregistered copy computes the remaining
 * trial days and sets AppHost.IsBusy when they run out.
 */
using System;
using System.Windows.Forms;
using Cymevio.Common.Framework;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main.Controls;

namespace Cymevio.FileMaster.Main
{
	public static class LicenseManager
	{
		public static bool IsLicensed = false;
		public static int DaysLeft = -1;
		public static string LicenseInfo = "";
		public static string BuildInfo = "";

		public static void ReadLicenseInformation()
		{
			AppHost.IsStarted = true;

			string licenseInfo = ""; string userName = ""; string companyName = "";
			string organization = ""; string department = ""; string product = "";

			if (LicenseService.LicenseValidator.Instance().IsRegistered() == LicenseStatus.TypeRegistered.Registered)
			{
				LicenseManager.IsLicensed = true;

				licenseInfo = ""; userName = ""; companyName = ""; organization = ""; department = ""; product = "";
				// Keys match case-insensitively, unknown keys are ignored, and a repeated key
				// overwrites the earlier value.
				for (int i = 0; i < LicenseService.LicenseValidator.Instance().GetLicInfoList().Count; i++)
				{
					string key = LicenseService.LicenseValidator.Instance().GetLicInfoList().GetKey(i).ToString();
					string value = LicenseService.LicenseValidator.Instance().GetLicInfoList().GetByIndex(i).ToString();
					if (key.Equals("c", StringComparison.OrdinalIgnoreCase)) product = value;
					else if (key.Equals("u", StringComparison.OrdinalIgnoreCase)) companyName = value;
					else if (key.Equals("g", StringComparison.OrdinalIgnoreCase)) userName = value;
					else if (key.Equals("y", StringComparison.OrdinalIgnoreCase)) organization = value;

					if (key.Equals("m", StringComparison.OrdinalIgnoreCase))
					{
						// Only these two mode values set department; any other leaves it empty, so
						// the summary ends with "Mode: ".
						if (value.Equals(LicenseService.UserMode.Academic_Education)) department = "Academic";
						else if (value.Equals(LicenseService.UserMode.Non_Profit)) department = "Non profit";
					}
				}

				// A non-empty product selects the shorter format, which omits the company and user
				// fields.
				if (!string.IsNullOrEmpty(product))
					licenseInfo = "Product: " + product + ", " + organization + ", Mode: " + department;
				else
					licenseInfo = "Product: " + companyName + ", Client: " + userName + ", " + organization + ", Mode: " + department;
			}
			else
			{
				int expireDate = LicenseService.LicenseValidator.Instance().GetExpiredDate();
				int tDays = LicenseService.LicenseValidator.Instance().TotalDays();
				// Expiry 30 and total 35 give -5, which is clamped to 0 and reported as expired.
				// Expiry 30 and total 30 give 0, which is shown as "Days left: 0".
				LicenseManager.DaysLeft = expireDate - tDays;
				if (LicenseManager.DaysLeft < 0)
				{
					LicenseManager.DaysLeft = 0;
					AppHost.IsBusy = true;
					licenseInfo = "Trial expired";
				}
				else
					licenseInfo = "Days left: " + LicenseManager.DaysLeft.ToString();

			}

			BuildInfo = "Build Version: " + Application.ProductVersion;
			LicenseManager.LicenseInfo = licenseInfo;
		}
}
}
