/*
 * Exercises the status checks of SDataSetEx. Each PreveriStatus method gives every row of its
 * table a Status and returns one status for the table. The tests build rows with the typed New/Add
 * row pairs, change single fields and run the check again, so each assertion reads what the latest
 * call left. Key generation, combo-list text and key lookup after a deletion are covered as well.
 */
using TorsaNor.Ds;
using Xunit;

namespace Ds.Tests
{
    public class DataSetTests
    {
        /// <summary>
        /// Builds and adds a material row so the next status check sees it. ElaMod and PoissR are
        /// set through the column-name indexer and MasDen through its property.
        /// </summary>
        private static SDataSet.MaterialsRow Mat(SDataSetEx ds, string key, float ela, float nu, float den)
        {
            var m = ds.Materials.NewMaterialsRow();
            m.IdKey = key;
            m["ElaMod"] = ela;
            m["PoissR"] = nu;
            m.MasDen = den;
            ds.Materials.AddMaterialsRow(m);
            return m;
        }

        [Fact]
        public void NewConfiguratorWithoutVolumeRegionNeedsEditing()
        {
            // A configurator row with no VReg is marked Edit, which DsDataStatusEditError counts
            // as needing the user's input. Setting VReg clears it to Ok.
            var ds = new SDataSetEx();
            var c = ds.Configs.NewConfigsRow();
            c.IdKey = ds.GetConfigsIdKey();
            ds.Configs.AddConfigsRow(c);

            Assert.Equal(SDataSetEx.StatusEdit, ds.PreveriStatusConfigs());
            Assert.True(Session.DsDataStatusEditError(c.Status));

            var v = ds.VRegions.NewVRegionsRow();
            v.IdKey = "VR1";
            v.Name = "Core";
            v.MFlags = 1;
            ds.VRegions.AddVRegionsRow(v);
            // VReg takes the text IdKeyIme gives for the region row, not the bare IdKey that the
            // TecCon test uses.
            c.VReg = ds.IdKeyIme(v);

            Assert.Equal(SDataSetEx.StatusOk, ds.PreveriStatusConfigs());
            Assert.False(Session.DsDataStatusEditError(c.Status));
        }

        [Fact]
        public void SkewedCoordinateSystemIsAWarning()
        {
            // A default row checks Ok. Setting E2x to 1 gives a warning, which is not an edit
            // error, and zeroing E3z as well gives an error.
            var ds = new SDataSetEx();
            var cs = ds.CSystems.NewCSystemsRow();
            cs.IdKey = "CS1";
            ds.CSystems.AddCSystemsRow(cs);
            Assert.Equal(SDataSetEx.StatusOk, ds.PreveriStatusCSystems());

            cs.E2x = 1f;
            Assert.Equal(SDataSetEx.StatusWarning, ds.PreveriStatusCSystems());
            // The row keeps the same status that the check returned for the table.
            Assert.Equal(SDataSetEx.StatusWarning, cs.Status);
            Assert.False(Session.DsDataStatusEditError(cs.Status));

            cs.E3z = 0f;
            Assert.Equal(SDataSetEx.StatusError, ds.PreveriStatusCSystems());
        }

        [Fact]
        public void WorstMaterialStatusIsTheErrorAndRepeatedKeysAreErrors()
        {
            // Row statuses come out as 0, 2, 1 and 4, and the table gets Error, the largest. Once
            // M4's PoissR is lowered to 0.3 the rows are 0, 2, 1, 0 and the table gets Warning,
            // even though M3 is still Edit.
            var ds = new SDataSetEx();
            var ok = Mat(ds, "M1", 210000f, 0.3f, 7.85e-9f);
            var warn = Mat(ds, "M2", 210000f, 0.3f, 0f);
            var edit = Mat(ds, "M3", 0f, 0.3f, 1f);
            var err = Mat(ds, "M4", 210000f, 0.5f, 1f);

            Assert.Equal(SDataSetEx.StatusError, ds.PreveriStatusMaterials());
            Assert.Equal(new[] { 0, 2, 1, 4 }, new[] { ok.Status, warn.Status, edit.Status, err.Status });
            // True here through M2, whose MasDen is 0, the same row that is only a warning.
            Assert.True(ds.AnyZeroDensityMaterial());

            err["PoissR"] = 0.3f;
            Assert.Equal(SDataSetEx.StatusWarning, ds.PreveriStatusMaterials());

            // Giving M2 the key M1 makes a duplicate, and the duplicate row becomes Error although
            // its values alone gave a warning.
            warn.IdKey = "M1";
            Assert.Equal(SDataSetEx.StatusError, ds.PreveriStatusMaterials());
            Assert.Equal(SDataSetEx.StatusError, warn.Status);
        }

        [Fact]
        public void SuppressedRowKeepsItsBitAndDoesNotCount()
        {
            // TecCon's VReg points at VR9, for which no region row exists. While the row is
            // suppressed, the Error bit is ORed onto Suppress but the table still returns Ok.
            // After Status is reset to 0 the error counts, and pointing at VR1 clears it.
            var ds = new SDataSetEx();
            var v = ds.VRegions.NewVRegionsRow();
            v.IdKey = "VR1";
            v.MFlags = 3;
            ds.VRegions.AddVRegionsRow(v);
            var t = ds.TecCon.NewTecConRow();
            t.IdKey = ds.GetTecConIdKey();
            t.VReg = "VR9";
            t.Status = SDataSetEx.StatusSuppress;
            ds.TecCon.AddTecConRow(t);

            Assert.Equal(SDataSetEx.StatusOk, ds.PreveriStatusTecCon());
            Assert.Equal(SDataSetEx.StatusSuppress | SDataSetEx.StatusError, t.Status);

            t.Status = 0;
            Assert.Equal(SDataSetEx.StatusError, ds.PreveriStatusTecCon());
            t.VReg = "VR1";
            Assert.Equal(SDataSetEx.StatusOk, ds.PreveriStatusTecCon());
        }

        [Fact]
        public void KeysAreFoundFromTheirComboText()
        {
            // A new key is one past the highest number in use, so CS1 and CS4 give CS5, not CS2.
            // An empty LCases table gives LC1.
            var ds = new SDataSetEx();
            foreach (string key in new[] { "CS1", "CS4" })
            {
                var r = ds.CSystems.NewCSystemsRow();
                r.IdKey = key;
                r.Name = "Axis " + key;
                ds.CSystems.AddCSystemsRow(r);
            }
            Assert.Equal("CS5", ds.GetCSystemsIdKey());
            Assert.Equal("LC1", ds.GetLCasesIdKey());

            // WCS comes first, then one "key (name)" item per row. IdKljuc turns an item back into
            // a key, and the WCS item matches no row.
            var list = ds.CSystemsComboList();
            Assert.Equal(new[] { "WCS", "CS1 (Axis CS1)", "CS4 (Axis CS4)" }, list.ToArray());
            Assert.Same(ds.CSystems[1], ds.CSystemsFindByIdKey(ds.IdKljuc(list[2])));
            Assert.Null(ds.CSystemsFindByIdKey(ds.IdKljuc("WCS")));

            // After AcceptChanges, Delete leaves the row in the table in the Deleted state. Lookup
            // no longer finds CS4, yet the next key is still CS5.
            ds.AcceptChanges();
            ds.CSystems[1].Delete();
            Assert.Null(ds.CSystemsFindByIdKey("CS4"));
            Assert.Equal("CS5", ds.GetCSystemsIdKey());
        }
    }
}
