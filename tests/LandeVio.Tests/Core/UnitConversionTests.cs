using LandeVio.Core.Helpers;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class UnitConversionTests
    {
        [Fact]
        public void TemplateUnitsInchesMillimetresAndPixelsAgree()
        {
            // 25400 template units are one inch, 96 pixels, 25.4 mm.
            Assert.Equal(96.0, UoMHelper.UomToDip(25400.0), 9);
            Assert.Equal(1.0, UoMHelper.UoMToInch(25400.0), 9);
            Assert.Equal(25.4, UoMHelper.UoMToMM(25400.0), 9);
            Assert.Equal(25400.0, UoMHelper.InchToUoM(1.0), 9);
            Assert.Equal(25400.0, UoMHelper.MmToUom(25.4), 9);
            Assert.Equal(25.4, UoMHelper.DipToMm(96.0), 9);
            Assert.Equal(2.54, 96.0.DipToCm(), 9);
            Assert.Equal(96.0, 2.54.CmToDip(), 9);
            Assert.Equal(0.5, UoMHelper.DipToInch(48.0), 9);
            Assert.Equal(48.0, 0.5.InchToDip(), 9);
            Assert.Equal(16.0, UoMHelper.PtToDip(12.0), 9);
        }
    }
}
