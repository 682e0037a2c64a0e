namespace EVBERO.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LP.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string IDS_BaseAlign {
            get {
                return ResourceManager.GetString("IDS_BaseAlign", resourceCulture);
            }
        }


        internal static string IDS_BaseCenter {
            get {
                return ResourceManager.GetString("IDS_BaseCenter", resourceCulture);
            }
        }


        internal static string IDS_BaseFit {
            get {
                return ResourceManager.GetString("IDS_BaseFit", resourceCulture);
            }
        }


        internal static string IDS_BaseLeft {
            get {
                return ResourceManager.GetString("IDS_BaseLeft", resourceCulture);
            }
        }


        internal static string IDS_BaseMid {
            get {
                return ResourceManager.GetString("IDS_BaseMid", resourceCulture);
            }
        }


        internal static string IDS_BaseRight {
            get {
                return ResourceManager.GetString("IDS_BaseRight", resourceCulture);
            }
        }


        internal static string IDS_BottomAlign {
            get {
                return ResourceManager.GetString("IDS_BottomAlign", resourceCulture);
            }
        }


        internal static string IDS_BottomCenter {
            get {
                return ResourceManager.GetString("IDS_BottomCenter", resourceCulture);
            }
        }


        internal static string IDS_BottomFit {
            get {
                return ResourceManager.GetString("IDS_BottomFit", resourceCulture);
            }
        }


        internal static string IDS_BottomLeft {
            get {
                return ResourceManager.GetString("IDS_BottomLeft", resourceCulture);
            }
        }


        internal static string IDS_BottomMid {
            get {
                return ResourceManager.GetString("IDS_BottomMid", resourceCulture);
            }
        }


        internal static string IDS_BottomRight {
            get {
                return ResourceManager.GetString("IDS_BottomRight", resourceCulture);
            }
        }


        internal static string IDS_Cancel_Button_Label {
            get {
                return ResourceManager.GetString("IDS_Cancel_Button_Label", resourceCulture);
            }
        }


        internal static string IDS_Compare_Header_Label {
            get {
                return ResourceManager.GetString("IDS_Compare_Header_Label", resourceCulture);
            }
        }


        internal static string IDS_ConfirmOverwriteData_Header {
            get {
                return ResourceManager.GetString("IDS_ConfirmOverwriteData_Header", resourceCulture);
            }
        }


        internal static string IDS_ConfirmOverwriteData_Question {
            get {
                return ResourceManager.GetString("IDS_ConfirmOverwriteData_Question", resourceCulture);
            }
        }


        internal static string IDS_Count {
            get {
                return ResourceManager.GetString("IDS_Count", resourceCulture);
            }
        }


        internal static string IDS_DataAttach_askForEntitiesPrompt {
            get {
                return ResourceManager.GetString("IDS_DataAttach_askForEntitiesPrompt", resourceCulture);
            }
        }


        internal static string IDS_DataAttach_askForEntityPrompt {
            get {
                return ResourceManager.GetString("IDS_DataAttach_askForEntityPrompt", resourceCulture);
            }
        }


        internal static string IDS_DataAttach_Confirm {
            get {
                return ResourceManager.GetString("IDS_DataAttach_Confirm", resourceCulture);
            }
        }


        internal static string IDS_DataAttach_NoTableWarning {
            get {
                return ResourceManager.GetString("IDS_DataAttach_NoTableWarning", resourceCulture);
            }
        }


        internal static string IDS_DataDetach_askForEntitiesPrompt {
            get {
                return ResourceManager.GetString("IDS_DataDetach_askForEntitiesPrompt", resourceCulture);
            }
        }


        internal static string IDS_DataDetach_askForEntityPrompt1 {
            get {
                return ResourceManager.GetString("IDS_DataDetach_askForEntityPrompt1", resourceCulture);
            }
        }


        internal static string IDS_DataDetach_Confirm {
            get {
                return ResourceManager.GetString("IDS_DataDetach_Confirm", resourceCulture);
            }
        }


        internal static string IDS_DataDetach_HasNoDB_Warning {
            get {
                return ResourceManager.GetString("IDS_DataDetach_HasNoDB_Warning", resourceCulture);
            }
        }


        internal static string IDS_EntitesSplitByTable_Processing {
            get {
                return ResourceManager.GetString("IDS_EntitesSplitByTable_Processing", resourceCulture);
            }
        }


        internal static string IDS_EraseTableConfirm_header {
            get {
                return ResourceManager.GetString("IDS_EraseTableConfirm_header", resourceCulture);
            }
        }


        internal static string IDS_EraseTableConfirm_prompt {
            get {
                return ResourceManager.GetString("IDS_EraseTableConfirm_prompt", resourceCulture);
            }
        }


        internal static string IDS_Export_Advanced_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Advanced_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_Advanced_Option {
            get {
                return ResourceManager.GetString("IDS_Export_Advanced_Option", resourceCulture);
            }
        }


        internal static string IDS_Export_Back_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Back_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_BaseCRC {
            get {
                return ResourceManager.GetString("IDS_Export_BaseCRC", resourceCulture);
            }
        }


        internal static string IDS_Export_Cancel_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Cancel_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_Chose_Option {
            get {
                return ResourceManager.GetString("IDS_Export_Chose_Option", resourceCulture);
            }
        }


        internal static string IDS_Export_CRCPage_Header {
            get {
                return ResourceManager.GetString("IDS_Export_CRCPage_Header", resourceCulture);
            }
        }


        internal static string IDS_Export_CRCPage_SubTitle {
            get {
                return ResourceManager.GetString("IDS_Export_CRCPage_SubTitle", resourceCulture);
            }
        }


        internal static string IDS_Export_EntitiesPage_Header {
            get {
                return ResourceManager.GetString("IDS_Export_EntitiesPage_Header", resourceCulture);
            }
        }


        internal static string IDS_Export_EntitiesPage_SubTitle {
            get {
                return ResourceManager.GetString("IDS_Export_EntitiesPage_SubTitle", resourceCulture);
            }
        }


        internal static string IDS_Export_Finish_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Finish_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_Format_Label {
            get {
                return ResourceManager.GetString("IDS_Export_Format_Label", resourceCulture);
            }
        }


        internal static string IDS_Export_Header {
            get {
                return ResourceManager.GetString("IDS_Export_Header", resourceCulture);
            }
        }


        internal static string IDS_Export_Help_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Help_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_Layer_Option {
            get {
                return ResourceManager.GetString("IDS_Export_Layer_Option", resourceCulture);
            }
        }


        internal static string IDS_Export_Next_Button {
            get {
                return ResourceManager.GetString("IDS_Export_Next_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_NoEntitiesSelected_Warning {
            get {
                return ResourceManager.GetString("IDS_Export_NoEntitiesSelected_Warning", resourceCulture);
            }
        }


        internal static string IDS_Export_PathPage_Header {
            get {
                return ResourceManager.GetString("IDS_Export_PathPage_Header", resourceCulture);
            }
        }


        internal static string IDS_Export_PathPage_SubTitle {
            get {
                return ResourceManager.GetString("IDS_Export_PathPage_SubTitle", resourceCulture);
            }
        }


        internal static string IDS_Export_SelectAll_Option {
            get {
                return ResourceManager.GetString("IDS_Export_SelectAll_Option", resourceCulture);
            }
        }


        internal static string IDS_Export_SelectEntities_Button {
            get {
                return ResourceManager.GetString("IDS_Export_SelectEntities_Button", resourceCulture);
            }
        }


        internal static string IDS_Export_SelEntities_Prompt {
            get {
                return ResourceManager.GetString("IDS_Export_SelEntities_Prompt", resourceCulture);
            }
        }


        internal static string IDS_Export_TargetCRC {
            get {
                return ResourceManager.GetString("IDS_Export_TargetCRC", resourceCulture);
            }
        }


        internal static string IDS_Formating_ProgressBar {
            get {
                return ResourceManager.GetString("IDS_Formating_ProgressBar", resourceCulture);
            }
        }


        internal static string IDS_Gis_Panel_Header {
            get {
                return ResourceManager.GetString("IDS_Gis_Panel_Header", resourceCulture);
            }
        }


        internal static string IDS_Gis_Panel_Header1 {
            get {
                return ResourceManager.GetString("IDS_Gis_Panel_Header1", resourceCulture);
            }
        }


        internal static string IDS_GisData_NoData_Warning {
            get {
                return ResourceManager.GetString("IDS_GisData_NoData_Warning", resourceCulture);
            }
        }


        internal static string IDS_GML_AskForInverted {
            get {
                return ResourceManager.GetString("IDS_GML_AskForInverted", resourceCulture);
            }
        }


        internal static string IDS_GML_AskForInverted_InvertedKWord {
            get {
                return ResourceManager.GetString("IDS_GML_AskForInverted_InvertedKWord", resourceCulture);
            }
        }


        internal static string IDS_GML_AskForInverted_NormalKWord {
            get {
                return ResourceManager.GetString("IDS_GML_AskForInverted_NormalKWord", resourceCulture);
            }
        }


        internal static string IDS_GML_Export_ContainsInvalidEntities_Warning {
            get {
                return ResourceManager.GetString("IDS_GML_Export_ContainsInvalidEntities_Warning", resourceCulture);
            }
        }


        internal static string IDS_GML_Export_PromptForItems {
            get {
                return ResourceManager.GetString("IDS_GML_Export_PromptForItems", resourceCulture);
            }
        }


        internal static string IDS_GML_Export_SaveFilter {
            get {
                return ResourceManager.GetString("IDS_GML_Export_SaveFilter", resourceCulture);
            }
        }


        internal static string IDS_GML_Export_SaveHeader {
            get {
                return ResourceManager.GetString("IDS_GML_Export_SaveHeader", resourceCulture);
            }
        }


        internal static string IDS_GML_Import_DrawnNumber {
            get {
                return ResourceManager.GetString("IDS_GML_Import_DrawnNumber", resourceCulture);
            }
        }


        internal static string IDS_GML_Import_ReadNumber {
            get {
                return ResourceManager.GetString("IDS_GML_Import_ReadNumber", resourceCulture);
            }
        }


        internal static string IDS_GML_Panel_Header {
            get {
                return ResourceManager.GetString("IDS_GML_Panel_Header", resourceCulture);
            }
        }


        internal static string IDS_GML_Print_PromptForItems {
            get {
                return ResourceManager.GetString("IDS_GML_Print_PromptForItems", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Advanced {
            get {
                return ResourceManager.GetString("IDS_Hatch_Advanced", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Cancel_Button {
            get {
                return ResourceManager.GetString("IDS_Hatch_Cancel_Button", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Color_Label {
            get {
                return ResourceManager.GetString("IDS_Hatch_Color_Label", resourceCulture);
            }
        }


        internal static string IDS_Hatch_OK_Button {
            get {
                return ResourceManager.GetString("IDS_Hatch_OK_Button", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Pattern_Label {
            get {
                return ResourceManager.GetString("IDS_Hatch_Pattern_Label", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Scale_Label {
            get {
                return ResourceManager.GetString("IDS_Hatch_Scale_Label", resourceCulture);
            }
        }


        internal static string IDS_Hatch_Transparency_Label {
            get {
                return ResourceManager.GetString("IDS_Hatch_Transparency_Label", resourceCulture);
            }
        }


        internal static string IDS_Import_Cancel_Button {
            get {
                return ResourceManager.GetString("IDS_Import_Cancel_Button", resourceCulture);
            }
        }


        internal static string IDS_Import_CRC_Group {
            get {
                return ResourceManager.GetString("IDS_Import_CRC_Group", resourceCulture);
            }
        }


        internal static string IDS_Import_CRC_Source_Label {
            get {
                return ResourceManager.GetString("IDS_Import_CRC_Source_Label", resourceCulture);
            }
        }


        internal static string IDS_Import_CRC_Target_Label {
            get {
                return ResourceManager.GetString("IDS_Import_CRC_Target_Label", resourceCulture);
            }
        }


        internal static string IDS_Import_File_Group {
            get {
                return ResourceManager.GetString("IDS_Import_File_Group", resourceCulture);
            }
        }


        internal static string IDS_Import_General_Group {
            get {
                return ResourceManager.GetString("IDS_Import_General_Group", resourceCulture);
            }
        }


        internal static string IDS_Import_Hatch_Advanced_Button {
            get {
                return ResourceManager.GetString("IDS_Import_Hatch_Advanced_Button", resourceCulture);
            }
        }


        internal static string IDS_Import_Header {
            get {
                return ResourceManager.GetString("IDS_Import_Header", resourceCulture);
            }
        }


        internal static string IDS_Import_Import_Button {
            get {
                return ResourceManager.GetString("IDS_Import_Import_Button", resourceCulture);
            }
        }


        internal static string IDS_Import_Label_Check {
            get {
                return ResourceManager.GetString("IDS_Import_Label_Check", resourceCulture);
            }
        }


        internal static string IDS_Import_Label_Group {
            get {
                return ResourceManager.GetString("IDS_Import_Label_Group", resourceCulture);
            }
        }


        internal static string IDS_Import_Label_Options {
            get {
                return ResourceManager.GetString("IDS_Import_Label_Options", resourceCulture);
            }
        }


        internal static string IDS_Import_Layer_Label {
            get {
                return ResourceManager.GetString("IDS_Import_Layer_Label", resourceCulture);
            }
        }


        internal static string IDS_Import_Polygon_Group {
            get {
                return ResourceManager.GetString("IDS_Import_Polygon_Group", resourceCulture);
            }
        }


        internal static string IDS_Import_PolygonByHatch_Check {
            get {
                return ResourceManager.GetString("IDS_Import_PolygonByHatch_Check", resourceCulture);
            }
        }


        internal static string IDS_Import_Symbols_Label {
            get {
                return ResourceManager.GetString("IDS_Import_Symbols_Label", resourceCulture);
            }
        }


        internal static string IDS_Import_Symbols_Prompt {
            get {
                return ResourceManager.GetString("IDS_Import_Symbols_Prompt", resourceCulture);
            }
        }


        internal static string IDS_Import_UseFieldsForLayer_Check {
            get {
                return ResourceManager.GetString("IDS_Import_UseFieldsForLayer_Check", resourceCulture);
            }
        }


        internal static string IDS_Import_UseLayerRandomColors_Check {
            get {
                return ResourceManager.GetString("IDS_Import_UseLayerRandomColors_Check", resourceCulture);
            }
        }


        internal static string IDS_InvertCoordinates_Checkbox_Label {
            get {
                return ResourceManager.GetString("IDS_InvertCoordinates_Checkbox_Label", resourceCulture);
            }
        }


        internal static string IDS_InvertCoordinates_Group_Label {
            get {
                return ResourceManager.GetString("IDS_InvertCoordinates_Group_Label", resourceCulture);
            }
        }


        internal static string IDS_Labeling_AppendText_Label {
            get {
                return ResourceManager.GetString("IDS_Labeling_AppendText_Label", resourceCulture);
            }
        }


        internal static string IDS_Labeling_Attributes_Label {
            get {
                return ResourceManager.GetString("IDS_Labeling_Attributes_Label", resourceCulture);
            }
        }


        internal static string IDS_Labeling_Draw_Button_Label {
            get {
                return ResourceManager.GetString("IDS_Labeling_Draw_Button_Label", resourceCulture);
            }
        }


        internal static string IDS_Labeling_Header {
            get {
                return ResourceManager.GetString("IDS_Labeling_Header", resourceCulture);
            }
        }


        internal static string IDS_Labeling_NoGisDataError {
            get {
                return ResourceManager.GetString("IDS_Labeling_NoGisDataError", resourceCulture);
            }
        }


        internal static string IDS_Labeling_Options_OK {
            get {
                return ResourceManager.GetString("IDS_Labeling_Options_OK", resourceCulture);
            }
        }


        internal static string IDS_Labeling_SelEntities_Prompt {
            get {
                return ResourceManager.GetString("IDS_Labeling_SelEntities_Prompt", resourceCulture);
            }
        }


        internal static string IDS_Labeling_Styles_Label {
            get {
                return ResourceManager.GetString("IDS_Labeling_Styles_Label", resourceCulture);
            }
        }


        internal static string IDS_Labeling_TextHeight_Label {
            get {
                return ResourceManager.GetString("IDS_Labeling_TextHeight_Label", resourceCulture);
            }
        }


        internal static string IDS_MiddleAlign {
            get {
                return ResourceManager.GetString("IDS_MiddleAlign", resourceCulture);
            }
        }


        internal static string IDS_MiddleCenter {
            get {
                return ResourceManager.GetString("IDS_MiddleCenter", resourceCulture);
            }
        }


        internal static string IDS_MiddleFit {
            get {
                return ResourceManager.GetString("IDS_MiddleFit", resourceCulture);
            }
        }


        internal static string IDS_MiddleLeft {
            get {
                return ResourceManager.GetString("IDS_MiddleLeft", resourceCulture);
            }
        }


        internal static string IDS_MiddleMid {
            get {
                return ResourceManager.GetString("IDS_MiddleMid", resourceCulture);
            }
        }


        internal static string IDS_MiddleRight {
            get {
                return ResourceManager.GetString("IDS_MiddleRight", resourceCulture);
            }
        }


        internal static string IDS_Operator_Header_Label {
            get {
                return ResourceManager.GetString("IDS_Operator_Header_Label", resourceCulture);
            }
        }


        internal static string IDS_Processing {
            get {
                return ResourceManager.GetString("IDS_Processing", resourceCulture);
            }
        }


        internal static string IDS_Property_Header_Label {
            get {
                return ResourceManager.GetString("IDS_Property_Header_Label", resourceCulture);
            }
        }


        internal static string IDS_Select_Button_Label {
            get {
                return ResourceManager.GetString("IDS_Select_Button_Label", resourceCulture);
            }
        }


        internal static string IDS_Select_Dialog_Label {
            get {
                return ResourceManager.GetString("IDS_Select_Dialog_Label", resourceCulture);
            }
        }


        internal static string IDS_Select_Entities_InvalidType_warning {
            get {
                return ResourceManager.GetString("IDS_Select_Entities_InvalidType_warning", resourceCulture);
            }
        }


        internal static string IDS_Select_Entities_prompt {
            get {
                return ResourceManager.GetString("IDS_Select_Entities_prompt", resourceCulture);
            }
        }


        internal static string IDS_Select_Header_Label {
            get {
                return ResourceManager.GetString("IDS_Select_Header_Label", resourceCulture);
            }
        }


        internal static string IDS_SelectByArea_prompt {
            get {
                return ResourceManager.GetString("IDS_SelectByArea_prompt", resourceCulture);
            }
        }


        internal static string IDS_SelectTable_dlg_Header {
            get {
                return ResourceManager.GetString("IDS_SelectTable_dlg_Header", resourceCulture);
            }
        }


        internal static string IDS_ServersCfg_btn_tooltip {
            get {
                return ResourceManager.GetString("IDS_ServersCfg_btn_tooltip", resourceCulture);
            }
        }


        internal static string IDS_Table_Category_Label {
            get {
                return ResourceManager.GetString("IDS_Table_Category_Label", resourceCulture);
            }
        }


        internal static string IDS_Table_DataType_Boolean {
            get {
                return ResourceManager.GetString("IDS_Table_DataType_Boolean", resourceCulture);
            }
        }


        internal static string IDS_Table_DataType_DateTime {
            get {
                return ResourceManager.GetString("IDS_Table_DataType_DateTime", resourceCulture);
            }
        }


        internal static string IDS_Table_DataType_Double {
            get {
                return ResourceManager.GetString("IDS_Table_DataType_Double", resourceCulture);
            }
        }


        internal static string IDS_Table_DataType_Integer {
            get {
                return ResourceManager.GetString("IDS_Table_DataType_Integer", resourceCulture);
            }
        }


        internal static string IDS_Table_DataType_String {
            get {
                return ResourceManager.GetString("IDS_Table_DataType_String", resourceCulture);
            }
        }


        internal static string IDS_Table_Label {
            get {
                return ResourceManager.GetString("IDS_Table_Label", resourceCulture);
            }
        }


        internal static string IDS_Table_NewColumn_Name {
            get {
                return ResourceManager.GetString("IDS_Table_NewColumn_Name", resourceCulture);
            }
        }


        internal static string IDS_Table_NewTable_Name {
            get {
                return ResourceManager.GetString("IDS_Table_NewTable_Name", resourceCulture);
            }
        }


        internal static string IDS_Table_NoSHXData_Error {
            get {
                return ResourceManager.GetString("IDS_Table_NoSHXData_Error", resourceCulture);
            }
        }


        internal static string IDS_Table_Position_Prompt {
            get {
                return ResourceManager.GetString("IDS_Table_Position_Prompt", resourceCulture);
            }
        }


        internal static string IDS_Table_ProgressMessage {
            get {
                return ResourceManager.GetString("IDS_Table_ProgressMessage", resourceCulture);
            }
        }


        internal static string IDS_Table_SelEntities_Prompt1 {
            get {
                return ResourceManager.GetString("IDS_Table_SelEntities_Prompt1", resourceCulture);
            }
        }


        internal static string IDS_TableAlreadyHasSuchColumn_Error {
            get {
                return ResourceManager.GetString("IDS_TableAlreadyHasSuchColumn_Error", resourceCulture);
            }
        }


        internal static string IDS_TableCreatorDlg_Close_Button {
            get {
                return ResourceManager.GetString("IDS_TableCreatorDlg_Close_Button", resourceCulture);
            }
        }


        internal static string IDS_TableCreatorDlg_Label {
            get {
                return ResourceManager.GetString("IDS_TableCreatorDlg_Label", resourceCulture);
            }
        }


        internal static string IDS_TableCreatorDlg_NewTable_Name {
            get {
                return ResourceManager.GetString("IDS_TableCreatorDlg_NewTable_Name", resourceCulture);
            }
        }


        internal static string IDS_TableCreatorDlg_SelectTable_Label {
            get {
                return ResourceManager.GetString("IDS_TableCreatorDlg_SelectTable_Label", resourceCulture);
            }
        }


        internal static string IDS_TableMover_NewScalePrompt {
            get {
                return ResourceManager.GetString("IDS_TableMover_NewScalePrompt", resourceCulture);
            }
        }


        internal static string IDS_TableMover_Prompt {
            get {
                return ResourceManager.GetString("IDS_TableMover_Prompt", resourceCulture);
            }
        }


        internal static string IDS_TableMover_ScaleKWord {
            get {
                return ResourceManager.GetString("IDS_TableMover_ScaleKWord", resourceCulture);
            }
        }


        internal static string IDS_TableSelectorDlg_Cancel_Button {
            get {
                return ResourceManager.GetString("IDS_TableSelectorDlg_Cancel_Button", resourceCulture);
            }
        }


        internal static string IDS_TableSelectorDlg_OK_Button {
            get {
                return ResourceManager.GetString("IDS_TableSelectorDlg_OK_Button", resourceCulture);
            }
        }


        internal static string IDS_TableSelectorDlg_SelectTable_Label {
            get {
                return ResourceManager.GetString("IDS_TableSelectorDlg_SelectTable_Label", resourceCulture);
            }
        }


        internal static string IDS_TextJustify_Label {
            get {
                return ResourceManager.GetString("IDS_TextJustify_Label", resourceCulture);
            }
        }


        internal static string IDS_TopAlign {
            get {
                return ResourceManager.GetString("IDS_TopAlign", resourceCulture);
            }
        }


        internal static string IDS_TopCenter {
            get {
                return ResourceManager.GetString("IDS_TopCenter", resourceCulture);
            }
        }


        internal static string IDS_TopFit {
            get {
                return ResourceManager.GetString("IDS_TopFit", resourceCulture);
            }
        }


        internal static string IDS_TopLeft {
            get {
                return ResourceManager.GetString("IDS_TopLeft", resourceCulture);
            }
        }


        internal static string IDS_TopMid {
            get {
                return ResourceManager.GetString("IDS_TopMid", resourceCulture);
            }
        }


        internal static string IDS_TopRight {
            get {
                return ResourceManager.GetString("IDS_TopRight", resourceCulture);
            }
        }


        internal static string IDS_Use_Button_Label {
            get {
                return ResourceManager.GetString("IDS_Use_Button_Label", resourceCulture);
            }
        }


        internal static string IDS_Value_Header_Label {
            get {
                return ResourceManager.GetString("IDS_Value_Header_Label", resourceCulture);
            }
        }


        internal static string IDS_Varies {
            get {
                return ResourceManager.GetString("IDS_Varies", resourceCulture);
            }
        }


        internal static string IDS_WFS_Area_MaxValue {
            get {
                return ResourceManager.GetString("IDS_WFS_Area_MaxValue", resourceCulture);
            }
        }


        internal static string IDS_WFS_Area_MinValue {
            get {
                return ResourceManager.GetString("IDS_WFS_Area_MinValue", resourceCulture);
            }
        }


        internal static string IDS_WFS_Area_PromptRange {
            get {
                return ResourceManager.GetString("IDS_WFS_Area_PromptRange", resourceCulture);
            }
        }


        internal static string IDS_WFS_Error_InputValue {
            get {
                return ResourceManager.GetString("IDS_WFS_Error_InputValue", resourceCulture);
            }
        }


        internal static string IDS_WFS_Import_Complete {
            get {
                return ResourceManager.GetString("IDS_WFS_Import_Complete", resourceCulture);
            }
        }


        internal static string IDS_WrongSHPVersion {
            get {
                return ResourceManager.GetString("IDS_WrongSHPVersion", resourceCulture);
            }
        }
    }
}
