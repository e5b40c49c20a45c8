/*
 * Reports the running machine's byte order from BitConverter.IsLittleEndian.
 */
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class EndianType : IEndian
    {
        public Endian GetNativeEndian()
        {
            if (!BitConverter.IsLittleEndian)
                return Endian.Big;

            return Endian.Little;
        }
    }
}
