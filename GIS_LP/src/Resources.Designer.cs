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
        
        internal static string IDS_Area_PromptRange {
            get {
                return ResourceManager.GetString("IDS_Area_PromptRange", resourceCulture);
            }
        }
        
        internal static string IDS_Area_SelectCoordinate {
            get {
                return ResourceManager.GetString("IDS_Area_SelectCoordinate", resourceCulture);
            }
        }
        
        internal static string IDS_AreaSelector_Prompt1 {
            get {
                return ResourceManager.GetString("IDS_AreaSelector_Prompt1", resourceCulture);
            }
        }
        
        internal static string IDS_AreaSelector_Prompt2 {
            get {
                return ResourceManager.GetString("IDS_AreaSelector_Prompt2", resourceCulture);
            }
        }
        
        internal static string IDS_Button_Cancel {
            get {
                return ResourceManager.GetString("IDS_Button_Cancel", resourceCulture);
            }
        }
        
        internal static string IDS_Button_Close {
            get {
                return ResourceManager.GetString("IDS_Button_Close", resourceCulture);
            }
        }
        
        internal static string IDS_Button_Insert {
            get {
                return ResourceManager.GetString("IDS_Button_Insert", resourceCulture);
            }
        }
        
        internal static string IDS_Button_SelectArea {
            get {
                return ResourceManager.GetString("IDS_Button_SelectArea", resourceCulture);
            }
        }
        
        internal static string IDS_Button_SelectArea_tooltip {
            get {
                return ResourceManager.GetString("IDS_Button_SelectArea_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Button_SetVisibleArea {
            get {
                return ResourceManager.GetString("IDS_Button_SetVisibleArea", resourceCulture);
            }
        }
        
        internal static string IDS_Button_SetVisibleArea_tooltip {
            get {
                return ResourceManager.GetString("IDS_Button_SetVisibleArea_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Button_VisibleArea {
            get {
                return ResourceManager.GetString("IDS_Button_VisibleArea", resourceCulture);
            }
        }
        
        internal static string IDS_Button_VisibleArea_tooltip {
            get {
                return ResourceManager.GetString("IDS_Button_VisibleArea_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_CRC_Select_button {
            get {
                return ResourceManager.GetString("IDS_CRC_Select_button", resourceCulture);
            }
        }
        
        internal static string IDS_CRC_Select_Header {
            get {
                return ResourceManager.GetString("IDS_CRC_Select_Header", resourceCulture);
            }
        }
        
        internal static string IDS_CRS_selection_error {
            get {
                return ResourceManager.GetString("IDS_CRS_selection_error", resourceCulture);
            }
        }
        
        internal static string IDS_CRSGroup_label {
            get {
                return ResourceManager.GetString("IDS_CRSGroup_label", resourceCulture);
            }
        }
        
        internal static string IDS_DataGroup_label {
            get {
                return ResourceManager.GetString("IDS_DataGroup_label", resourceCulture);
            }
        }
        
        internal static string IDS_DataReverse_btn_label {
            get {
                return ResourceManager.GetString("IDS_DataReverse_btn_label", resourceCulture);
            }
        }
        
        internal static string IDS_DataReverse_btn_tooltip {
            get {
                return ResourceManager.GetString("IDS_DataReverse_btn_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Export_Header {
            get {
                return ResourceManager.GetString("IDS_Export_Header", resourceCulture);
            }
        }
        
        internal static string IDS_Export_Type_Label {
            get {
                return ResourceManager.GetString("IDS_Export_Type_Label", resourceCulture);
            }
        }
        
        internal static string IDS_falied_to_connect {
            get {
                return ResourceManager.GetString("IDS_falied_to_connect", resourceCulture);
            }
        }
        
        internal static string IDS_image_format_group_label {
            get {
                return ResourceManager.GetString("IDS_image_format_group_label", resourceCulture);
            }
        }
        
        internal static string IDS_image_formats_list_tooltip {
            get {
                return ResourceManager.GetString("IDS_image_formats_list_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_image_size_group_label {
            get {
                return ResourceManager.GetString("IDS_image_size_group_label", resourceCulture);
            }
        }
        
        internal static string IDS_image_sizeX_edit_tooltip {
            get {
                return ResourceManager.GetString("IDS_image_sizeX_edit_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_image_sizeY_edit_tooltip {
            get {
                return ResourceManager.GetString("IDS_image_sizeY_edit_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Data_invalid_tooltip {
            get {
                return ResourceManager.GetString("IDS_Import_Data_invalid_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Data_tooltip {
            get {
                return ResourceManager.GetString("IDS_Import_Data_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Import_GisData_isUnofficial {
            get {
                return ResourceManager.GetString("IDS_Import_GisData_isUnofficial", resourceCulture);
            }
        }
        
        internal static string IDS_Import_GisData_isUnofficial_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Import_GisData_isUnofficial_Tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_Import_GisData_Unofficial_group {
            get {
                return ResourceManager.GetString("IDS_Import_GisData_Unofficial_group", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Header {
            get {
                return ResourceManager.GetString("IDS_Import_Header", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Settings_group {
            get {
                return ResourceManager.GetString("IDS_Import_Settings_group", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Settings_Load_btn_label {
            get {
                return ResourceManager.GetString("IDS_Import_Settings_Load_btn_label", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Settings_Load_btn_label1 {
            get {
                return ResourceManager.GetString("IDS_Import_Settings_Load_btn_label1", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Settings_Save_btn_label {
            get {
                return ResourceManager.GetString("IDS_Import_Settings_Save_btn_label", resourceCulture);
            }
        }
        
        internal static string IDS_Import_Settings_Save_btn_label1 {
            get {
                return ResourceManager.GetString("IDS_Import_Settings_Save_btn_label1", resourceCulture);
            }
        }
        
        internal static string IDS_Localization_error {
            get {
                return ResourceManager.GetString("IDS_Localization_error", resourceCulture);
            }
        }
        
        internal static string IDS_Path_Page_Description {
            get {
                return ResourceManager.GetString("IDS_Path_Page_Description", resourceCulture);
            }
        }
        
        internal static string IDS_Path_Page_Header {
            get {
                return ResourceManager.GetString("IDS_Path_Page_Header", resourceCulture);
            }
        }
        
        internal static string IDS_RangeGroup_label {
            get {
                return ResourceManager.GetString("IDS_RangeGroup_label", resourceCulture);
            }
        }
        
        internal static string IDS_server_group_label {
            get {
                return ResourceManager.GetString("IDS_server_group_label", resourceCulture);
            }
        }
        
        internal static string IDS_Server_Validation_message {
            get {
                return ResourceManager.GetString("IDS_Server_Validation_message", resourceCulture);
            }
        }
        
        internal static string IDS_Servers_list_tooltip {
            get {
                return ResourceManager.GetString("IDS_Servers_list_tooltip", resourceCulture);
            }
        }
        
        internal static string IDS_ServersCfg_btn_tooltip {
            get {
                return ResourceManager.GetString("IDS_ServersCfg_btn_tooltip", resourceCulture);
            }
        }
    }
}
