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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVBERO.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string IDS_AddButtonTooltip {
            get {
                return ResourceManager.GetString("IDS_AddButtonTooltip", resourceCulture);
            }
        }
        
        internal static string IDS_AddToBlock_OnlyBlockIsValidForThisOperation {
            get {
                return ResourceManager.GetString("IDS_AddToBlock_OnlyBlockIsValidForThisOperation", resourceCulture);
            }
        }
        
        internal static string IDS_Area_Column_Header {
            get {
                return ResourceManager.GetString("IDS_Area_Column_Header", resourceCulture);
            }
        }
        
        internal static string IDS_AsDescription_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsDescription_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_AskForDiameter_Prompt {
            get {
                return ResourceManager.GetString("IDS_AskForDiameter_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_AskForLightCnt_Prompt {
            get {
                return ResourceManager.GetString("IDS_AskForLightCnt_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_AsLine_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsLine_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_AsPoint_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsPoint_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_AsPolygon_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsPolygon_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_AsPolyline_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsPolyline_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_AsSymbol_KWORD {
            get {
                return ResourceManager.GetString("IDS_AsSymbol_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_ATP_LicenseExpired {
            get {
                return ResourceManager.GetString("IDS_ATP_LicenseExpired", resourceCulture);
            }
        }
        
        internal static string IDS_ATP_LicenseExpiring {
            get {
                return ResourceManager.GetString("IDS_ATP_LicenseExpiring", resourceCulture);
            }
        }
        
        internal static string IDS_Cancel {
            get {
                return ResourceManager.GetString("IDS_Cancel", resourceCulture);
            }
        }
        
        internal static string IDS_CircleSketch_Position_Prompt {
            get {
                return ResourceManager.GetString("IDS_CircleSketch_Position_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_CircleSketch_Size_Prompt {
            get {
                return ResourceManager.GetString("IDS_CircleSketch_Size_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_ClearButtonTooltip {
            get {
                return ResourceManager.GetString("IDS_ClearButtonTooltip", resourceCulture);
            }
        }
        
        internal static string IDS_CollapseAllCoordinates {
            get {
                return ResourceManager.GetString("IDS_CollapseAllCoordinates", resourceCulture);
            }
        }
        
        internal static string IDS_ColumnHide {
            get {
                return ResourceManager.GetString("IDS_ColumnHide", resourceCulture);
            }
        }
        
        internal static string IDS_ColumnSeparator {
            get {
                return ResourceManager.GetString("IDS_ColumnSeparator", resourceCulture);
            }
        }
        
        internal static string IDS_ColumnShow {
            get {
                return ResourceManager.GetString("IDS_ColumnShow", resourceCulture);
            }
        }
        
        internal static string IDS_DecPrecision {
            get {
                return ResourceManager.GetString("IDS_DecPrecision", resourceCulture);
            }
        }
        
        internal static string IDS_DecSeparator {
            get {
                return ResourceManager.GetString("IDS_DecSeparator", resourceCulture);
            }
        }
        
        internal static string IDS_description_Prompt {
            get {
                return ResourceManager.GetString("IDS_description_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_DrawDoubleLine_KWORD {
            get {
                return ResourceManager.GetString("IDS_DrawDoubleLine_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_DrawPolygon_KWORD {
            get {
                return ResourceManager.GetString("IDS_DrawPolygon_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_DrawPolyline_KWORD {
            get {
                return ResourceManager.GetString("IDS_DrawPolyline_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_Egba_desc_drugi_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egba_desc_drugi_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egba_desc_pierwszy_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egba_desc_pierwszy_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbl_desc_drugi_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbl_desc_drugi_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbl_desc_pierwszy_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbl_desc_pierwszy_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbn_desc_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbn_desc_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbp_desc_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbp_desc_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_AboveGround_KWORD {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_AboveGround_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_bottomLevel_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_bottomLevel_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_budynek_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_budynek_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_mode_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_mode_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_topLevel_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_topLevel_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egbu_desc_UnderGround_KWORD {
            get {
                return ResourceManager.GetString("IDS_Egbu_desc_UnderGround_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_Egby_desc_Prompt {
            get {
                return ResourceManager.GetString("IDS_Egby_desc_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egde_descPrompt {
            get {
                return ResourceManager.GetString("IDS_Egde_descPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egje_descPrompt {
            get {
                return ResourceManager.GetString("IDS_Egje_descPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egkk_descPrompt {
            get {
                return ResourceManager.GetString("IDS_Egkk_descPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egoe_descPrompt {
            get {
                return ResourceManager.GetString("IDS_Egoe_descPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_EGPG_KWord_stable {
            get {
                return ResourceManager.GetString("IDS_EGPG_KWord_stable", resourceCulture);
            }
        }
        
        internal static string IDS_EGPG_KWord_unstable {
            get {
                return ResourceManager.GetString("IDS_EGPG_KWord_unstable", resourceCulture);
            }
        }
        
        internal static string IDS_EGPG_Type_Prompt {
            get {
                return ResourceManager.GetString("IDS_EGPG_Type_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Egug_descPrompt {
            get {
                return ResourceManager.GetString("IDS_Egug_descPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_Expand_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Expand_Tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_ExportCategoryLabel {
            get {
                return ResourceManager.GetString("IDS_ExportCategoryLabel", resourceCulture);
            }
        }
        
        internal static string IDS_Find_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Find_Tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_FrontMeasure_cmd {
            get {
                return ResourceManager.GetString("IDS_FrontMeasure_cmd", resourceCulture);
            }
        }
        
        internal static string IDS_GRGG_Prompt {
            get {
                return ResourceManager.GetString("IDS_GRGG_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Group {
            get {
                return ResourceManager.GetString("IDS_Group", resourceCulture);
            }
        }
        
        internal static string IDS_GRPP_Prompt {
            get {
                return ResourceManager.GetString("IDS_GRPP_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_GRWW_Prompt {
            get {
                return ResourceManager.GetString("IDS_GRWW_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Hardening_promp {
            get {
                return ResourceManager.GetString("IDS_Hardening_promp", resourceCulture);
            }
        }
        
        internal static string IDS_InsertDescription_Prompt {
            get {
                return ResourceManager.GetString("IDS_InsertDescription_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_InsertPoint_Prompt {
            get {
                return ResourceManager.GetString("IDS_InsertPoint_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_InsertPoint_Rotation_Prompt {
            get {
                return ResourceManager.GetString("IDS_InsertPoint_Rotation_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Lamp_Position_prompt {
            get {
                return ResourceManager.GetString("IDS_Lamp_Position_prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Lamp_Rotation_prompt {
            get {
                return ResourceManager.GetString("IDS_Lamp_Rotation_prompt", resourceCulture);
            }
        }
        
        internal static string IDS_LampDraw_KWORD {
            get {
                return ResourceManager.GetString("IDS_LampDraw_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_Length_Column_Header {
            get {
                return ResourceManager.GetString("IDS_Length_Column_Header", resourceCulture);
            }
        }
        
        internal static string IDS_MapEraseReactor_prompt {
            get {
                return ResourceManager.GetString("IDS_MapEraseReactor_prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Name_Column_Header {
            get {
                return ResourceManager.GetString("IDS_Name_Column_Header", resourceCulture);
            }
        }
        
        internal static string IDS_Okragly_KWORD {
            get {
                return ResourceManager.GetString("IDS_Okragly_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_OTDA_KWORD {
            get {
                return ResourceManager.GetString("IDS_OTDA_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_OTDT_A_KWORD {
            get {
                return ResourceManager.GetString("IDS_OTDT_A_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_OTDT_B_KWORD {
            get {
                return ResourceManager.GetString("IDS_OTDT_B_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_Otwp_Prompt {
            get {
                return ResourceManager.GetString("IDS_Otwp_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Otws_Prompt {
            get {
                return ResourceManager.GetString("IDS_Otws_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_PickPolygonBegin_Prompt {
            get {
                return ResourceManager.GetString("IDS_PickPolygonBegin_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_PickPolygonNextPoint_Prompt {
            get {
                return ResourceManager.GetString("IDS_PickPolygonNextPoint_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_PickPolylineBegin_Prompt {
            get {
                return ResourceManager.GetString("IDS_PickPolylineBegin_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_PickPolylineNextPoint_Prompt {
            get {
                return ResourceManager.GetString("IDS_PickPolylineNextPoint_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Point {
            get {
                return ResourceManager.GetString("IDS_Point", resourceCulture);
            }
        }
        
        internal static string IDS_PolygonInvalidInput_Error {
            get {
                return ResourceManager.GetString("IDS_PolygonInvalidInput_Error", resourceCulture);
            }
        }
        
        internal static string IDS_Polyline {
            get {
                return ResourceManager.GetString("IDS_Polyline", resourceCulture);
            }
        }
        
        internal static string IDS_Prostokatny_KWORD {
            get {
                return ResourceManager.GetString("IDS_Prostokatny_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_RectSketch_Position_Prompt {
            get {
                return ResourceManager.GetString("IDS_RectSketch_Position_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_RectSketch_Rotation_Prompt {
            get {
                return ResourceManager.GetString("IDS_RectSketch_Rotation_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_RectSketch_Size_Prompt {
            get {
                return ResourceManager.GetString("IDS_RectSketch_Size_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_ResetBasePoint_PromptForPoint {
            get {
                return ResourceManager.GetString("IDS_ResetBasePoint_PromptForPoint", resourceCulture);
            }
        }
        
        internal static string IDS_ResetBasePoint_SelectBlockPrompt {
            get {
                return ResourceManager.GetString("IDS_ResetBasePoint_SelectBlockPrompt", resourceCulture);
            }
        }
        
        internal static string IDS_ResetBasePoint_SelectBlockReject {
            get {
                return ResourceManager.GetString("IDS_ResetBasePoint_SelectBlockReject", resourceCulture);
            }
        }
        
        internal static string IDS_ResetBasePoint_SelectOneBlock {
            get {
                return ResourceManager.GetString("IDS_ResetBasePoint_SelectOneBlock", resourceCulture);
            }
        }
        
        internal static string IDS_RunMe_Choose {
            get {
                return ResourceManager.GetString("IDS_RunMe_Choose", resourceCulture);
            }
        }
        
        internal static string IDS_RunMe_NothingFound_warning {
            get {
                return ResourceManager.GetString("IDS_RunMe_NothingFound_warning", resourceCulture);
            }
        }
        
        internal static string IDS_RunMe_prompt {
            get {
                return ResourceManager.GetString("IDS_RunMe_prompt", resourceCulture);
            }
        }
        
        internal static string IDS_Save {
            get {
                return ResourceManager.GetString("IDS_Save", resourceCulture);
            }
        }
        
        internal static string IDS_Select_Column_Label {
            get {
                return ResourceManager.GetString("IDS_Select_Column_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SelectBottomSlope_Prompt {
            get {
                return ResourceManager.GetString("IDS_SelectBottomSlope_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SelectElements {
            get {
                return ResourceManager.GetString("IDS_SelectElements", resourceCulture);
            }
        }
        
        internal static string IDS_SelectLineRejectMessage {
            get {
                return ResourceManager.GetString("IDS_SelectLineRejectMessage", resourceCulture);
            }
        }
        
        internal static string IDS_SelectLineToDescribe_Prompt {
            get {
                return ResourceManager.GetString("IDS_SelectLineToDescribe_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SelectPolygon_KWORD {
            get {
                return ResourceManager.GetString("IDS_SelectPolygon_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_SelectPolygon_Prompt {
            get {
                return ResourceManager.GetString("IDS_SelectPolygon_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SelectPolygonRejectMessage {
            get {
                return ResourceManager.GetString("IDS_SelectPolygonRejectMessage", resourceCulture);
            }
        }
        
        internal static string IDS_SelectSlopeRejectMessage {
            get {
                return ResourceManager.GetString("IDS_SelectSlopeRejectMessage", resourceCulture);
            }
        }
        
        internal static string IDS_SelectTopSlope_Prompt {
            get {
                return ResourceManager.GetString("IDS_SelectTopSlope_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SettingsLabel {
            get {
                return ResourceManager.GetString("IDS_SettingsLabel", resourceCulture);
            }
        }
        
        internal static string IDS_StairsBegin_Prompt {
            get {
                return ResourceManager.GetString("IDS_StairsBegin_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_StairsDirection_Prompt {
            get {
                return ResourceManager.GetString("IDS_StairsDirection_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_KWord_HighestVoltage {
            get {
                return ResourceManager.GetString("IDS_SUEP_KWord_HighestVoltage", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_KWord_HighVoltage {
            get {
                return ResourceManager.GetString("IDS_SUEP_KWord_HighVoltage", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_KWord_LowVoltage {
            get {
                return ResourceManager.GetString("IDS_SUEP_KWord_LowVoltage", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_KWord_MidVoltage {
            get {
                return ResourceManager.GetString("IDS_SUEP_KWord_MidVoltage", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_KWord_underground {
            get {
                return ResourceManager.GetString("IDS_SUEP_KWord_underground", resourceCulture);
            }
        }
        
        internal static string IDS_SUEP_Type_Prompt {
            get {
                return ResourceManager.GetString("IDS_SUEP_Type_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SUGP_mode_Prompt {
            get {
                return ResourceManager.GetString("IDS_SUGP_mode_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SUKP_mode_Prompt {
            get {
                return ResourceManager.GetString("IDS_SUKP_mode_Prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SUPW_Kwadratowy_KWORD {
            get {
                return ResourceManager.GetString("IDS_SUPW_Kwadratowy_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_SUPW_Okragly_KWORD {
            get {
                return ResourceManager.GetString("IDS_SUPW_Okragly_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_SUPW_Prostokatny_KWORD {
            get {
                return ResourceManager.GetString("IDS_SUPW_Prostokatny_KWORD", resourceCulture);
            }
        }
        
        internal static string IDS_SUTP_KWord_overhead {
            get {
                return ResourceManager.GetString("IDS_SUTP_KWord_overhead", resourceCulture);
            }
        }
        
        internal static string IDS_SUTP_KWord_underground {
            get {
                return ResourceManager.GetString("IDS_SUTP_KWord_underground", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_add_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_add_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_CantRemoveGroup {
            get {
                return ResourceManager.GetString("IDS_SwitchView_CantRemoveGroup", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_clean_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_clean_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_CleanConfirm {
            get {
                return ResourceManager.GetString("IDS_SwitchView_CleanConfirm", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_CleanConfirm_format {
            get {
                return ResourceManager.GetString("IDS_SwitchView_CleanConfirm_format", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_Confirm {
            get {
                return ResourceManager.GetString("IDS_SwitchView_Confirm", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_Dlg_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_Dlg_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_InvalidGroupSelection {
            get {
                return ResourceManager.GetString("IDS_SwitchView_InvalidGroupSelection", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_InvalidOperation {
            get {
                return ResourceManager.GetString("IDS_SwitchView_InvalidOperation", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_LayerRemoveConfirmFormat {
            get {
                return ResourceManager.GetString("IDS_SwitchView_LayerRemoveConfirmFormat", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_layers_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_layers_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_remove_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_remove_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_reset_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_reset_Label", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_ResetConfirm {
            get {
                return ResourceManager.GetString("IDS_SwitchView_ResetConfirm", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_ResetConfirm_prompt {
            get {
                return ResourceManager.GetString("IDS_SwitchView_ResetConfirm_prompt", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_SelectLayerToAdd {
            get {
                return ResourceManager.GetString("IDS_SwitchView_SelectLayerToAdd", resourceCulture);
            }
        }
        
        internal static string IDS_SwitchView_views_Label {
            get {
                return ResourceManager.GetString("IDS_SwitchView_views_Label", resourceCulture);
            }
        }
        
        internal static string IDS_ViewCategoryLabel {
            get {
                return ResourceManager.GetString("IDS_ViewCategoryLabel", resourceCulture);
            }
        }
        
        internal static string IDS_ZWGeo_LicenseExpired {
            get {
                return ResourceManager.GetString("IDS_ZWGeo_LicenseExpired", resourceCulture);
            }
        }
        
        internal static string IDS_ZWGeo_LicenseExpiring {
            get {
                return ResourceManager.GetString("IDS_ZWGeo_LicenseExpiring", resourceCulture);
            }
        }
    }
}
