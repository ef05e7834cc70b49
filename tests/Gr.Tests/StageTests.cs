using System.IO;
using TorsaNor.Gr;
using Xunit;

namespace Gr.Tests
{
    // Each stage reads its files into the triangles it draws; what was read is seen through the
    // stage's counts, field range and the XOBJ file written from the shown stage.
    public class StageTests
    {
        readonly string dir = Files.NewDir();

        void LoadModel()
        {
            GEngine.Empty();
            Files.Metrics(dir, 1f, 0f, 0f, 0.5f);
            // node 3 is used by no triangle; face 2 is stripped, face 3 an interface face
            Files.Model(dir,
                new[] { new[] { 1, 0, 1, 2, 4 }, new[] { 1, 4, 1, 4, 5 }, new[] { 1, 1, 1, 2, 5 } },
                new[] { new[] { 1f, 0f, 0f }, new[] { 3f, 0f, 0f }, new[] { 9f, 9f, 9f }, new[] { 3f, 2f, 0f }, new[] { 1f, 2f, 0f } });
            GEngine.LoadMetrics(dir);
            GEngine.PartModLoad(dir);
        }

        [Fact]
        public void PartModel_CompactsUsedNodesAndKeepsModelUnits()
        {
            LoadModel();
            Assert.Equal(GEngine.DrawPartTypes.Model, GEngine.DrawPartType);
            Assert.Equal(3, GEngine.PartMod.NumTriangles);
            Assert.Equal(4, GEngine.PartMod.NumVertices);
            Assert.Equal(new[] { "v 1.000000E+00 0.000000E+00 0.000000E+00", "v 3.000000E+00 0.000000E+00 0.000000E+00",
                "v 3.000000E+00 2.000000E+00 0.000000E+00", "v 1.000000E+00 2.000000E+00 0.000000E+00" }, Files.SavedXobj(dir, "v "));
            Assert.Equal(new[] { "f 1 2 3 0", "f 1 3 4 5" }, Files.SavedXobj(dir, "f "));
        }

        [Fact]
        public void PartModel_MissingFileEmptiesTheStage()
        {
            LoadModel();
            File.Delete(Path.Combine(dir, "mx.nodes"));
            GEngine.PartModLoad(dir);
            Assert.True(GEngine.PartMod.IsEmpty());
            Assert.False(GEngine.SaveCurrentToXobj(Path.Combine(dir, "x.xobj")));
        }

        [Fact]
        public void Pick_NearestVertexOnTheRay_ReferenceNodeValidity()
        {
            LoadModel();
            // node 4 (3,2,0) is (1,1,0) normalised; the ray runs from the far to the near plane
            Assert.True(GEngine.TryGetClickedObject(new[] { 1.01, 1.0, -4.0 }, new[] { 1.01, 1.0, 4.0 }, 1f));
            Assert.Equal(2, GEngine.ClickedObjectIndex());
            Assert.Equal(4, GEngine.ClickedObjectId());
            float x, y, z;
            GEngine.GetClickedVtxWcsCoordinates(out x, out y, out z);
            Assert.Equal(new[] { 3f, 2f, 0f }, new[] { x, y, z });

            Assert.False(GEngine.PartMod.IsRNodeDataInvalid(2, 4));
            Assert.True(GEngine.PartMod.IsRNodeDataInvalid(2, 3));
            Assert.True(GEngine.PartMod.IsRNodeDataInvalid(4, 4));

            // outside the tolerance (0.03 / scale) nothing is picked
            Assert.False(GEngine.TryGetClickedObject(new[] { 1.1, 1.0, -4.0 }, new[] { 1.1, 1.0, 4.0 }, 1f));
            Assert.Equal(-1, GEngine.ClickedObjectIndex());
        }
    }
}
