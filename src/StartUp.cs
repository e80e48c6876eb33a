/*
 * Acts as the AutoCAD extension entry point. On load it patches shared-assembly loading for the
 * current AppDomain and then initializes the license once. The license options are built from this
 * assembly's product name and version, the AutoCAD COM application, a 30-day trial and the
 * assembly folder. A product banner is printed when a document is open. Terminate does nothing.
 */
#region Namespaces

using System;
using System.Reflection;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

using Microsoft.VisualBasic.ApplicationServices;
using LoadSharedAssemblies;

#endregion

[assembly: System.Reflection.AssemblyVersionAttribute("3.1")]



public class StartUp : IExtensionApplication
{
    void IExtensionApplication.Initialize()
    {
        LoadSharedDlls.Patch(
        AppDomain.CurrentDomain, Assembly.GetExecutingAssembly());

        StartUp_Class_1.Initialize();
    }


    void IExtensionApplication.Terminate()
    {
        StartUp_Class_1.Terminate();
    }
}



public static class StartUp_Class_1
{
    internal static AlviRio.License _License;


    internal static void Terminate()
    {

    }


    internal static void Initialize()
    {
        // Guards against repeated initialization; _License is set only after NewLicense returns,
        // so a throwing call leaves it null and lets a later call retry.
        if (_License != null) return;

        AlviRio.LicenseOptions options = new AlviRio.LicenseOptions();

        options.iCode = ProtectedStrings.InstallCode();
        options.ProductName = AppInfo().ProductName;
        options.ProductVersion = AppInfo().Version;

        options.AcadAppCOM = Autodesk.AutoCAD.ApplicationServices
                           .Application.AcadApplication;

        options.SpecialKey = ProtectedStrings.SpecialKey();
        // With TrialMode.Days, this limit of 30 counts days.
        options.TrialLimit = 30;
        options.TrialMode = AlviRio.License.TrialMode.Days;

        string AssemblyPath = Assembly.GetExecutingAssembly().Location;
        options.AppPath = Path.GetDirectoryName(AssemblyPath);

        _License = AlviRio.License
                  .NewLicense(options, ProtectedStrings.LicenseKey());

        LogApp();
    }


    static void LogApp()
    {

        // With no open document there is no editor to write to, so the banner is skipped.
        if (Application.DocumentManager.MdiActiveDocument == null) return;

        Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

        AssemblyInfo AppInfo = StartUp_Class_1.AppInfo();


        ed.WriteMessage(ProtectedStrings.BannerLine());
        ed.WriteMessage
        (ProtectedStrings.NewLine() + AppInfo.ProductName + ProtectedStrings.VersionLabel() + AppInfo.Version.ToString()
         + ProtectedStrings.Separator() + AppInfo.CompanyName + ProtectedStrings.NewLine()
        );
        ed.WriteMessage(ProtectedStrings.BannerLine());
    }





    /// <summary>
    /// A new AssemblyInfo is built on each call, so Initialize reads the executing assembly twice.
    /// </summary>
    static AssemblyInfo AppInfo()
    {
        return new AssemblyInfo(Assembly.GetExecutingAssembly());
    }



    internal static string versionPath = ProtectedStrings.VersionPath();
}
