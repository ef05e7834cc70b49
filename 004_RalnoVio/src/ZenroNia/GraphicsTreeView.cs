using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVio.ZenroNia
{
    /// <summary>
    /// Graphics panel tree: the part types the drawing can show. Choosing one raises RequestAction
    /// with its SelectPart request; a part that has no data yet is greyed.
    /// </summary>
    public class GraphicsTreeView : TreeView
    {
        public event EventHandler<UEventArgs> RequestAction;

        private readonly TreeNode nodeMod = new TreeNode("Model");
        private readonly TreeNode nodeCfg = new TreeNode("Configuration");
        private readonly TreeNode nodeAna = new TreeNode("Analysis");
        private readonly TreeNode nodeOpt = new TreeNode("Optimization");
        private readonly TreeNode nodeExp = new TreeNode("Export");
        private bool showingSelected;

        public GraphicsTreeView()
        {
            this.HideSelection = false;
            this.Nodes.AddRange(new TreeNode[] { nodeMod, nodeCfg, nodeAna, nodeOpt, nodeExp });
            ResetParts();
        }

        /// <summary>
        /// Greys every part and clears the selection, as for a closed project.
        /// </summary>
        public void ResetParts()
        {
            foreach (TreeNode node in this.Nodes)
                node.ForeColor = SystemColors.GrayText;
            this.SelectedNode = null;
        }

        public void UpdatePartMod()
        {
            nodeMod.ForeColor = SystemColors.WindowText;
        }

        public void SelectPartMod()
        {
            ShowSelected(nodeMod);
        }

        public void UpdatePartCfg()
        {
            nodeCfg.ForeColor = SystemColors.WindowText;
        }

        public void SelectPartCfg()
        {
            ShowSelected(nodeCfg);
        }

        public void UpdatePartAna()
        {
            nodeAna.ForeColor = SystemColors.WindowText;
        }

        public void SelectPartAna()
        {
            ShowSelected(nodeAna);
        }

        public void UpdatePartOpt()
        {
            nodeOpt.ForeColor = SystemColors.WindowText;
        }

        public void SelectPartOpt()
        {
            ShowSelected(nodeOpt);
        }

        public void UpdatePartExp()
        {
            nodeExp.ForeColor = SystemColors.WindowText;
        }

        public void SelectPartExp()
        {
            ShowSelected(nodeExp);
        }

        /// <summary>
        /// The host calls the Select members after it has loaded and drawn the part itself, so the
        /// node is only shown as selected and no request is raised again.
        /// </summary>
        private void ShowSelected(TreeNode node)
        {
            showingSelected = true;
            this.SelectedNode = node;
            showingSelected = false;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Node == null || showingSelected) return;
            UEventArgs.RequestTypes rt = e.Node == nodeMod ? UEventArgs.RequestTypes.SelectPartMod :
                                         e.Node == nodeCfg ? UEventArgs.RequestTypes.SelectPartCfg :
                                         e.Node == nodeAna ? UEventArgs.RequestTypes.SelectPartAna :
                                         e.Node == nodeOpt ? UEventArgs.RequestTypes.SelectPartOpt :
                                                             UEventArgs.RequestTypes.SelectPartExp;
            RequestAction?.Invoke(this, new UEventArgs(rt));
        }
    }
}
