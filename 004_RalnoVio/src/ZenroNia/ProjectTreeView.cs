using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorsaNor.Ds;

namespace RalnoVio.ZenroNia
{
    /// <summary>
    /// Project panel tree: the open project as the root and its sessions (Sessions\S###) below it,
    /// the open session in bold.
    /// </summary>
    public class ProjectTreeView : TreeView
    {
        private TreeNode nodeProject;
        private TreeNode nodeSession;

        public ProjectTreeView()
        {
            this.HideSelection = false;
        }

        /// <summary>
        /// Rebuilds the tree from the open project; with no project the tree is empty.
        /// </summary>
        public void UpdateProject()
        {
            this.BeginUpdate();
            this.Nodes.Clear();
            nodeProject = null;
            nodeSession = null;
            if (Project.IsStateNotEmpty())
            {
                nodeProject = this.Nodes.Add(Project.ProjectName);
                string sessions = Session.SessionDirectory == string.Empty ? string.Empty : Path.GetDirectoryName(Session.SessionDirectory);
                if (sessions != string.Empty && Directory.Exists(sessions))
                {
                    foreach (string dir in Directory.GetDirectories(sessions, "S*"))
                    {
                        TreeNode node = nodeProject.Nodes.Add(Path.GetFileName(dir));
                        if (dir == Session.SessionDirectory)
                        {
                            node.NodeFont = new Font(this.Font, FontStyle.Bold);
                            nodeSession = node;
                        }
                    }
                }
                nodeProject.Expand();
            }
            this.EndUpdate();
        }

        public void SelectProject()
        {
            this.SelectedNode = nodeProject;
        }

        public void SelectSession()
        {
            this.SelectedNode = nodeSession ?? nodeProject;
        }
    }
}
