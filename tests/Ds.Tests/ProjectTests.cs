/*
 * Covers a project's session folders on disk. Project.New and PushModelToSession fill a first
 * session, CreateNewSessionClone moves to S002 with the model files and data set, reopening the
 * .ptpro finds that clone, and CleanSessions removes the earlier folder. Project and Session keep
 * static state, so each test empties both before it ends.
 */
using System;
using System.IO;
using TorsaNor.Ds;
using Xunit;

namespace Ds.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void ClonedSessionIsTheOneTheProjectReopens()
        {
            using (var tmp = new TmpDir())
            {
                Project.New(tmp.File("P1.ptpro"), "/models/part.inp");
                // Sixty-four zero bytes are enough for mx.data, since only its copy into the clone
                // is checked.
                File.WriteAllBytes(Path.Combine(Project.ModelDirectory, "mx.data"), new byte[64]);
                Project.SetStateModeled();
                Project.PushModelToSession(Session.SessionDirectory);
                Session.SetStateModeled();
                var cs = Session.DsMain.CSystems.NewCSystemsRow();
                cs.IdKey = "CS1";
                Session.DsMain.CSystems.AddCSystemsRow(cs);

                Project.CreateNewSessionClone();
                // The clone becomes the current session, S002, and carries mx.data with it.
                Assert.EndsWith("S002", Session.SessionDirectory);
                Assert.True(File.Exists(Path.Combine(Session.SessionDirectory, "mx.data")));

                // the version this program accepts; tests have no entry-assembly version
                string pro = File.ReadAllText(tmp.File("P1.ptpro")).Replace("Version=" + Environment.NewLine, "Version=6.3" + Environment.NewLine);
                File.WriteAllText(tmp.File("P1.ptpro"), pro);
                // Both are emptied so that Open has to read everything back from disk.
                Project.Empty();
                Session.Empty();
                Project.Open(tmp.File("P1.ptpro"));

                Assert.True(Project.IsStateNotEmpty());
                Assert.Equal("/models/part.inp", Project.SourceFileName());
                Assert.EndsWith("S002", Session.SessionDirectory);
                Assert.True(Session.IsStateModeledMin());
                // Finding CS1 shows that the reopened S002 holds the data set added before
                // cloning.
                Assert.NotNull(Session.DsMain.CSystemsFindByIdKey("CS1"));

                Project.CleanSessions();
                Assert.False(Directory.Exists(Path.Combine(Project.ProjectDirectory, "Sessions", "S001")));
                Project.Empty();
                Session.Empty();
            }
        }

        [Fact]
        public void ProjectOfAnotherVersionIsRefused()
        {
            using (var tmp = new TmpDir())
            {
                // A project file with another Version is refused. Assert.Throws needs the exact
                // type Exception, and Open must leave the project empty and create no Sessions
                // folder.
                File.WriteAllLines(tmp.File("Old.ptpro"), new[] { "Version=5.2", "State=Modeled", "Session=S001" });
                Assert.Throws<Exception>(() => Project.Open(tmp.File("Old.ptpro")));
                Assert.False(Project.IsStateNotEmpty());
                Assert.False(Directory.Exists(tmp.File("Sessions")));
            }
        }
    }
}
