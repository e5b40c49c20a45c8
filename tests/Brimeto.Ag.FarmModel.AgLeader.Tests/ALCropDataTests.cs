/*
 * Checks GetCropData on four names: differing case still finds corn, "Rye Grass" finds the
 * ryegrass type, and an unknown name such as Kale gives ushort.MaxValue cast to the crop type.
 */
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader.Tests
{
    public class ALCropDataTests
    {
        [Theory]
        [InlineData("Rye (Annual)", AgLVProductCropType.VAL_CROP_TYPE_RYE_ANNUAL)]
        [InlineData("corn", AgLVProductCropType.VAL_CROP_TYPE_CORN)]
        [InlineData("Rye Grass", AgLVProductCropType.VAL_CROP_TYPE_RYEGRASS)]
        [InlineData("Kale", (AgLVProductCropType)ushort.MaxValue)]
        public void SeedCropIsFoundByNameThenKeywordThenSubKeyword(string name, AgLVProductCropType expected)
        {
            Assert.Equal(expected, ALCropData.GetCropData(name).Type);
        }
    }
}
