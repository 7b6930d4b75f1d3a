namespace quameVik
{
    /// <summary>
    /// A search of the file screen: where, what, and the search menu's choices (the folder and
    /// below, the folder itself, the apps).
    /// </summary>
    public class SearchPara
    {
        public string SearchPath { get; set; }
        public string SearchText { get; set; }
        public bool SearchFolder { get; set; }
        public bool SearchFolderTop { get; set; }
        public bool SearchApp { get; set; }

        public SearchPara(string searchPath, string searchText, bool searchFolder, bool searchFolderTop, bool searchApp)
        {
            this.SearchPath = searchPath;
            this.SearchText = searchText;
            this.SearchFolder = searchFolder;
            this.SearchFolderTop = searchFolderTop;
            this.SearchApp = searchApp;
        }
    }
}
