/*
 * Opens the topology run window and the refinement window one after the other, each on a newly
 * set-up session. For each window it presses Help, checks that a help viewer opened and no message
 * box appeared, and checks that both windows' static IsNull flags read true after closing.
 */
using System.Linq;
using System.Windows.Forms;
using TorsaNor.Tools;
using TorsaNor.Uti;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The topology run and the model-stage refinement open on a prepared session, show their
    /// Help, and close again.
    /// </summary>
    public class RunTOpFeaRefineTests
    {
        [Fact]
        public void TopologyRunAndMeshRefinement_OpenShowHelpAndClose()
        {
            foreach (Form form in new Form[] { new RunTOpFrm(), new FeaRefineFrm() })
            {
                string name = form.GetType().Name;
                ToolSession.Prepare();
                bool open = false, helpShown = false;
                var boxes = ToolSession.OpenAndClose(form, () =>
                {
                    // IsNull is static per window type, so the name decides which flag is read.
                    open = name == "RunTOpFrm" ? !RunTOpFrm.IsNull : !FeaRefineFrm.IsNull;
                    ToolSession.ClickHelp(form);
                    Application.DoEvents();
                    helpShown = Application.OpenForms.OfType<DDlgViewFrm>().Any();
                });
                // Any box texts go into the failure message, joined with " | ".
                Assert.True(boxes.Count == 0, name + ": " + string.Join(" | ", boxes));
                Assert.True(open && helpShown, name);
                Assert.True(RunTOpFrm.IsNull && FeaRefineFrm.IsNull, name + " closed");
            }
        }
    }
}
