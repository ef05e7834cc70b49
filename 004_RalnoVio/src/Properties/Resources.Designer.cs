namespace RalnoVio.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalnoVio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap BgToolstrip {
            get {
                object obj = ResourceManager.GetObject("BgToolstrip", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BgToolstripNarrow {
            get {
                object obj = ResourceManager.GetObject("BgToolstripNarrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DorvavelRalnoVioHead {
            get {
                object obj = ResourceManager.GetObject("DorvavelRalnoVioHead", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DorvavelRalnoVioHeadHigh {
            get {
                object obj = ResourceManager.GetObject("DorvavelRalnoVioHeadHigh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawCapture {
            get {
                object obj = ResourceManager.GetObject("DrawCapture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawCaptureAuto {
            get {
                object obj = ResourceManager.GetObject("DrawCaptureAuto", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawCenter {
            get {
                object obj = ResourceManager.GetObject("DrawCenter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawCrossSec {
            get {
                object obj = ResourceManager.GetObject("DrawCrossSec", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawExport {
            get {
                object obj = ResourceManager.GetObject("DrawExport", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawGrid {
            get {
                object obj = ResourceManager.GetObject("DrawGrid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawInitial {
            get {
                object obj = ResourceManager.GetObject("DrawInitial", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawPositions {
            get {
                object obj = ResourceManager.GetObject("DrawPositions", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawScalePanel {
            get {
                object obj = ResourceManager.GetObject("DrawScalePanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawSize {
            get {
                object obj = ResourceManager.GetObject("DrawSize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawSolid {
            get {
                object obj = ResourceManager.GetObject("DrawSolid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewBack {
            get {
                object obj = ResourceManager.GetObject("DrawViewBack", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewBottom {
            get {
                object obj = ResourceManager.GetObject("DrawViewBottom", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewFront {
            get {
                object obj = ResourceManager.GetObject("DrawViewFront", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewLeft {
            get {
                object obj = ResourceManager.GetObject("DrawViewLeft", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewRight {
            get {
                object obj = ResourceManager.GetObject("DrawViewRight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawViewTop {
            get {
                object obj = ResourceManager.GetObject("DrawViewTop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawWhiteBack {
            get {
                object obj = ResourceManager.GetObject("DrawWhiteBack", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawWire {
            get {
                object obj = ResourceManager.GetObject("DrawWire", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawWireSkipp {
            get {
                object obj = ResourceManager.GetObject("DrawWireSkipp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DrawWireTransform {
            get {
                object obj = ResourceManager.GetObject("DrawWireTransform", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpExpModel {
            get {
                object obj = ResourceManager.GetObject("ExpExpModel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpExport {
            get {
                object obj = ResourceManager.GetObject("ExpExport", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpOpen {
            get {
                object obj = ResourceManager.GetObject("ExpOpen", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpReg {
            get {
                object obj = ResourceManager.GetObject("ExpReg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpResponse {
            get {
                object obj = ResourceManager.GetObject("ExpResponse", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExpSmooth {
            get {
                object obj = ResourceManager.GetObject("ExpSmooth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaConvert {
            get {
                object obj = ResourceManager.GetObject("FeaConvert", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaCSys {
            get {
                object obj = ResourceManager.GetObject("FeaCSys", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaImprove {
            get {
                object obj = ResourceManager.GetObject("FeaImprove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaLCases {
            get {
                object obj = ResourceManager.GetObject("FeaLCases", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaMaterials {
            get {
                object obj = ResourceManager.GetObject("FeaMaterials", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaMerge {
            get {
                object obj = ResourceManager.GetObject("FeaMerge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaRefine {
            get {
                object obj = ResourceManager.GetObject("FeaRefine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaRemove {
            get {
                object obj = ResourceManager.GetObject("FeaRemove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FeaSurfaces {
            get {
                object obj = ResourceManager.GetObject("FeaSurfaces", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FootBlank {
            get {
                object obj = ResourceManager.GetObject("FootBlank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HeadBlank {
            get {
                object obj = ResourceManager.GetObject("HeadBlank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeImport {
            get {
                object obj = ResourceManager.GetObject("HomeImport", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeMachine {
            get {
                object obj = ResourceManager.GetObject("HomeMachine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeNew {
            get {
                object obj = ResourceManager.GetObject("HomeNew", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeOpen {
            get {
                object obj = ResourceManager.GetObject("HomeOpen", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeProject {
            get {
                object obj = ResourceManager.GetObject("HomeProject", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeSave {
            get {
                object obj = ResourceManager.GetObject("HomeSave", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeSession {
            get {
                object obj = ResourceManager.GetObject("HomeSession", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HomeSource {
            get {
                object obj = ResourceManager.GetObject("HomeSource", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuBrowse {
            get {
                object obj = ResourceManager.GetObject("MenuBrowse", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuLogger {
            get {
                object obj = ResourceManager.GetObject("MenuLogger", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuRestore {
            get {
                object obj = ResourceManager.GetObject("MenuRestore", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuToolbarLeft {
            get {
                object obj = ResourceManager.GetObject("MenuToolbarLeft", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuToolbarLeftMid {
            get {
                object obj = ResourceManager.GetObject("MenuToolbarLeftMid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuToolbarRight {
            get {
                object obj = ResourceManager.GetObject("MenuToolbarRight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuToolbarTop {
            get {
                object obj = ResourceManager.GetObject("MenuToolbarTop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MenuToOrigin {
            get {
                object obj = ResourceManager.GetObject("MenuToOrigin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptConfig {
            get {
                object obj = ResourceManager.GetObject("OptConfig", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptDesign {
            get {
                object obj = ResourceManager.GetObject("OptDesign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptRNodes {
            get {
                object obj = ResourceManager.GetObject("OptRNodes", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptSurReg {
            get {
                object obj = ResourceManager.GetObject("OptSurReg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptTechCon {
            get {
                object obj = ResourceManager.GetObject("OptTechCon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OptVolReg {
            get {
                object obj = ResourceManager.GetObject("OptVolReg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon RalnoVioHelper {
            get {
                object obj = ResourceManager.GetObject("RalnoVioHelper", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunClean {
            get {
                object obj = ResourceManager.GetObject("RunClean", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunCut {
            get {
                object obj = ResourceManager.GetObject("RunCut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunLCases {
            get {
                object obj = ResourceManager.GetObject("RunLCases", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunRefine {
            get {
                object obj = ResourceManager.GetObject("RunRefine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunResponse {
            get {
                object obj = ResourceManager.GetObject("RunResponse", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunShape {
            get {
                object obj = ResourceManager.GetObject("RunShape", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunSmooth {
            get {
                object obj = ResourceManager.GetObject("RunSmooth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunTask {
            get {
                object obj = ResourceManager.GetObject("RunTask", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RunTop {
            get {
                object obj = ResourceManager.GetObject("RunTop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SessionManager {
            get {
                object obj = ResourceManager.GetObject("SessionManager", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StartupFig01 {
            get {
                object obj = ResourceManager.GetObject("StartupFig01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StartupFig02 {
            get {
                object obj = ResourceManager.GetObject("StartupFig02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StartupFig03 {
            get {
                object obj = ResourceManager.GetObject("StartupFig03", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StartupFig04 {
            get {
                object obj = ResourceManager.GetObject("StartupFig04", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StatusMsgError {
            get {
                object obj = ResourceManager.GetObject("StatusMsgError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StatusMsgInfo {
            get {
                object obj = ResourceManager.GetObject("StatusMsgInfo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StatusMsgWarning {
            get {
                object obj = ResourceManager.GetObject("StatusMsgWarning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
