using TorsaNor.Gr;
using Xunit;

namespace Gr.Tests
{
    public class ETFaceTests
    {
        // The low byte comes from the shell file (1 interface, 2 first of an interface pair,
        // 4 stripped, 16 cut); PartModel's feature bits sit above it (256 support, 512 load,
        // 1024 in volume region, 2048 patch) and masking with 0xFF clears only them.
        [Fact]
        public void FileFlagsAndFeatureBits_AreSeparate()
        {
            var f = new ETFace(0, 1 | 2 | 16, 0, 1, 2);
            Assert.True(f.IsInterface() && f.IsFirstInterface() && f.IsCut());
            Assert.False(f.IsStripped() || f.IsRegion() || f.IsBCSupp());

            f.flags |= 256 | 1024 | 2048;
            Assert.True(f.IsBCSupp() && f.IsRegion() && f.IsRegionSkip());
            Assert.False(f.IsBCLoad());

            f.flags &= 0xFF;
            Assert.False(f.IsBCSupp() || f.IsRegion() || f.IsRegionSkip());
            Assert.True(f.IsInterface() && f.IsCut());

            Assert.True(new ETFace(0, 4 | 512, 0, 1, 2).IsStripped());
            Assert.True(new ETFace(0, 4 | 512, 0, 1, 2).IsBCLoad());
        }
    }
}
