namespace quameVik
{
    /// <summary>
    /// What a folder-loading thread of the file screen loads: the node's key (path) and full path
    /// in the tree, and whether to fill the list, the tree below the node, or go to the path.
    /// </summary>
    public class ThreadPara
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string FullPath { get; set; }
        public TreeNodeType NodeType { get; set; }
        public bool LoadDetail { get; set; }
        public bool LoadList { get; set; }
        public bool LoadTree { get; set; }
        public bool IsGoToPath { get; set; }

        public ThreadPara(string name, string path, string fullPath, TreeNodeType nodeType, bool loadDetail, bool loadTree, bool isGoToPath)
        {
            this.Name = name;
            this.Path = path;
            this.FullPath = fullPath;
            this.NodeType = nodeType;
            this.LoadDetail = loadDetail;
            this.LoadList = loadDetail;
            this.LoadTree = loadTree;
            this.IsGoToPath = isGoToPath;
        }
    }
}
