using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.IO;
using CrystalReportsTool.Classes;
using CrystalReportsTool.Properties;

namespace CrystalReportsTool.Controls
{
    /// <summary>
    /// A <see cref="TreeView"/> control which show a tree view from crytal report project folder.
    /// </summary>
    public class CrystalTreeView :TreeView
    {
        #region Fields (4) 

        /// <summary>
        /// Hold <see cref="ImageList"/>
        /// </summary>
        private ImageList _imageList = new ImageList();
        /// <summary>
        /// Index zero  to store folder image
        /// </summary>
        private int folderImageIndex = 0;
        /// <summary>
        /// Index hold crystal report image
        /// </summary>
        private int reportingImageIndex = 1;

        #endregion Fields 
        #region Properties (1) 

        /// <summary>
        /// Get the report's path for the selected treenode
        /// </summary>
        public string SelectedReportPath
        {
            get
            {
                if (SelectedNode == null)
                    return null;

                string path = SelectedNode.Tag as string;
                if (path == null)
                    return null;

                if (Path.GetExtension(path).ToLower() != ".rpt")
                    return null;

                return path;
            }
        }

        #endregion Properties 
        #region Constructors (1) 

        public CrystalTreeView()
        {
            InitializeComponent();

            //Initialize the imagelist and define the index for store
            //folder and crystal report image
            this.ImageList = _imageList;
            this.ImageList.Images.Add(Resources.folder);
            this.ImageList.Images.Add(Resources.reporting);


            #region Event Handlers

            this.BeforeExpand += new TreeViewCancelEventHandler(CrystalTreeView_BeforeExpand);
            this.AfterCollapse += new TreeViewEventHandler(CrystalTreeView_AfterCollapse);

            #endregion
        }

        #endregion Constructors 

            #region Methods (11) 


            #region Public Methods (1) 

            /// <summary>
            /// Get the treenodes for crystal reports
            /// </summary>
            public void Load()
            {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    this.Nodes.Clear();

                    string folderPath = SDKTool.Classes.Settings.Instance.ReportsFolderPath;

                    if (string.IsNullOrEmpty(folderPath)
                        || !Directory.Exists(folderPath))
                        throw new CrystalReportsException("Impossible de trouver le répertoire contenant les rapports");

                    TreeNode root = new TreeNode();
                    root.Text = "Crystal Reports";
                    root.Tag = folderPath;
                    this.Nodes.Add(root);

                    CreateNodesFromItems(root.Nodes, Directory.GetDirectories(folderPath), true);
                    CreateNodesFromItems(root.Nodes, Directory.GetFiles(folderPath, "*.rpt"), false);

                    root.Expand();
                }
                catch (IOException ioEx)
                {
                    throw new CrystalReportsException(ioEx.Message, ioEx);
                }
                catch (UnauthorizedAccessException unEx)
                {
                    throw new CrystalReportsException(unEx.Message, unEx);
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }

            #endregion Public Methods 


            #region Private Methods (8) 

            /// <summary>
            /// Populates an array of treenodes from the item path
            /// </summary>
            private void CreateNodesFromItems(TreeNodeCollection nodes, string[] items, bool isFolder)
            {
                foreach (string item in items)
                {
                    TreeNode node = GetNodes(item, isFolder);
                    nodes.Add(node);
                }
            }

            /// <summary>
            /// Returns the node for the given item
            /// </summary>
            /// <param name="item">Is a file or folder</param>
            /// <param name="isFolder">Flag to state if the item passed is a folder</param>
            /// <returns></returns>
            private TreeNode GetNodes(string item, bool isFolder)
            {
                //Initializes a new TreeNode instance
                TreeNode node = new TreeNode();
                node.Text = isFolder ? Path.GetFileName(item) : Path.GetFileNameWithoutExtension(item);
                node.Tag = item;
                node.ImageIndex = isFolder ? folderImageIndex : reportingImageIndex;
                node.SelectedImageIndex = isFolder ? folderImageIndex : reportingImageIndex;

                //Checks if the item is valid folder to populate that child
                if (isFolder)
                {
                    foreach (string dir in Directory.GetDirectories(item))
                    {
                        TreeNode child = new TreeNode();
                        child.Text = Path.GetFileName(dir);
                        child.Tag = dir;
                        child.ImageIndex = folderImageIndex;
                        child.SelectedImageIndex = folderImageIndex;
                        node.Nodes.Add(child);
                    }

                    foreach (string file in Directory.GetFiles(item, "*.rpt"))
                    {
                        TreeNode child = new TreeNode();
                        child.Text = Path.GetFileNameWithoutExtension(file);
                        child.Tag = file;
                        child.ImageIndex = reportingImageIndex;
                        child.SelectedImageIndex = reportingImageIndex;
                        node.Nodes.Add(child);
                    }
                }

                return node;
            }

            #endregion Private Methods 


            #region Events Handlers (2) 

            /// <summary>
            /// Manages the BeforeExpand events
            /// </summary>
            void CrystalTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
            {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    e.Node.Nodes.Clear();

                    string dir = e.Node.Tag as string;
                    if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                    {
                        MessageBox.Show("Impossible de trouver le répertoire contenant les rapports");
                        return;
                    }

                    this.CreateNodesFromItems(e.Node.Nodes, Directory.GetDirectories(dir), true);
                    this.CreateNodesFromItems(e.Node.Nodes, Directory.GetFiles(dir, "*.rpt"), false);
                }
                catch (UnauthorizedAccessException unEx)
                {
                    MessageBox.Show(unEx.Message);
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }

            /// <summary>
            /// Manages the AfterCollapse events
            /// </summary>
            void CrystalTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
            {
                //Removes the child nodes
                e.Node.Nodes.Clear();
                e.Node.Nodes.Add(".");
            }

            #endregion 

            #endregion Methods 

        #region Components (1) 

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.ItemHeight = 20;
            this.LineColor = System.Drawing.Color.Black;
            this.Dock = DockStyle.Fill;
            this.ResumeLayout();
        }

        #endregion

        #endregion Components 
    }
}
