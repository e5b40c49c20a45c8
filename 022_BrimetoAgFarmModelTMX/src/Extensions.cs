/*
 * Extension helpers for the TMX code. They write XML into zip entries, either plain or
 * gzip-compressed and AES-encrypted through Helper.Encrypt. They also give small lookups over
 * lists of key-value pairs and lenient string conversions for manifest values. The XML writers
 * close the whole stream chain when the callback returns, so the entry is complete at that point.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Xml;


namespace Brimeto.Ag.FarmModel.TMX
{
    internal static class Extensions
    {
        /// <summary>
        /// The XML is compressed and then encrypted before it reaches the entry. The gzip trailer
        /// and the AES final block are written only when the chain is closed, which
        /// WriteXmlToStream does when it disposes the writer.
        /// </summary>
        public static void AddGzEncXmlEntry(this ZipArchive zipFile, string entryName, byte[] key, byte[] iv, Action<XmlWriter> writeContents)
        {
            System.IO.Stream entryStream = zipFile.CreateEntry(entryName).Open();
            var encryptedStream = Helper.Encrypt(entryStream, key, iv);
            WriteXmlToStream(encryptedStream, writeContents);
        }

        public static void AddXmlEntry(this ZipArchive zipFile, string entryName, Action<XmlWriter> writeContents)
        {
            System.IO.Stream entryStream = zipFile.CreateEntry(entryName).Open();
            WriteXmlToStream(entryStream, writeContents);
        }


        private static void WriteXmlToStream(System.IO.Stream stream, Action<XmlWriter> writeContents)
        {
            // CloseOutput makes disposing the writer close the given stream, and through each
            // wrapper the streams beneath it. UTF8Encoding(false) writes no byte-order mark.
            XmlWriterSettings settings = new XmlWriterSettings() { CloseOutput = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
                writeContents(writer);
        }


        /// <summary>
        /// Appends without checking for an existing key, so the collection can hold duplicates.
        /// </summary>
        public static void Add<TKey, TValue>(this ICollection<KeyValuePair<TKey, TValue>> collection, TKey key, TValue value)
        {
            collection.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// A linear search that returns the first pair whose key equals the argument. It calls
        /// Equals on each stored key, so stored keys must not be null.
        /// </summary>
        public static bool ContainsKey<TKey, TValue>(this ICollection<KeyValuePair<TKey, TValue>> collection, TKey key, out TValue value)
        {
            foreach (var keyvaluepair in collection)
                if (keyvaluepair.Key.Equals(key))
                {
                    value = keyvaluepair.Value;
                    return true;
                }

            value = default(TValue);
            return false;
        }

        public static Guid? ToGuid(this string value)
        {
            // Blank input yields default(Guid), not null. A non-blank string that is not a GUID
            // makes the constructor throw.
            return string.IsNullOrWhiteSpace(value) ? default(Guid) : new Guid(value);
        }

        public static double ToDouble(this string value)
        {
            // Blank input gives 0. double.Parse uses the current culture and throws on text that
            // is not a number.
            return string.IsNullOrWhiteSpace(value) ? 0 : double.Parse(value);
        }

        public static bool ToBool(this string value)
        {
            return string.IsNullOrWhiteSpace(value) ? false : bool.Parse(value);
        }

        public static DateTime ToDateTime(this string value)
        {
            var date = new DateTime();
            // Never throws: unparsable text gives default(DateTime). RoundtripKind keeps a
            // trailing Z or offset as the result's Kind.
            return (DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out date) ? date : default(DateTime));
        }

        /// <summary>
        /// Matches with obj.Equals and returns the stored instance when one matches, so callers
        /// should keep the returned reference. A null obj returns null and adds nothing.
        /// </summary>
        public static T GetOrAdd<T>(this ICollection<T> collection, T obj) where T : class
        {
            if (obj == null)
                return default(T);

            var item = collection.FirstOrDefault(obj.Equals);
            if (item != null) return item;
            
            collection.Add(obj);
            return obj;
        }

        internal static void AddRange<T>(this System.Collections.Generic.IList<T> list,
        System.Collections.Generic.IEnumerable<T> items)
        {
            if (list == null) throw new ArgumentNullException("list");
            if (items == null) throw new ArgumentNullException("items");
            // A List<T> takes its own bulk AddRange; any other IList gets the items one at a time.
            if (list is System.Collections.Generic.List<T>)
            {
                ((System.Collections.Generic.List<T>)list).AddRange(items);
            }
            else
            {
                foreach (var item in items)
                {
                    list.Add(item);
                }
            }
        }
    }
}
