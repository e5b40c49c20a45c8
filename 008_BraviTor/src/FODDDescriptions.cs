/*
 * Acts as the COM entry point that lists the drivers in this assembly and creates them on demand.
 * The constructor scans the executing assembly for types carrying FODMDescriptionAttribute and
 * wraps each one in a FODDDescription. Find resolves a string key or an integer index into that
 * list. InstantiateFODD and InstantiatePublisher create a fresh instance of the match only when
 * its flag for the requested interface is set. Register and Unregister run during COM registration
 * and keep a machine-wide registry key pointing at this class's ProgID.
 */
namespace BraviTor
{
    using Microsoft.Win32;
    using MapShots.COM.FODM;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ProgId("BraviTor.Descriptions")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("2CF99154-2D01-4BC6-BD9F-2C143FA7E776")]
    public class FODDDescriptions : IfoFODDDescriptions2
    {
        private List<FODDDescription> m_DescriptionList;

        public FODDDescriptions()
        {
            m_DescriptionList = new List<FODDDescription>();

            // Inherited attributes are ignored, so only types carrying the attribute directly are
            // listed; the list keeps GetTypes order, and that order is what integer keys index.
            var types = Assembly.GetExecutingAssembly().GetTypes();

            foreach (var type in types)
            {
                var attr = type.GetCustomAttribute<FODMDescriptionAttribute>(false);
                if (attr != null)
                    m_DescriptionList.Add(new FODDDescription(type, attr));
            }
        }

        /// <summary>
        /// CreateSubKey reuses the key if it already exists; the type argument is not used.
        /// </summary>
        [ComRegisterFunction]
        private static void Register(Type type)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\FODM\Drivers\BraviTor");
            key.SetValue("ProgID", Helper.GetProgID(typeof(FODDDescriptions)));
        }

        /// <summary>
        /// DeleteSubKey throws when the key is absent.
        /// </summary>
        [ComUnregisterFunction]
        private static void Unregister(Type type)
        {
            Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\FODM\Drivers\BraviTor");
        }

        /// <summary>
        /// A string matches the first description with that Key, and an int is a zero-based
        /// position that throws outside the list; with two entries, 1 returns the second and 2
        /// throws. Any other key type, and null, gives null.
        /// </summary>
        private FODDDescription Find(object vKey)
        {
            if (vKey is string)
                return m_DescriptionList.Find((FODDDescription desc) => desc.Key == (string)vKey);
            else if (vKey is int)
                return m_DescriptionList[(int)vKey];
            return null;
        }

        public bool About()
        {
            return false;
        }

        public bool CanAbout
        {
            get { return false; }
        }

        public bool CanConfigure
        {
            get { return false; }
        }

        public bool Configure(string sKey)
        {
            return false;
        }

        public int Count
        {
            get { return m_DescriptionList.Count; }
        }

        public string Description
        {
            get { return "IXRAREX Large Square Baler"; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_DescriptionList.GetEnumerator();
        }

        public bool Initialize()
        {
            return true;
        }

        public IfoFODD InstantiateFODD(object vKey)
        {
            var desc = Find(vKey);
            // A key naming a type that only publishes returns null rather than throwing.
            if (desc == null || !(bool)desc.IsFODD)
                return null;

            // Each call creates a new instance through the type's parameterless constructor.
            var reader = Activator.CreateInstance(desc.Type);
            return (IfoFODD)reader;
        }

        public IfoPublisher InstantiatePublisher(object vKey)
        {
            var desc = Find(vKey);
            if (desc == null || !(bool)desc.IsPublisher)
                return null;

            return (IfoPublisher)Activator.CreateInstance(desc.Type);
        }

        public object IsInitialized
        {
            get { return true; }
        }

        public string Language { get; set; }

        public string Name
        {
            get { return "IXRAREX Large Square Baler (Northfield Agro)"; }
        }

        public string ProgID
        {
            get { return Helper.GetProgID(this.GetType()); }
        }

        public string Version
        {
            get { return Helper.GetCurrentVersion(); }
        }

        /// <summary>
        /// Both indexers go through Find, so the older and newer interface views see the same
        /// entries.
        /// </summary>
        IfoFODDDescription IfoFODDDescriptions.this[object vKey]
        {
            get { return Find(vKey); }
        }

        public IfoFODDDescription2 this[object vKey]
        {
            get { return Find(vKey); }
        }
    }
}
