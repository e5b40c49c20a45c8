using System;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.ObjectModel.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IdGenerator_GivesTheSameGuidForTheSameValuesInOrder()
        {
            var generator = new IdGenerator();

            Assert.Equal(generator.Generate("field", 7), generator.Generate("field", 7));
            Assert.NotEqual(generator.Generate("field", 7), generator.Generate(7, "field"));
            Assert.Equal(Guid.Empty, generator.Generate(null));
            Assert.Equal(0x0000000100000002L, generator.GenerateLongId(1, 2));
        }

        [Fact]
        public void BinaryConverter_WritesAndReadsInTheRequestedByteOrder()
        {
            var converter = new BinaryConverter();

            var big = converter.GetBytes(1, Endian.Big);
            var little = converter.GetBytes(1, Endian.Little);

            Assert.Equal(new byte[] { 0, 0, 0, 1 }, big);
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, little);
            Assert.Equal(1, converter.ReadInt(big, 0, Endian.Big));
            Assert.Equal(16777216, converter.ReadInt(big, 0, Endian.Little));
            Assert.Equal(-2.5, converter.ReadDouble(converter.GetBytes(-2.5, Endian.Big), 0, Endian.Big));
        }

        [Fact]
        public void BinaryConverter_PadsTextInFrontAndReadsItBack()
        {
            var converter = new BinaryConverter();

            var bytes = converter.GetBytes("AB", 4);

            Assert.Equal(new byte[] { 0, 0, 0x41, 0x42 }, bytes);
            Assert.Equal("AB", converter.ReadString(bytes, 0, 4));
            Assert.Equal("ABCD", converter.ReadString(converter.GetBytes("ABCDEF", 4), 0, 4));
        }
    }
}
