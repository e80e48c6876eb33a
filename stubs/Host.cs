// Stand-in for the CAD host: the members of its .NET API that the plug-in calls, and a small program
// that loads the plug-in and runs the commands typed on standard input. It is not a CAD system.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Publishing;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags { Modal = 0, Session = 0x200000 }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        /// <summary>Writes to the command line, which is standard output here.</summary>
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>The plug-in imports this namespace and calls nothing in it.</summary>
    internal static class Imported { }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public class Document
    {
        private readonly Database database;

        internal Document(Database database)
        {
            this.database = database;
        }

        public Editor Editor { get; } = new Editor();

        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }

        public void CloseAndDiscard()
        {
            database.Dispose();
        }

        /// <summary>The text runs as the next command once the current one is over.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Autodesk.AutoCAD.Internal.Host.Pending.Enqueue(command);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; internal set; }

        /// <summary>Reads the drawing as Database.DxfIn does, so an unreadable one throws.</summary>
        public Document Open(string fileName)
        {
            Database database = new Database(false, true);
            database.DxfIn(fileName, null);
            return new Document(database);
        }
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager
        {
            get { return Core.Application.DocumentManager; }
        }

        /// <summary>The host's COM object: there is no COM here.</summary>
        public static object AcadApplication
        {
            get { return null; }
        }

        public static DialogResult ShowModalDialog(Form form)
        {
            return form.ShowDialog();
        }

        public static void ShowModelessDialog(Form form)
        {
            form.Show();
        }

        public static void ShowAlertDialog(string message)
        {
            Core.Application.ShowAlertDialog(message);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        /// <summary>The host's defaults; 16-bit integers are shorts, as the host keeps them.</summary>
        private static readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ACADVER", "24.2s (LMS Tech)" },
            { "CMDACTIVE", (short)0 },
            { "FILEDIA", (short)1 },
            { "BACKGROUNDPLOT", (short)2 },
            { "PUBLISHHATCH", (short)1 },
            { "USERS1", "" },
            { "USERI1", (short)0 },
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static Publisher Publisher { get; } = new Publisher();

        /// <summary>The number that starts the version variable.</summary>
        public static Version Version
        {
            get { return new Version(new string(((string)Variables["ACADVER"]).TakeWhile(c => char.IsDigit(c) || c == '.').ToArray())); }
        }

        /// <summary>An unknown name throws.</summary>
        public static object GetSystemVariable(string name)
        {
            return Variables[name];
        }

        /// <summary>The value takes the type the variable has.</summary>
        public static void SetSystemVariable(string name, object value)
        {
            Variables[name] = Convert.ChangeType(value, Variables[name].GetType());
        }

        public static void ShowAlertDialog(string message)
        {
            MessageBox.Show(message);
        }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Core = Autodesk.AutoCAD.ApplicationServices.Core;

    /// <summary>The host program: loads plug-ins and runs their commands by name.</summary>
    public static class Host
    {
        internal static readonly Queue<string> Pending = new Queue<string>();
        private static readonly List<Assembly> PlugIns = new List<Assembly>();
        private static readonly List<IExtensionApplication> Applications = new List<IExtensionApplication>();

        /// <summary>Starts with the plug-in's path, then runs a command for each line of standard input.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Load(args[0]);
            Control ui = new Control();
            ui.CreateControl();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    ui.Invoke((Action<string>)Run, line);
                }
                ui.BeginInvoke((Action)System.Windows.Forms.Application.ExitThread);
            }) { IsBackground = true }.Start();
            System.Windows.Forms.Application.Idle += delegate { RunPending(); };
            System.Windows.Forms.Application.Run();
            foreach (IExtensionApplication application in Applications)
            {
                application.Terminate();
            }
        }

        /// <summary>Opens an empty active drawing, loads the plug-in and initializes it.</summary>
        public static void Load(string path)
        {
            if (Core.Application.DocumentManager.MdiActiveDocument == null)
            {
                Core.Application.DocumentManager.MdiActiveDocument = new Document(new Database(true, true));
            }
            Assembly plugIn = Assembly.LoadFrom(path);
            PlugIns.Add(plugIn);
            foreach (Type type in plugIn.GetTypes().Where(t => typeof(IExtensionApplication).IsAssignableFrom(t)))
            {
                IExtensionApplication application = (IExtensionApplication)Activator.CreateInstance(type);
                Applications.Add(application);
                application.Initialize();
            }
        }

        public static void Run(string commands)
        {
            Pending.Enqueue(commands);
            RunPending();
        }

        /// <summary>Runs each queued command, and what the commands queue in turn.</summary>
        public static void RunPending()
        {
            while (Pending.Count > 0)
            {
                foreach (string name in Pending.Dequeue().Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    MethodInfo command = PlugIns.SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods())
                        .FirstOrDefault(m => m.GetCustomAttributes<CommandMethodAttribute>().Any(c => string.Equals(c.GlobalName, name, StringComparison.OrdinalIgnoreCase)));
                    if (command == null)
                    {
                        Console.WriteLine("Unknown command \"" + name + "\".");
                    }
                    else
                    {
                        command.Invoke(null, null);
                    }
                }
            }
        }
    }
}
