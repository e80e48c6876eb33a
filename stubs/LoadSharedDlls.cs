// Stand-in for the shared-DLL loader: an assembly that is not found is loaded from the folder of the
// assembly that asked for the patch.
using System;
using System.IO;
using System.Reflection;

namespace LoadSharedAssemblies
{
    public static class LoadSharedDlls
    {
        public static void Patch(AppDomain domain, Assembly assembly)
        {
            string folder = Path.GetDirectoryName(assembly.Location);
            domain.AssemblyResolve += (sender, args) =>
            {
                string file = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
        }
    }
}
