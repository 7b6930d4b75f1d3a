using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik
{
    partial class frmFile : frmFileBase
    {
        private void InitImageList()
        {
            imlLarge.Images.Clear();
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgFolder", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolder48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgFolderOpen", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolderOpen48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgcFolderOpen", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgcFolderOpen48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgExportBackup", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExportBackup")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgSynchronize", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSynchronize48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgSettings", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSettings48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgABCFiltered", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgABCFiltered48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgABCFilteredDisabled", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgABCFilteredDisabled48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgFolderOpen16", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolderOpen16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgExport", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExport")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgImport", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgImport")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgProgram", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProgram32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgPingPang", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSendMail32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgUpdate", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgUpdate32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgWWW", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWWW48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgProblem", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProblem48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgExit", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExit48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgHelp", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgHelp32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgFAQ", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFAQ32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgExit1", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExit48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlLarge.Images, null, "Add", new object[] { "imgExitVista", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExitD48")) }, null, null, null, true);

            imlSmall.Images.Clear();
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgFolder", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolder16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgcFolderOpen", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgcFolderOpen16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgFolderOpen", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolderOpen16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgSettings", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSettings16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgSynchronize", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSynchronize16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgFAQ", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFAQ16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgABCFiltered", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgABCFiltered16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgABCFilteredDisabled", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgABCFilteredDisabled16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgExportBackup", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExportBackup")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgExport", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExport")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgImport", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgImport")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgProgram", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProgram")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgPingPang", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgPingPang")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgUpdate", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgUpdate32")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgWWW", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWWW")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgProblem", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProblem48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgExit", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExit24")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgHelp", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgHelp16")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgExit1", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExit48")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "ifolder", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFolder")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "ifolderopen", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgcFolderOpen")) }, null, null, null, true);
            NewLateBinding.LateCall(imlSmall.Images, null, "Add", new object[] { "imgwmovie", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWMovie48")) }, null, null, null, true);

            this.imgMenu.Images.Clear();
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgSettings", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSettings48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgSynchronize", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSynchronize48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgFAQ", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgFAQ48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgUpdate", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgUpdate48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgWWW", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWWW48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgPingPang", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgSendMail32")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgProblem", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProblem48")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgProgram", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgProgram32")) }, null, null, null, true);
            NewLateBinding.LateCall(this.imgMenu.Images, null, "Add", new object[] { "imgExit", RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgExit48")) }, null, null, null, true);

            if (mfrmType == FileFormType.Document) {
                tvwLeft.ImageAdd("mmdoc", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgBoardMainDoc")));
                tvwLeft.ImageAdd("mmh", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgBoardMain")));
                tvwLeft.ImageAdd("win", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWindowsMain")));
                tvwLeft.ImageAdd("mac", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgAppleUser")));
                tvwLeft.ImageAdd("mmhs", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgBoardMainSync")));
                tvwLeft.ImageAdd("otg", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgOTGMain")));
                tvwLeft.ImageAdd("imgwbackup", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWBackup48")));
                tvwLeft.ImageAdd("imgwprogram", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgWProgram48")));
                tvwLeft.ImageAdd("otgd", (System.Drawing.Image)RuntimeHelpers.GetObjectValue(quameVik.My.Resources.Resources.ResourceManager.GetObject("imgOTGDevice")));
            }

            InitControls();
        }
    }
}
