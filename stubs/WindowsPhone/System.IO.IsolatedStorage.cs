// Stands in for the Windows Phone platform's System.IO.IsolatedStorage.IsolatedStorageSettings: a
// key/value store kept in a file under the stand-in's data folder (see WindowsPhone.DataFolder).
// The app reads and writes it from several threads, so each call holds the store's lock.
namespace System.IO.IsolatedStorage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Unlike the platform class, which also implements IDictionary&lt;string, object&gt; and the
    /// non-generic dictionary and collection interfaces, this stub implements only
    /// IEnumerable&lt;KeyValuePair&lt;string, object&gt;&gt;, so code that casts the settings to
    /// one of those interfaces fails here.
    /// </summary>
    public sealed class IsolatedStorageSettings : IEnumerable<KeyValuePair<string, object>>
    {
        private static IsolatedStorageSettings applicationSettings;

        private static readonly object Gate = new object();

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private readonly string path;

        private IsolatedStorageSettings(string path)
        {
            this.path = path;
            this.Load();
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                lock (Gate)
                {
                    if (applicationSettings == null)
                    {
                        applicationSettings = new IsolatedStorageSettings(Path.Combine(WindowsPhone.DataFolder.Root, "__ApplicationSettings"));
                    }

                    return applicationSettings;
                }
            }
        }

        public int Count
        {
            get { lock (this.values) { return this.values.Count; } }
        }

        public ICollection Keys
        {
            get { lock (this.values) { return new List<string>(this.values.Keys); } }
        }

        public ICollection Values
        {
            get { lock (this.values) { return new List<object>(this.values.Values); } }
        }

        public object this[string key]
        {
            get
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }

                lock (this.values)
                {
                    return this.values[key];
                }
            }

            set
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }

                lock (this.values)
                {
                    this.values[key] = value;
                }
            }
        }

        /// <summary>Host side: forgets the loaded settings so the next use reads the file again.</summary>
        public static void Reset()
        {
            lock (Gate)
            {
                applicationSettings = null;
            }
        }

        public void Add(string key, object value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            lock (this.values)
            {
                this.values.Add(key, value);
            }
        }

        public bool Contains(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            lock (this.values)
            {
                return this.values.ContainsKey(key);
            }
        }

        public bool Remove(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            lock (this.values)
            {
                return this.values.Remove(key);
            }
        }

        public void Clear()
        {
            lock (this.values)
            {
                this.values.Clear();
            }
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object stored;
            bool found;
            lock (this.values)
            {
                found = this.values.TryGetValue(key, out stored);
            }

            if (found)
            {
                value = (T)stored;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>Writes every value (DataContract-serialized with its type name) to the settings file.</summary>
        public void Save()
        {
            lock (this.values)
            {
                this.Write();
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            lock (this.values)
            {
                return new List<KeyValuePair<string, object>>(this.values).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private void Write()
        {
            XElement root = new XElement("Settings");
            foreach (KeyValuePair<string, object> pair in this.values)
            {
                XElement entry = new XElement("Entry", new XAttribute("Key", pair.Key));
                if (pair.Value != null)
                {
                    Type type = pair.Value.GetType();
                    entry.Add(new XAttribute("Type", type.AssemblyQualifiedName));
                    DataContractSerializer serializer = new DataContractSerializer(type);
                    using (StringWriter text = new StringWriter())
                    {
                        using (XmlWriter writer = XmlWriter.Create(text))
                        {
                            serializer.WriteObject(writer, pair.Value);
                        }

                        entry.Add(new XElement("Value", text.ToString()));
                    }
                }

                root.Add(entry);
            }

            Directory.CreateDirectory(Path.GetDirectoryName(this.path));
            string temporary = this.path + ".tmp";
            root.Save(temporary);
            File.Copy(temporary, this.path, true);
            File.Delete(temporary);
        }

        private void Load()
        {
            if (!File.Exists(this.path))
            {
                return;
            }

            XElement root = XElement.Load(this.path);
            foreach (XElement entry in root.Elements("Entry"))
            {
                string key = (string)entry.Attribute("Key");
                string typeName = (string)entry.Attribute("Type");
                if (typeName == null)
                {
                    this.values[key] = null;
                    continue;
                }

                Type type = Type.GetType(typeName, false);
                if (type == null)
                {
                    continue;
                }

                DataContractSerializer serializer = new DataContractSerializer(type);
                using (XmlReader reader = XmlReader.Create(new StringReader((string)entry.Element("Value"))))
                {
                    this.values[key] = serializer.ReadObject(reader);
                }
            }
        }
    }
}

namespace WindowsPhone
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The stand-in's data folder: one root (environment variable WP_DATA_DIR, default
    /// &lt;temp&gt;/WindowsPhoneData, read once per process) for the settings file and the app's
    /// isolated store. As on the phone, the local folder (Windows.Storage) and the isolated store
    /// (IsolatedStorageFile) are one directory: .NET keeps isolated storage under XDG_DATA_HOME on
    /// Linux, so that is pointed at the configured folder as the stand-in loads and at the root
    /// when it is read, and the local folder is the store's directory.
    /// </summary>
    public static class DataFolder
    {
        private static readonly object Gate = new object();

        private static string root;

        private static string localFolder;

        /// <summary>
        /// Points .NET's isolated storage at the configured folder as the stand-in loads, before the
        /// app's first storage call (the phone's host part, so CA2255 does not apply).
        /// </summary>
#pragma warning disable CA2255
        [ModuleInitializer]
        internal static void SetStoreFolder()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Configured());
        }
#pragma warning restore CA2255

        public static string Root
        {
            get
            {
                lock (Gate)
                {
                    if (root == null)
                    {
                        root = Configured();
                        Directory.CreateDirectory(root);
                        Environment.SetEnvironmentVariable("XDG_DATA_HOME", root);
                    }

                    return root;
                }
            }
        }

        /// <summary>Gets the app's isolated store directory (the local folder).</summary>
        public static string LocalFolder
        {
            get
            {
                string dataRoot = Root;
                lock (Gate)
                {
                    if (localFolder == null)
                    {
                        using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                        {
                            PropertyInfo rootDirectory = typeof(IsolatedStorageFile).GetProperty("RootDirectory", BindingFlags.Instance | BindingFlags.NonPublic);
                            string storePath = rootDirectory != null ? rootDirectory.GetValue(store, null) as string : null;
                            localFolder = storePath ?? Path.Combine(dataRoot, "Local");
                        }

                        Directory.CreateDirectory(localFolder);
                    }

                    return localFolder;
                }
            }
        }

        private static string Configured()
        {
            string configured = Environment.GetEnvironmentVariable("WP_DATA_DIR");
            return Path.GetFullPath(string.IsNullOrEmpty(configured) ? Path.Combine(Path.GetTempPath(), "WindowsPhoneData") : configured);
        }
    }
}
