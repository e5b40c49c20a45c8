/*
 * Derives identifiers: a Guid from the MD5 hash of the given values' concatenated text, or a long
 * built by shifting 32-bit parts and OR-ing them together.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class IdGenerator : IIdGenerator
    {
        public Guid Generate(params object[] values)
        {
            if (values != null)
            {
                using (var md5 = MD5.Create())
                {
                    string[] stringValues = values.Select(GetStringValue).ToArray();
                    var stringValue = string.Join(string.Empty, stringValues);

                    return new Guid(md5.ComputeHash(Encoding.Default.GetBytes(stringValue)));
                }
            }
            // A null argument array gives Guid.Empty, while a null element inside the array
            // contributes the text "NULL".
            return Guid.Empty;
        }

        public long GenerateLongId(uint firstId, uint secondId)
        {
            // The first id fills the high 32 bits and the second the low 32: (1, 2) gives
            // 4294967298.
            return (((long)firstId) << 32) | secondId;
        }

        public long GenerateLongId(uint firstId, uint secondId, uint thirdId, long fourthId)
        {
            return (((long)firstId) << 48) | (((long)secondId) << 16) | thirdId | (fourthId << 32);
        }

        private string GetStringValue(object value)
        {
            if (value == null)
            {
                return "NULL";
            }
            if (value is DateTime)
            {
                // The "u" pattern does not depend on the current culture, so equal dates produce
                // the same text and the same Guid.
                return ((DateTime)value).ToString("u");
            }
            return value.ToString();
        }
    }
}
