/*
 * Checks the licence gate at startup and the licence text built from the validator's state. The
 * first test clears the host's static main form and splash screen by reflection, so a refusal
 * shows up as both staying null. The third test drives the validator singleton through registered
 * and trial states. It restores the validator in a finally block, so the tests that follow see the
 * refusing state again.
 */
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using Cymevio.FileMaster.Launcher;
using LicenseService;
using Xunit;
using FileMasterLicense = Cymevio.FileMaster.Main.LicenseManager;

public class LicenseTests
{
    [Fact]
    public void StartRefusesWithoutALicenceAndRunsNothingElse()
    {
        typeof(AppHost).GetField("m_MainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AppHost).GetField("m_SplashScreen", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        // Main is invoked by reflection with one file argument. TestHost.Call rethrows the inner
        // exception, so the LicenseException surfaces here rather than a
        // TargetInvocationException.
        Assert.Throws<LicenseException>(() => TestHost.Call(typeof(AppHost), "Main", (object)new[] { "shop.xml" }));

        Assert.Null(AppHost.GetMainForm());
        Assert.Null(TestHost.Field<object>(typeof(AppHost), "m_SplashScreen"));
    }

    [Fact]
    public void TheRefusingValidatorGivesAnExpiredTrialAndMarksTheHostBusy()
    {
        AppHost.IsBusy = false;

        FileMasterLicense.ReadLicenseInformation();

        Assert.Equal("Trial expired", FileMasterLicense.LicenseInfo);
        Assert.Equal(0, FileMasterLicense.DaysLeft);
        // Reading the refused licence also sets the host's IsBusy flag, which was cleared just
        // above so the change can be seen.
        Assert.True(AppHost.IsBusy);
        Assert.StartsWith("Build Version: ", FileMasterLicense.BuildInfo);
    }

    [Fact]
    public void RegisteredAndTrialTextsFollowTheInfoList()
    {
        var validator = LicenseValidator.Instance();
        try
        {
            validator.SetState(LicenseStatus.TypeRegistered.Registered,
                Info("c", "FileMaster Pro", "y", "ACME", "M", UserMode.Academic_Education, "u", "unused"), 0, 0);
            FileMasterLicense.ReadLicenseInformation();
            Assert.Equal("Product: FileMaster Pro, ACME, Mode: Academic", FileMasterLicense.LicenseInfo);
            Assert.True(FileMasterLicense.IsLicensed);

            validator.SetState(LicenseStatus.TypeRegistered.Registered,
                Info("U", "Cymevio", "g", "Ada", "y", "ACME", "m", UserMode.Non_Profit, "x", "ignored"), 0, 0);
            FileMasterLicense.ReadLicenseInformation();
            Assert.Equal("Product: Cymevio, Client: Ada, ACME, Mode: Non profit", FileMasterLicense.LicenseInfo);

            // The trial text shows the difference of the two counts: 30 and 12 give 18 days left,
            // and 30 and 30 give 0.
            validator.SetState(LicenseStatus.TypeRegistered.NotRegistered, new SortedList(), 30, 12);
            FileMasterLicense.ReadLicenseInformation();
            Assert.Equal("Days left: 18", FileMasterLicense.LicenseInfo);

            validator.SetState(LicenseStatus.TypeRegistered.NotRegistered, new SortedList(), 30, 30);
            FileMasterLicense.ReadLicenseInformation();
            Assert.Equal("Days left: 0", FileMasterLicense.LicenseInfo);
        }
        finally
        {
            // Puts the shared validator back into a not-registered state, so these registered
            // results do not carry into other tests.
            validator.SetState(LicenseStatus.TypeRegistered.NotRegistered, new SortedList(), 0, 1);
        }
    }

    /// <summary>
    /// Builds a SortedList from alternating key and value strings, so the caller passes an even
    /// count with each key before its value.
    /// </summary>
    private static SortedList Info(params string[] pairs)
    {
        var list = new SortedList();
        for (int i = 0; i < pairs.Length; i += 2) list.Add(pairs[i], pairs[i + 1]);
        return list;
    }
}
