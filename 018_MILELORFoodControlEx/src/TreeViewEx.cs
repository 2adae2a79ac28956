/*
 * A TreeView that builds a category tree from a DataTable or a list, labelling each node with a
 * code and name and keeping the code in the node's Tag. newRoot must run first, since every fill
 * method writes to the shared _root node. Each fill detaches the root, clears the control, adds
 * one node per accepted row and, when shown, re-attaches the root expanded one level. The
 * overloads differ in how they choose a parent: none (flat list), code length in row order through
 * NodeContent links, code length plus a grouping column through ComparaNodeLen, or an explicit
 * parent-code column searched recursively. ChangToSimpleModel can afterwards lift the root's
 * children to the top level.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Data;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.ControlEx
{
    public class TreeViewEx : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Links one placed row to its tree node and to the NodeContent of its parent, so
        /// SetNodeMultiLevel can climb back up levels by following ParentNC; ColumNo holds the
        /// row's code, whose length decides the level.
        /// </summary>
        public class NodeContent
        {
            public TreeNode CurNode;
            public NodeContent ParentNC;

            public string ColumNo = string.Empty;
            public string ColumName = string.Empty;
        } 

        /// <summary>
        /// Shared root node created by newRoot; every fill method writes its Text and clears its
        /// children, so newRoot has to be called before any fill.
        /// </summary>
        private TreeNode _root;        
        /// <summary>
        /// Table from the last fill; the parent-column SetNodeMultiLevel reads its rows together
        /// with _columNo, _columName and _ColumParent.
        /// </summary>
        private DataTable _dt;
        public TreeNode Root
        {
            get
            {
                return this._root;
            }
            set
            {
                this._root = value;
            }
        }
        /// <summary>
        /// Read only by the two flat fills: when false their nodes go straight into the control and
        /// the root is left out.
        /// </summary>
        private bool _showRoot = true;
        public bool ShowRoot
        {
            get
            {
                return _showRoot;
            }
            set
            {
                _showRoot = value;
            }
        }

        /// <summary>
        /// When false, ChangToSimpleModel blanks the Tag of each node it lifts to the top level.
        /// </summary>
        public bool SimpleRootNodeTagVaild = false;

        /// <summary>
        /// Controls the label built by NewTreeNode: true gives "[code]name", false gives just the
        /// name.
        /// </summary>
        private bool _DispalyNo = true;
        public bool DispalyNo
        {
            get
            {
                return _DispalyNo ;
            }
            set
            {
                _DispalyNo=value;
            }
        }


        private string _columNo=string.Empty;
        private string _columName=string.Empty;
        private string _ColumParent = string.Empty;

        private ImageList _imglist = new ImageList();

        /// <summary>
        /// Image indexes follow the order of adding: 0 for the root, 1 for ordinary nodes, 2 for a
        /// selected node, matching the ImageIndex values set in the fill methods.
        /// </summary>
        public TreeViewEx()
            : base()
        {
            _imglist.Images.Add(MILELOR.Food.ControlEx.Properties.Resources.control_tree_root);
            _imglist.Images.Add(MILELOR.Food.ControlEx.Properties.Resources.control_tree_node);
            _imglist.Images.Add(MILELOR.Food.ControlEx.Properties.Resources.control_tree_select);
            this.ImageList = _imglist;

        }

        /// <summary>
        /// Creates the root only once; its empty Tag is what makes ComparaNodeLen stop climbing
        /// when it reaches the root.
        /// </summary>
        public void newRoot()
        {
            if (_root == null)
            {
                _root = new TreeNode("品项分类");
                _root.Tag = "";
                _root.ImageIndex = 0;
                _root.SelectedImageIndex = 0;
                this.Nodes.Add(_root);    
            }

        }

        /// <summary>
        /// 初始化分类动态树
        /// </summary>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName)
        {        
 
            if (_root!=null)
            this.Nodes.Remove(_root);
            // The control is left empty if dt is null or has no rows, because the root is re-added
            // only after at least one row was placed.
            this.Nodes.Clear();
           
            _dt = dt  ; 
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();

            if (_dt == null) return;
            if (_dt.Rows.Count > 0)
            {                                                   
               string no,name;
               // Every row becomes one flat node in table order, with code and name trimmed.
               foreach (DataRow dr in _dt.Rows)
               {   
                   
                    no = dr[_columNo].ToString().Trim(); 
                    name = dr[_columName].ToString().Trim(); 

                    TreeNode node = NewTreeNode(no, name);
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 2;
                    if (_showRoot) _root.Nodes.Add(node); else this.Nodes.Add(node);
               }
               

                // With the root shown, collapsing everything and then expanding the root displays
                // exactly the first level.
                if (_showRoot)
                {
                    this.Nodes.Add(_root);
                    this.CollapseAll();
                    _root.Expand();
                }
                else {
                    this.ExpandAll();
                }
               this.EndUpdate();
               
            }
        }


        /// <summary>
        /// Flat fill from a list of model objects; for the two BasiDept query models each item is
        /// read as a bi_branchParam, and the branch column names are stored in _columNo and
        /// _columName.
        /// </summary>
        public void TreeNodeFill<T>(List<T> objData, pubQueryModel queryModel, string rootName)
        {

            if (_root != null)
                this.Nodes.Remove(_root);
            this.Nodes.Clear();
           

            _root.Text = rootName;
            _root.Nodes.Clear();

            if (objData == null) return;

            if (objData.Count > 0)
            {
                string code  =string.Empty;
                string name = string.Empty;
                for (int i = 0; i < objData.Count; i++)
                {
                    switch (queryModel)
                    {
                        case pubQueryModel.BasiDept:
                        case pubQueryModel.BasiDeptUnitModel:
                            bi_branchParam pm = objData[i] as bi_branchParam;
                            name = pm.branch_name.ToString().Trim();
                            code = pm.branch_no.ToString().Trim();
                            _columNo = "branch_no";
                            _columName="branch_name";
                            break;
                    }
                       
                    

                    TreeNode node = NewTreeNode(code, name);
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 2;
                    if (_showRoot) _root.Nodes.Add(node); else this.Nodes.Add(node);
                }


                if (_showRoot)
                {
                    this.Nodes.Add(_root);
                    this.CollapseAll();
                    _root.Expand();
                }
                else
                {
                    this.ExpandAll();
                }
                this.EndUpdate();

            }
        }


        /// <summary>
        /// 初始化分类动态树
        /// </summary>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName, int ClsLen)
        {
            this.Nodes.Remove(_root);
            this.Nodes.Clear();
            
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();

            // PreNC starts as a sentinel holding the root with an empty code, so the first
            // accepted row with a non-empty code, being longer, becomes a child of the root.
            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;

            if (_dt.Rows.Count > 0)
            {
                string no, name;
                foreach (DataRow dr in _dt.Rows)
                {
                    no = dr[_columNo].ToString().Trim();
                    name = dr[_columName].ToString().Trim();

                    NodeContent CurNC = new NodeContent();
                    CurNC.ColumNo = no;
                    CurNC.ColumName = name;

                    // Codes whose length is not a multiple of ClsLen are skipped and never become
                    // PreNC; ClsLen must be non-zero or the modulo throws. With ClsLen 2, "010" is
                    // dropped while "01" and "0101" pass.
                    if (no.Length % ClsLen != 0) continue;

                    // Rows must come sorted by code, because placement depends only on code length
                    // relative to the previous accepted row, not on shared prefixes. Example:
                    // "01","0101","0102","02" puts 01 under the root, 0101 and 0102 under 01, and
                    // 02 back under the root.
                    SetNodeMultiLevel(PreNC, CurNC);

                    PreNC = CurNC;
                }
            }

            
            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            
            this.EndUpdate();
        }


        /// <summary>
        /// Builds a tree by code length, placing each row relative to the previously added node
        /// PreNode, but a change in the NextNodeName column or a row with an empty code starts a
        /// new top-level branch. The root is always shown here.
        /// </summary>
        public void TreeNodeFillForDataTable(DataTable dt, string rootName, string ColumNo, string ColumName, string NextNodeName) 
        {
            this.Nodes.Remove(_root);
            this.Nodes.Clear();
            
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();

            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;

            string no, name,nextName;
            TreeNode PreNode=null;
            string PrevNextName = string.Empty;

            foreach (DataRow dr in dt.Rows)
            {
                no = Utils.ToStringEx(dr[_columNo]);
                name = Utils.ToStringEx(dr[_columName]);
                nextName = Utils.ToStringEx(dr[NextNodeName]);
 
                // A row with an empty code goes directly under the root and resets PreNode, so the
                // following row also starts at the top level.
                if (no==string.Empty )
                {
                    TreeNode node0 = NewTreeNode(no, name);
                    _root.Nodes.Add(node0);
                    PreNode = null;
                    nextName = string.Empty;
                    continue;
                }
 
                if (PreNode == null)
                {
                    TreeNode node = NewTreeNode(no, name);
                    _root.Nodes.Add(node);
                    PreNode = node;
                    PrevNextName = nextName;
                    continue;
                }
               
                // Rows are grouped by NextNodeName: when its value changes from the previous
                // row's, the row opens a new top-level node instead of nesting under the previous
                // group.
                if (nextName!=PrevNextName)
                {
                    TreeNode node = NewTreeNode(no, name);
                    _root.Nodes.Add(node);
                    PreNode = node;
                    PrevNextName = nextName;
                    continue; 
                }

                // Within a group ComparaNodeLen finds the parent, and a null result puts the row
                // under the root. Example: after 01 and its child 0101, code 02 climbs from 0101
                // to 01, matches its length and receives the root as parent.
                TreeNode treeNode = ComparaNodeLen(no, PreNode);
                if (treeNode ==null)
                {
                    TreeNode node = NewTreeNode(no, name);
                    _root.Nodes.Add(node);
                    PreNode = node;
                    PrevNextName = nextName;
                    continue; 

                }
 
                    TreeNode node2 = NewTreeNode(no, name);
                    treeNode.Nodes.Add(node2);
                    PreNode = node2;
                    PrevNextName = nextName;
                
 
 
            }


            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();

            this.EndUpdate();
        }

        /// <summary>
        /// Walks up from the previous node. Same code length returns that node's parent (sibling),
        /// a longer Tag climbs to the parent and tries again, a shorter Tag returns the node itself
        /// (child). A null node or an empty Tag, as on the root, yields null.
        /// </summary>
        private TreeNode ComparaNodeLen(string ClsNo, TreeNode node)
        {
            if (node == null)    return null;
            else if (Utils.ToStringEx (node.Tag)  == string.Empty)return null;
            else if (Utils.ToStringEx(node.Tag).Length == ClsNo.Length)  
            {
             return  node.Parent ;
            }
                      
            else if ( Utils.ToStringEx(node.Tag).Length  > ClsNo.Length)
            {
                return  ComparaNodeLen(ClsNo, node.Parent);
            }

            else if (Utils.ToStringEx(node.Tag).Length < ClsNo.Length)
            {
                return node;
            }
            else return null;
        
        }

        /// <summary>
        /// Fill from a parent-code column: rows whose parent value is empty become children of the
        /// root, and each node's children are the rows whose parent equals its code.
        /// </summary>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName,string ColumParent)
        {
            this.Nodes.Remove(_root);
            this.Nodes.Clear();

            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;

            _root.Text = rootName;
            _root.Nodes.Clear();

            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;

            SetNodeMultiLevel(string.Empty, _root);

            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();

            this.EndUpdate();
        }

        
        /// <summary>
        /// Places CurNC relative to the previous accepted row. A longer code makes it a child of
        /// PreNC, an equal length makes it a sibling under PreNC's parent, and a shorter one
        /// recurses with PreNC's parent until one of those holds.
        /// </summary>
        public void SetNodeMultiLevel(NodeContent PreNC, NodeContent CurNC)
        {
            if (CurNC.ColumNo.Length > PreNC.ColumNo.Length)
            {
                TreeNode TN = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);

                TN.ImageIndex = 1;
                TN.SelectedImageIndex = 2;
               

                CurNC.CurNode = TN;
                CurNC.ParentNC = PreNC;

                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else if (CurNC.ColumNo.Length == PreNC.ColumNo.Length)
            {
                TreeNode TN = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);

                TN.ImageIndex = 1;
                TN.SelectedImageIndex = 2;
               

                CurNC.CurNode = TN;
                CurNC.ParentNC = PreNC.ParentNC;

                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else 
            { 
                SetNodeMultiLevel(PreNC.ParentNC, CurNC);
            }

        }

        /// <summary>
        /// Depth-first: scans every row of _dt for children of ClsNo and recurses into each new
        /// node, so the whole table is rescanned once per node. Parent links must not form a cycle
        /// or the recursion does not end, and rows whose parent matches no code never appear.
        /// </summary>
        public void SetNodeMultiLevel(string ClsNo, TreeNode node)
        {
            string columNo, columName,columParent;

            foreach (DataRow dr in _dt.Rows )
            {  
                   columNo = dr[_columNo].ToString().Trim();
                   columName = dr[_columName].ToString().Trim();
                   object parentObj = dr[_ColumParent];
                   // A parent that prints as empty, DBNull included, counts as top level.
                   if (string.IsNullOrEmpty(parentObj.ToString()))   columParent = string.Empty;
                   else columParent = parentObj.ToString().Trim();
               

                if (columParent == ClsNo )
                {
                    TreeNode TN = NewTreeNode(columNo, columName);
                    TN.ImageIndex = 1;
                    TN.SelectedImageIndex = 2;
                    node.Nodes.Add(TN);

                    SetNodeMultiLevel(columNo, TN);
                }
            }
        }

        

        /// <summary>
        /// For code "01" and name "Fruit" the label is "[01]Fruit" when _DispalyNo is true, else
        /// "Fruit"; the code always goes into Tag, which ComparaNodeLen reads.
        /// </summary>
        private TreeNode NewTreeNode(string itemNo,string itemName) 
        {
            TreeNode node;
            if (_DispalyNo) node = new TreeNode("[" + itemNo + "]" + itemName);
            else node = new TreeNode(itemName); 

            node.Tag = itemNo;

            return node;

        }


        /// <summary>
        /// Drops the root and promotes its children to top-level nodes; newRoot and a fill must
        /// have run first.
        /// </summary>
        public void ChangToSimpleModel()
        {
            Nodes.Remove(_root);

            // Children are copied to an array first because removing them while enumerating
            // _root.Nodes would change the collection being iterated.
            TreeNode[] children = new TreeNode[_root.Nodes.Count];
            _root.Nodes.CopyTo(children, 0);
            foreach (TreeNode node in children)
            {
                if (!SimpleRootNodeTagVaild) node.Tag = string.Empty;
                _root.Nodes.Remove(node);
                this.Nodes.Add(node); 
            }

            // A single remaining top-level node takes the root image in place of the removed root.
            if (Nodes.Count == 1)
            {
                Nodes[0].ImageIndex = 0;
                Nodes[0].SelectedImageIndex = 0;
            }

            this.ExpandAll();
            this.EndUpdate();
        }


        /// <summary>
        /// Disposes the designer container, if one was created, before the base TreeView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

 
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
