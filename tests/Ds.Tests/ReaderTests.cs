/*
 * Reads the session's binary result files, written here with BinaryWriter as 4-byte little-endian
 * ints and floats: mx.data mesh figures, mxr.lcflags load-case flags, mxr.comval per-case values
 * and mxr.rnval reference-node values. Each test opens a session on a temp folder, writes the
 * files, then calls a load or update method that fills static values. Session.Empty resets those
 * values before the next test.
 */
using System.IO;
using TorsaNor.Ds;
using Xunit;

namespace Ds.Tests
{
    public class ReaderTests
    {
        /// <summary>
        /// Int arguments are written as ints and every other value is unboxed as float, so a double
        /// or long argument would throw InvalidCastException.
        /// </summary>
        private static void Write(string file, params object[] values)
        {
            using (var bw = new BinaryWriter(File.Create(file)))
                foreach (object v in values)
                {
                    if (v is int i) bw.Write(i);
                    else bw.Write((float)v);
                }
        }

        /// <summary>
        /// A session with two working load cases: 1 stress, 2 eigenfrequency.
        /// </summary>
        private static void OpenTwoCaseSession(string dir)
        {
            Session.Open(dir);
            var ds = Session.DsMain;
            // The two analysis cases get LC1 and LC2, and LC3 is added as suppressed, so
            // CreateWorkingLoadCases leaves two working cases.
            foreach (var type in new[] { SDataSetEx.AnalysisTypes.StaticLinear, SDataSetEx.AnalysisTypes.StaticEigenfreq })
            {
                var lc = ds.LCases.NewLCasesRow();
                lc.IdKey = ds.GetLCasesIdKey();
                lc.AnaType = type.ToString();
                ds.LCases.AddLCasesRow(lc);
            }
            var off = ds.LCases.NewLCasesRow();
            off.IdKey = ds.GetLCasesIdKey();
            off.Status = SDataSetEx.StatusSuppress;
            ds.LCases.AddLCasesRow(off);
            Session.CreateWorkingLoadCases();
        }

        [Fact]
        public void MeshFiguresComeFromMxData()
        {
            using (var tmp = new TmpDir())
            {
                // Counting from one, the third and fourth ints are read as NumNodes and
                // NumElemTTH10. The floats in places 11, 13 and 16 give MinEdgeLen, AveEdgeLen and
                // AveElemQua.
                Write(tmp.File("mx.data"), 0, 2, 120, 300, 0, 0, 300, 0, 0, 0, 0.5f, 3f, 1.25f, 0.1f, 1f, 0.7f);
                Session.Open(tmp.Path);
                Assert.Equal(120, Session.NumNodes);
                Assert.Equal(300, Session.NumElemTTH10);
                Assert.Equal(0.5f, Session.MinEdgeLen);
                Assert.Equal(1.25f, Session.Properties.AveEdgeLen);
                Assert.Equal(0.7f, Session.AveElemQua);
                Assert.False(Session.HaveOnlyLinTTH());

                Session.UpdateDsProperties();
                Assert.Equal(2, Session.DsMain.Materials.Count);
                Session.Empty();
                // Empty resets the mesh figures to zero.
                Assert.Equal(0, Session.NumNodes);
            }
        }

        [Fact]
        public void LoadCaseFlagsRoundTrip()
        {
            using (var tmp = new TmpDir())
            {
                // Cases 1 and 3 are active, and case 2 is active and paused. The asserts expect
                // two cases to run, case 1 to count as failed and case 2 not to.
                LoadCaseFlags.Initialize(3);
                LoadCaseFlags.MarkActive(1, true);
                LoadCaseFlags.MarkActive(2, true);
                LoadCaseFlags.MarkPaused(2, true);
                LoadCaseFlags.MarkActive(3, true);
                LoadCaseFlags.Write(tmp.Path);

                LoadCaseFlags.Initialize(3);
                LoadCaseFlags.Load(tmp.Path);
                Assert.Equal(2, LoadCaseFlags.NumberFeaToRun());
                Assert.True(LoadCaseFlags.AnyFailedFea());
                Assert.True(LoadCaseFlags.IsFeaFailed(1));
                Assert.False(LoadCaseFlags.IsFeaFailed(2));

                // Each case gets its own numbered file. Case 2's file holds two little-endian
                // ints, 2 and 5.
                byte[] one = File.ReadAllBytes(tmp.File("mxr.lcflags.0002"));
                Assert.Equal(new byte[] { 2, 0, 0, 0, 5, 0, 0, 0 }, one);
            }
        }

        [Fact]
        public void FeaResultsOfSolvedCasesBecomeTheSessionResults()
        {
            using (var tmp = new TmpDir())
            {
                OpenTwoCaseSession(tmp.Path);
                Assert.Equal(2, Session.DsLCasesCount());
                Assert.Equal(2, Session.DsLCases.LCasesAct.Count);
                // flags: both solved (bit 1) and active (bit 0); importance factors 0.25, 0.75
                Write(tmp.File("mxr.lcflags"), 2, 3, 3, 0.25f, 0.75f);
                // The two files use the same layout. The slot holding strain energy 5 in the
                // stress case holds 12.5 in the eigenfrequency case, where it is read as the
                // lowest eigenfrequency, while SEner(2) stays 0. VolumePartCurrent is 44, the
                // value in case 2's file, where case 1 has 45.
                Write(tmp.File("mxr.comval.0001"), 0, 0, 0, 0f, 10f, 80f, 45f, 5f, 200f, 0.02f, 1f, 2f, 3f);
                Write(tmp.File("mxr.comval.0002"), 0, 0, 0, 0f, 10f, 80f, 44f, 12.5f);

                Session.UpdateFeaLCaseData();

                Assert.Equal(80f, Session.CurrentMassTotal);
                Assert.Equal(44f, Session.VolumePartCurrent);
                Assert.Equal(200f, Session.CurrentMaxRBStress);
                Assert.Equal(0.02f, Session.CurrentMaxUppDisp);
                Assert.Equal(5f, Session.CurrentMaxSEner);
                Assert.Equal(12.5f, Session.CurrentMinLowEigFrq);
                // The importance factor of the second working case comes from the last float of
                // mxr.lcflags.
                Assert.Equal(0.75f, Session.DsLCases.LCasesAct[1].ImpFac);
                Assert.Equal(0f, MxrComval.SEner(2));
                Session.Empty();
            }
        }

        [Fact]
        public void ReferenceNodeValuesOfSolvedStressCases()
        {
            using (var tmp = new TmpDir())
            {
                OpenTwoCaseSession(tmp.Path);
                // The flags are sized for the two working cases before Load reads them.
                LoadCaseFlags.Initialize(2);
                Write(tmp.File("mxr.lcflags"), 2, 3, 3, 1f, 1f);
                LoadCaseFlags.Load(tmp.Path);
                // Layout: a node count of 2, then for each node an int id and five floats. Only
                // case 1 gets a file.
                Write(tmp.File("mxr.rnval.0001"), 2,
                    11, 0.1f, -0.2f, 0.3f, 0.4f, 150f,
                    12, -0.5f, 0.6f, -0.7f, 0.9f, 90f);

                MxrRnval.Load(tmp.Path, Session.DsLCases);

                // Case 1 maps to data block 0. Case 2, the eigenfrequency case with no rnval file,
                // maps to -1.
                Assert.Equal(0, MxrRnval.GetLcDataIndex(1));
                Assert.Equal(-1, MxrRnval.GetLcDataIndex(2));
                Assert.Equal(12, MxrRnval.GetNodeId(0, 1));
                // Component 3 of node 12 is its third float, -0.7, while component 0 is its
                // fourth, 0.9.
                Assert.Equal(-0.7f, MxrRnval.GetComponent(0, 1, 3));
                Assert.Equal(0.9f, MxrRnval.GetComponent(0, 1, 0));
                // Node 11's component 2 is -0.2, and ReferenceNodeValue comes out as 0.2. An
                // unknown node, 99, gives 0.
                MxrRnval.ComputeValue(11, 2, 0);
                Assert.Equal(0.2f, MxrRnval.ReferenceNodeValue);
                MxrRnval.ComputeValue(99, 4, 0);
                Assert.Equal(0f, MxrRnval.ReferenceNodeValue);
                Session.Empty();
            }
        }
    }
}
