/*
 * Base for the TMX readers that work from a manifest. The constructor opens the manifest once to
 * read the root's name value and uuid attribute, then calls the LoadInfo hook so subclasses can
 * read more. Each subclass implements Read, which reopens the manifest and adds objects to a
 * Summary. Create picks the subclass from a TMXFileType.
 */
using System.Collections.Generic;
using System.IO.Compression;
using Brimeto.Ag.FarmModel.Spatial;
using System.Security.Cryptography;

namespace Brimeto.Ag.FarmModel.TMX
{
    public abstract class TMXFile : IFile
    {
        #region Protected 

        /// <summary>
        /// One XML accessor, shared by every instance of every subclass.
        /// </summary>
        protected static IXMLWrapper _xml = new XMLWrapper();

        #region Properties 

        #endregion
        
        protected virtual void LoadInfo(TMXManifest manifest)
        {
        }

        /// <summary>
        /// Returns a new manifest on each call, and the caller disposes it; each use in this code
        /// does so with using.
        /// </summary>
        protected TMXManifest OpenManifest()
        {
            return new TMXManifest(this.FileName);
        }

        #endregion

        #region Constructors

        public TMXFile(string fileName)
        {
            this.FileName = fileName;
            this.Properties = new Dictionary<string, object>();
            using (var manifest = this.OpenManifest())
            {
                Name = _xml.GetValue(manifest.Document.Root, "name");
                UUID = _xml.GetAttribute(manifest.Document.Root, "uuid");

                // This is a virtual call from the constructor, so an override runs before the
                // derived constructor body.
                LoadInfo(manifest);
            }
        }

        #endregion

        /// <summary>
        /// Factory function to create the appropriate object with the assumption filename has been validated
        /// </summary>
        public static TMXFile Create(string filename, TMXFileType fileType)
        {
            // Any exception during construction, such as an unreadable manifest, gives null. A
            // file type with no case here also gives null, so callers must check for null.
            try
            {
                switch (fileType)
                {
                    case TMXFileType.FIELD: return new TMXFieldFile(filename);
                    case TMXFileType.IMPLEMENT: return new TMXImplementFile(filename);
                    case TMXFileType.MATERIAL: return new TMXMaterialFile(filename);
                    case TMXFileType.VEHICLE: return new TMXVehicleFile(filename);
                    case TMXFileType.TASK: return new TMXTaskFile(filename);
                }
            }
            catch { return null; }
            return null;
        }

        #region IFile impl
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public IDictionary<string, object> Properties { get; set; }
        #endregion

        #region ITMXFile impl
        public string FileName { get; private set; }
        public string UUID { get; private set; }
        #endregion

        #region IFile impl

        public abstract void Read(Summary summary);

        #endregion
    }
}
