/*
 * Sets the main window's captions to fixed English or Japanese text, one method per language, and
 * defines a toolstrip renderer plus two delegate types. Both language methods write the same
 * control properties in the same order and read no state, so whichever runs last decides every
 * caption they touch. A caption set in one method but not the other keeps its earlier text after
 * switching language. The renderer is a nested private class and changes only how label
 * backgrounds are painted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography;
using RalnoVio.Frm;
using RalnoVio.Properties;
using TorsaNor.Sys;

namespace RalnoVio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Assigns English captions to the designer-created menu items, toolbar buttons, tab pages
        /// and the form title. Each line dereferences a control field, so this must run only after
        /// those fields hold their controls; a null field throws NullReferenceException partway
        /// through and leaves the captions mixed.
        /// </summary>
        void LocalizeComponentEn()
        {
            // The logo label keeps the same product text in both languages.
            this.toolStripLabelLogo.Text = "DORVAVEL RalnoVio";
            this.tsbMenuFile.Text = "File";
            this.tsbMenuFileNew.Text = "New project ...";
            this.tsbMenuFileOpen.Text = "Open project ...";
            this.tsbMenuFileCloseProject.Text = "Close project";
            this.tsbMenuFilePreferences.Text = "Preferences ...";
            this.tsbMenuFileExit.Text = "Exit";
            this.tsbMenuLicense.Text = "License";
            this.tsbMenuLicenseLic.Text = "License ...";
            this.tsbMenuLicenseLicManager.Text = "License service manager ...";
            this.tsbMenuHelp.Text = "Help";
            this.tsbMenuHelpDoc.Text = "General documentation ...";
            this.tsbMenuHelpDlg.Text = "Dialogs documentation ...";
            this.tsbMenuHelpVideo.Text = "Tutorial videos ...";
            this.tsbMenuHelpCenter.Text = "All help resources ...";
            this.tsbMenuHelpWebResources.Text = "Check web resources ...";
            this.tsbMenuHelpMachine.Text = "Machine information ...";
            this.tsbMenuHelpAbout.Text = "About ...";
            // The captions from here through "Logger" belong to top-level menu entries rather than
            // the File, License and Help submenus above.
            this.tsbMenuSource.Text = "Project";
            this.tsbMenuCommands.Text = "Commands";
            this.tsbMenuGraphics.Text = "Graphics";
            this.tsbMenuToOrigin.Text = "Move";
            this.tsbMenuRestore.Text = "Hide";
            this.tsbMenuLogger.Text = "Logger";
            this.tsLabelNotify.Text = "Notifications";
            // Each tab page caption is followed by the captions of the buttons shown under that
            // tab, in the same grouping as the Japanese method.
            this.tabPageHome.Text = "Home";
            this.tsbHomeNew.Text = "New project";
            this.tsbHomeOpen.Text = "Open project";
            this.tsbHomeSource.Text = "Source model";
            this.tsbHomeSourceSelect.Text = "Select model ...";
            this.tsbHomeSourceImport.Text = "Import model ...";
            this.tsbHomeSession.Text = "Session manager";
            this.tabPageFeaModel.Text = "FEA Model";
            this.tsbFeaCoordSys.Text = "Coordinate systems";
            this.tsbFeaMaterials.Text = "Materials";
            this.tsbFeaSurfaces.Text = "Surfaces";
            this.tsbFeaLCases.Text = "Load cases";
            this.tsbFeaConvert.Text = "Element conversion";
            this.tsbFeaCut.Text = "Regions removal";
            this.tsbFeaRefine.Text = "Mesh refinement";
            this.tsbFeaImprove.Text = "Mesh improvement";
            this.tabPageOptModel.Text = "OPT Model";
            this.tsbOptVolReg.Text = "Volume regions";
            this.tsbOptSurReg.Text = "Surface regions";
            this.tsbOptRNodes.Text = "Reference nodes";
            this.tsbOptConfig.Text = "Part configuration";
            this.tsbOptTechCon.Text = "Technological constraints";
            this.tsbOptDesignAna.Text = "Current design";
            this.tabPageOptimization.Text = "Optimization";
            this.tsbRunTop.Text = "Topology optimization";
            this.tsbRunCut.Text = "Mesh stripping";
            // "Mesh refinement" appears twice, once under the FEA model tab and once under the
            // optimization tab, on two separate buttons.
            this.tsbRunRefine.Text = "Mesh refinement";
            this.tsbRunClean.Text = "Mesh cleaning";
            this.tsbRunShape.Text = "Shape optimization";
            this.tsbRunResponse.Text = "Response fields";
            this.tabPageExport.Text = "Export";
            this.tsbExpModel.Text = "Model export";
            this.tsbExpRegion.Text = "Create surface";
            this.tsbExpSmooth.Text = "Surface smoothing";
            this.tsbExpSurface.Text = "Surface export";
            this.tsbSessionManager.Text = "Session manager";
            this.tsbDrawBackground.Text = "Background display controls";
            this.tsbDrawGrid.Text = "Grid display ...";
            this.tsbDrawViewDefault.Text = "Default view";
            this.tsbDrawViewFront.Text = "Front";
            this.tsbDrawViewBack.Text = "Back";
            this.tsbDrawViewLeft.Text = "Left";
            this.tsbDrawViewRight.Text = "Right";
            this.tsbDrawViewTop.Text = "Top";
            this.tsbDrawViewBottom.Text = "Bottom";
            this.tsbDrawNoCrossSec.Text = "No cross-section";
            this.tsbDrawPartCrossSec.Text = "Object cross-section";
            this.tsbDrawScreenCrossSec.Text = "Screen cross-section";
            this.tsbDrawSizeRestore.Text = "Full size viewport";
            // The ratios in brackets follow from the sizes: 800/600 = 4/3, 1280/720 = 16/9 and
            // 1920/1080 = 16/9.
            this.tsbDrawSize800x600.Text = "Fixed size 800 x 600 SVGA [4:3]";
            this.tsbDrawSize1280x720.Text = "Fixed size 1280 x 720 HD [16:9]";
            this.tsbDrawSize1920x1080.Text = "Fixed size 1920 x 1080 FHD [16:9]";
            this.tsbRecordSnapshot.Text = "Take model snapshot";
            this.tsbRecordAnimation.Text = "Animation ...";
            // The window title is set last and is the same in both languages.
            this.Text = "RalnoVio";
        }
        /// <summary>
        /// Assigns Japanese captions to the same controls, in the same order as
        /// LocalizeComponentEn, so calling it after the English method replaces each of those
        /// captions. A control added to only one of the two methods keeps whatever text it had
        /// before.
        /// </summary>
        void LocalizeComponentJp()
        {
            this.toolStripLabelLogo.Text = "DORVAVEL RalnoVio";
            this.tsbMenuFile.Text = "ファイル";
            this.tsbMenuFileNew.Text = "新規プロジェクト...";
            this.tsbMenuFileOpen.Text = "プロジェクトを開く...";
            this.tsbMenuFileCloseProject.Text = "プロジェクトを閉じる";
            this.tsbMenuFilePreferences.Text = "設定...";
            this.tsbMenuFileExit.Text = "閉じる";
            this.tsbMenuLicense.Text = "ライセンス";
            this.tsbMenuLicenseLic.Text = "ライセンス...";
            this.tsbMenuLicenseLicManager.Text = "ライセンスサービスマネージャー...";
            this.tsbMenuHelp.Text = "ヘルプ";
            this.tsbMenuHelpDoc.Text = "ドキュメンテーション...";
            this.tsbMenuHelpDlg.Text = "ダイアログ...";
            this.tsbMenuHelpVideo.Text = "チュートリアルビデオ...";
            this.tsbMenuHelpCenter.Text = "すべてのヘルプリソース...";
            this.tsbMenuHelpWebResources.Text = "WEBリソースをチェック...";
            this.tsbMenuHelpMachine.Text = "マシン情報";
            this.tsbMenuHelpAbout.Text = "ProTOpについて ...";
            this.tsbMenuSource.Text = "プロジェクト";
            this.tsbMenuCommands.Text = "コマンド";
            this.tsbMenuGraphics.Text = "グラフィックス";
            this.tsbMenuToOrigin.Text = "移動";
            this.tsbMenuRestore.Text = "隠す";
            this.tsbMenuLogger.Text = "ログを表示";
            this.tsLabelNotify.Text = "通知";
            this.tabPageHome.Text = "ホーム";
            this.tsbHomeNew.Text = "新規プロジェクト";
            this.tsbHomeOpen.Text = "プロジェクトを開く";
            this.tsbHomeSource.Text = "ソースモデル";
            this.tsbHomeSourceSelect.Text = "モデルを選択...";
            this.tsbHomeSourceImport.Text = "モデルをインポート...";
            this.tsbHomeSession.Text = "セッションマネージャー";
            this.tabPageFeaModel.Text = "FEAモデル";
            this.tsbFeaCoordSys.Text = "座標系";
            this.tsbFeaMaterials.Text = "材料";
            this.tsbFeaSurfaces.Text = "サーフェス";
            this.tsbFeaLCases.Text = "荷重ケース";
            this.tsbFeaConvert.Text = "要素の変換";
            this.tsbFeaCut.Text = "領域の除去";
            this.tsbFeaRefine.Text = "メッシュリファインメント";
            this.tsbFeaImprove.Text = "メッシュを改善";
            this.tabPageOptModel.Text = "最適化モデル";
            this.tsbOptVolReg.Text = "ボリューム領域";
            this.tsbOptSurReg.Text = "サーフェス領域";
            // Mixes a Latin abbreviation with Japanese text, as written.
            this.tsbOptRNodes.Text = "Ref節点";
            this.tsbOptConfig.Text = "部品構成";
            this.tsbOptTechCon.Text = "技術的制約";
            this.tsbOptDesignAna.Text = "現在のデザイン";
            this.tabPageOptimization.Text = "最適化";
            this.tsbRunTop.Text = "トポロジー最適化";
            this.tsbRunCut.Text = "メッシュ切除";
            this.tsbRunRefine.Text = "メッシュリファインメント";
            this.tsbRunClean.Text = "メッシュクリーニング";
            this.tsbRunShape.Text = "形状最適化";
            this.tsbRunResponse.Text = "レスポンスフィールド";
            this.tabPageExport.Text = "エクスポート";
            this.tsbExpModel.Text = "モデルエクスポート";
            this.tsbExpRegion.Text = "サーフェスを作成";
            this.tsbExpSmooth.Text = "表面の平滑化";
            this.tsbExpSurface.Text = "サーフェスのエクスポート";
            this.tsbSessionManager.Text = "セッションマネージャー";
            this.tsbDrawBackground.Text = "背景表示を設定";
            this.tsbDrawGrid.Text = "グリッド表示...";
            this.tsbDrawViewDefault.Text = "デフォルトビュー";
            this.tsbDrawViewFront.Text = "前";
            this.tsbDrawViewBack.Text = "後";
            this.tsbDrawViewLeft.Text = "左";
            this.tsbDrawViewRight.Text = "右";
            this.tsbDrawViewTop.Text = "上";
            this.tsbDrawViewBottom.Text = "下";
            this.tsbDrawNoCrossSec.Text = "断面なし";
            this.tsbDrawPartCrossSec.Text = "オブジェクト断面";
            this.tsbDrawScreenCrossSec.Text = "スクリーン断面";
            this.tsbDrawSizeRestore.Text = "フルサイズのビューポート";
            // The ratio uses a full-width colon character, unlike the ASCII colon in the English
            // labels.
            this.tsbDrawSize800x600.Text = "固定サイズ800 x 600 SVGA [4：3]";
            this.tsbDrawSize1280x720.Text = "固定サイズ1280 x 720 HD [16：9]";
            this.tsbDrawSize1920x1080.Text = "固定サイズ1920 x 1080 FHD[]";
            this.tsbRecordSnapshot.Text = "モデルのスナップショットを取得";
            this.tsbRecordAnimation.Text = "アニメーション...";
            // Leaves the title identical to the English one.
            this.Text = "RalnoVio";
        }

        /// <summary>
        /// Paints toolstrip label backgrounds. A label whose BackColor is the system info colour
        /// gets a flat fill in that colour. Every other label falls through to the professional
        /// renderer's default painting.
        /// </summary>
        private class CustomToolStripRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
            {
                // Color equality also compares whether the value is a named system colour, so a
                // label colour built from the same ARGB numbers does not match here and takes the
                // default path.
                if (e.Item.BackColor == SystemColors.Info)
                {
                    // The brush wraps a GDI+ object, so the using block releases it right after
                    // the fill. Only the item's content rectangle is filled, not its full bounds.
                    using (SolidBrush brush = new SolidBrush(SystemColors.Info))
                        e.Graphics.FillRectangle(brush, e.Item.ContentRectangle);
                }
                else
                    base.OnRenderLabelBackground(e);
            }
        }

        /// <summary>
        /// A delegate type for a method that takes a message string and returns the dialog result
        /// chosen by the user.
        /// </summary>
        private delegate DialogResult DisplayRetDialogDelegate(string msg);
        /// <summary>
        /// A delegate type for a parameterless method with no return value.
        /// </summary>
        private delegate void RefreshLicDisplayDelegate();
    }
}
