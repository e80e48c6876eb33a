// Stand-in for the CAD host's drawing database: a drawing is read as DXF text, and only its layouts
// are kept. It is not a CAD system.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Keeps a drawing only as a list of layouts, each a key and an ObjectId that points straight
    /// at its Layout; DxfIn fills that list, and a transaction's GetObject hands back the id's
    /// target whatever the open mode.
    /// </summary>
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public struct ObjectId
    {
        internal DBObject Target;
    }

    public class DBObject { }

    public class Layout : DBObject
    {
        public bool ModelType { get; internal set; }
    }

    public struct DBDictionaryEntry
    {
        internal string Key;
        internal ObjectId Value;

        public static explicit operator DictionaryEntry(DBDictionaryEntry entry)
        {
            return new DictionaryEntry(entry.Key, entry.Value);
        }
    }

    public class DBDictionary : DBObject, IEnumerable
    {
        internal readonly List<DBDictionaryEntry> Entries = new List<DBDictionaryEntry>();

        public IEnumerator GetEnumerator()
        {
            return Entries.GetEnumerator();
        }
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return id.Target;
        }

        public void Commit() { }

        public void Dispose() { }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public class Database : IDisposable
    {
        internal readonly DBDictionary Layouts = new DBDictionary();

        public Database(bool buildDefaultDrawing, bool noDocument) { }

        public TransactionManager TransactionManager { get; } = new TransactionManager();

        public ObjectId LayoutDictionaryId
        {
            get { return new ObjectId { Target = Layouts }; }
        }

        /// <summary>
        /// The sharing, conversion and password arguments are ignored and the file is parsed as DXF
        /// text, unlike AutoCAD, whose ReadDwgFile reads a binary DWG file.
        /// </summary>
        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            DxfIn(fileName, null);
        }

        /// <summary>
        /// Group codes and values stand on alternate lines; each LAYOUT object is a layout, named by its
        /// group 1 after 100 AcDbLayout. A file that is not such text, or has no layout, throws.
        /// </summary>
        public void DxfIn(string fileName, string logFilename)
        {
            string[] lines = File.ReadAllLines(fileName).Select(l => l.Trim()).ToArray();
            bool inLayout = false, named = false;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i], out code))
                {
                    throw new InvalidDataException("Not a drawing: " + fileName);
                }
                string value = lines[i + 1];
                if (code == 0)
                {
                    inLayout = value == "LAYOUT";
                    named = false;
                }
                else if (inLayout && code == 100)
                {
                    named = value == "AcDbLayout";
                }
                else if (named && code == 1)
                {
                    Layout layout = new Layout { ModelType = value == "Model" };
                    Layouts.Entries.Add(new DBDictionaryEntry { Key = value, Value = new ObjectId { Target = layout } });
                    named = false;
                }
            }
            if (Layouts.Entries.Count == 0)
            {
                throw new InvalidDataException("No layout in " + fileName);
            }
        }

        public void Dispose() { }
    }
}
