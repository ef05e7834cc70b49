/*
 * Checks how Session stores DsMain and how it steps through states. DsShrani saves the data set
 * into the session folder and clears the pending-changes flag, Empty drops the data set, and Open
 * reloads it with column defaults filled in. DsZavrniSpremembe rolls back to the last save. The
 * state test lowers the state one step per Clear call, as each deletes its own group of files.
 */
using System.IO;
using TorsaNor.Ds;
using Xunit;

namespace Ds.Tests
{
    public class SessionTests
    {
        [Fact]
        public void DsMainIsSavedReloadedAndChangesRejected()
        {
            using (var tmp = new TmpDir())
            {
                Session.Open(tmp.Path);
                var ds = Session.DsMain;
                var cs = ds.CSystems.NewCSystemsRow();
                // The first key in an empty table is CS1.
                cs.IdKey = ds.GetCSystemsIdKey();
                cs.Ox = 1.5f;
                ds.CSystems.AddCSystemsRow(cs);
                ds.RunCmnRec.OpRecInterval = 7;
                Assert.True(Session.DsImaSpremembe());
                Session.DsShrani();
                Assert.False(Session.DsImaSpremembe());

                Session.Empty();
                Assert.Equal(0, Session.DsMain.CSystems.Count);
                Session.Open(tmp.Path);
                ds = Session.DsMain;
                var back = ds.CSystemsFindByIdKey("CS1");
                Assert.Equal(1.5f, back.Ox);
                // E3z, Type and FeaConnFading are never set here, so these values come from the
                // defaults the reload fills in.
                Assert.Equal(1f, back.E3z);
                Assert.Equal("General", back.Type);
                Assert.Equal(7, ds.RunCmnRec.OpRecInterval);
                Assert.Equal(0.5f, ds.RunCmnRec.FeaConnFading);

                back.Ox = 9f;
                // Adding a blank row also counts as a change. Rejecting removes it and restores Ox
                // on the same row object that back still refers to.
                ds.CSystems.AddCSystemsRow(ds.CSystems.NewCSystemsRow());
                Assert.True(Session.DsImaSpremembe());
                Session.DsZavrniSpremembe();
                Assert.False(Session.DsImaSpremembe());
                Assert.Equal(1, ds.CSystems.Count);
                Assert.Equal(1.5f, back.Ox);
                Session.Empty();
            }
        }

        [Fact]
        public void StateStepsFollowTheClearedFiles()
        {
            using (var tmp = new TmpDir())
            {
                Session.Open(tmp.Path);
                Assert.False(Session.IsStateModeledMin());
                Session.SetStateModeled();
                Assert.True(Session.IsStateModeledMin());
                Assert.False(Session.IsStatePreprocessedMin());

                // With State=Analyzed appended to the properties file and these four files
                // present, reopening reports Analyzed.
                File.AppendAllText(tmp.File(Session.PropertiesFileName), "State=Analyzed\n");
                foreach (string f in new[] { "mx.data", "mxm.mshell", "mxp.shell", "mxr.surface" }) File.WriteAllBytes(tmp.File(f), new byte[64]);
                Session.Open(tmp.Path);
                Assert.True(Session.IsStateAnalyzedMin());

                // ClearMxr deletes only the mxr files, so the state falls to Preprocessed and
                // mxp.shell stays.
                Session.ClearMxr();
                Assert.False(Session.IsStateAnalyzedMin());
                Assert.True(Session.IsStatePreprocessedMin());
                Assert.False(File.Exists(tmp.File("mxr.surface")));
                Assert.True(File.Exists(tmp.File("mxp.shell")));

                // ClearMxpqr deletes mxp.shell and drops the state to Modeled.
                Session.ClearMxpqr();
                Assert.False(Session.IsStatePreprocessedMin());
                Assert.True(Session.IsStateModeledMin());
                Assert.False(File.Exists(tmp.File("mxp.shell")));

                Session.ClearMxAll();
                Assert.False(Session.IsStateModeledMin());
                Assert.False(File.Exists(tmp.File("mx.data")));
                Assert.False(File.Exists(tmp.File("mxm.mshell")));

                // After ClearMxAll, reopening also reports the state as below Modeled.
                Session.Open(tmp.Path);
                Assert.False(Session.IsStateModeledMin());
                Session.Empty();
                // Empty leaves SessionDirectory as an empty string, not null.
                Assert.Equal(string.Empty, Session.SessionDirectory);
            }
        }
    }
}
