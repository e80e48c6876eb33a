/*
 * Checks what loading the plug-in leaves behind, namely the banner and the trial count after a
 * licence check, and checks that ClassCrypt.Registered refuses a licence file that is missing or
 * holds no licence.
 */
using System.IO;
using BatchPlot;
using Xunit;

public class LoadTests : CadTest
{
    [Fact]
    public void Load_PrintsBannerAndLeavesTrialCountingOn()
    {
        Assert.Contains("Batch Publish version 3.1", Cad.Output.ToString());
        // The count is set to -1 first, so a 0 afterwards can only come from CheckLicense, which
        // the stub licence always answers with Trial.
        Commands.TTcounter = -1;
        Commands.CheckLicense();
        Assert.Equal(0, Commands.TTcounter);
        Assert.EndsWith(bk.bl.aa(), Cad.Output.ToString());
    }

    [Fact]
    public void Registered_RefusesMissingOrMalformedLicenceFile()
    {
        string file = Path.GetDirectoryName(typeof(ClassCrypt).Assembly.Location) + ProtectedStrings.LicenseFileName();
        File.Delete(file);
        Assert.False(new ClassCrypt().Registered());
        Assert.EndsWith(ProtectedStrings.LicenseFileOpenError(), Cad.Output.ToString());
        File.WriteAllText(file, "not a licence");
        try
        {
            Assert.False(new ClassCrypt().Registered());
            Assert.Contains(ProtectedStrings.LicenseError(), Cad.Output.ToString());
        }
        finally
        {
            File.Delete(file);
        }
    }
}
