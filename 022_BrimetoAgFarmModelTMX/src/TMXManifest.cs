/*
 * Opens a zip archive, reads its unencrypted manifest.xml for a uuid, an initialization vector and
 * a list of entry names, and decrypts archive entries into XML on request. The constructor does
 * all of this up front and loads the entry whose name starts with the uuid into Document.
 * GetSupplementEntries returns the other listed names, which OpenEntryXML can load by name. The
 * key and IV set in the constructor serve every decryption, and the archive stays open until
 * Dispose, so OpenEntryXML is only usable before disposal.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXManifest : IDisposable
    {
        #region Private Fields
        private ZipArchive _archive;
        private string _uuid;
        private byte[] _key;
        private byte[] _iv;
        /// <summary>
        /// Deferred LINQ query over the manifest document, re-run on each enumeration; names are
        /// lowercased so that they compare with the lowercased _uuid.
        /// </summary>
        private IEnumerable<string> _entries;
        #endregion

        #region Constructor
        public TMXManifest(string filename)
        {
            _archive = ZipFile.OpenRead(filename);

            //open the manifest.xml file
            XDocument doc = XDocument.Load(_archive.Entries.Single(o => o.FullName == "manifest.xml").Open());

            //get the uuid from the xml file
            _uuid = doc.Root.Element("uuid").Value.ToLowerInvariant();

            //get the key used for decryption
            _key = Helper.GetKey(Guid.Parse(_uuid));

            //get the initialization vector
            _iv = Helper.HexStringToBytes(doc.Descendants("iv").Single().Value);

            //retrieve the names of the entry files in the zip archive
            _entries = doc.Descendants("entry")
                .Select(o => o.Value.ToLowerInvariant());

            //open the uuid entry that contains the information for this file
            Document = OpenUuidEntry();
        }
        #endregion

        #region Public Methods
        public void Dispose()
        {
            if (_archive != null)
            {
                _archive.Dispose();
            }
        }
        #endregion

        #region Public Properties
        public XDocument Document { get; private set; }
        public IEnumerable<string> Entries { get { return _entries; } }
        #endregion

        #region Public Methods
        private bool IsUuidEntry(string entry)
        {
            // Both sides are lowercase at this point, so a prefix match succeeds whatever case the
            // manifest used.
            return entry.StartsWith(_uuid);
        }
        
        public IEnumerable<string> GetSupplementEntries()
        {
            return _entries.Where(o => !IsUuidEntry(o));
        }
        
        private XDocument OpenUuidEntry()
        {
            // Document ends up null when no listed entry starts with the uuid.
            string entry = _entries.FirstOrDefault(IsUuidEntry);
            if (entry == null) { return null; }

            return OpenEntryXML(entry);
        }

        public XDocument OpenEntryXML(string name)
        {            
            // Names compare case-insensitively; a name absent from the archive yields null rather
            // than an exception.
            var entry = _archive.Entries.FirstOrDefault(o => o.FullName.ToLowerInvariant() == name.ToLowerInvariant());
            if (entry == null) { return null; }

            using (var entryStream = entry.Open())
            {
                using (var decryptedStream = Helper.Decrypt(entryStream, _key, _iv))
                {
                    return XDocument.Load(decryptedStream);
                }
            }
        }
        #endregion
    }
}
