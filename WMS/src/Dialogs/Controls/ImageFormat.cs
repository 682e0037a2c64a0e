/*
 * A Windows Forms user control that shows image format extensions in a drop-down list inside a
 * group box, and builds a WMSImage from the chosen entry. Display fills the list from an image
 * collection or a capabilities object and selects the first entry. IsValidFormat then checks that
 * an entry is selected, and shows or clears an error marker beside the list. The two-argument
 * constructor also loads the group label and tooltips through the text provider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GIS.Utils;
using Library;
using System.Globalization;
using Point = System.Drawing.Point;

namespace WMS.Dialogs.Controls
{
    public class ImageFormat : UserControl
    {
        private ErrorProvider errorProvider = new ErrorProvider();
        private ITextProvider _texts;
        private GisImport_Log _log;
        private IContainer components;
        private ComboBox ImageFormats_list;
        private GroupBox format_group;
        private ToolTip toolTip;

        /// <summary>
        /// Builds a new WMSImage from the list's current text each time it is read, so the result
        /// follows the latest selection.
        /// </summary>
        public WMSImage Image
        {
            get
            {
                return WMSImageFactory.Create(ImageFormats_list.Text);
            }
        }
        

        public ImageFormat(GisImport_Log log)
        {
            InitializeComponent();
            Left = DefaultMargin.Left;
            // Anchoring to bottom, left and right keeps the control stretched across its parent's
            // width as the parent resizes.
            Anchor = AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            _log = log;
        }

        /// <summary>
        /// Chains to the log-only constructor first, so the child controls exist before initLabels
        /// sets their texts.
        /// </summary>
        public ImageFormat(ITextProvider texts, GisImport_Log log) : this(log)
        {
            _texts = texts;
            initLabels();
        }

        void initLabels()
        {
            format_group.Text = _texts.get("IDS_image_format_group_label");
            toolTip.SetToolTip(ImageFormats_list, _texts.get("IDS_image_formats_list_tooltip"));
            toolTip.SetToolTip(format_group, _texts.get("IDS_image_format_group_label"));
        }

        public void Display(WMSImages formats)
        {
            // An empty collection leaves the earlier entries and selection as they were instead of
            // clearing the list.
            if (formats.Count == 0)
            {
                return;
            }
            ImageFormats_list.Items.Clear();
            formats.Images.ForEach((n) => { ImageFormats_list.Items.Add(n.Extension()); });

            if (ImageFormats_list.Items == null)
            {
                return;
            }
            // Selecting index 0 lets a freshly filled list pass isFormatCorrect at once.
            ImageFormats_list.SelectedIndex = 0;
        }

        internal void Display(WMSCapabilities capabilities)
        {
            this.Display(capabilities.ImagesFormats);
        }

        internal bool IsValidFormat()
        {
            bool res = true;
            if (!isFormatCorrect())
            {
                SetFormatsError();
                res = false;
            }
            else
            {
                UnSetFormatsError();
            }
            return res;
        }
        public NumberFormatInfo format
        {
            get
            {
                return new NumberFormatInfo();
            }
        }

        bool isFormatCorrect()
        {
            // The list uses the DropDownList style, so its text can only be a listed item; an
            // empty list or no selection counts as invalid.
            if (ImageFormats_list.Items.Count == 0)
            {
                return false;
            }
            if (ImageFormats_list.SelectedIndex < 0)
            {
                return false;
            }
            return true;
        }

        void SetFormatsError()
        {
            errorProvider.SetError(this.ImageFormats_list, _texts.get("IDS_WMS_image_formats_format_error"));
        }
        void UnSetFormatsError()
        {
            // Passing null removes the error icon from the list.
            errorProvider.SetError(this.ImageFormats_list, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The tooltip was created with components as its container, so disposing
                // components also releases the tooltip.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ImageFormats_list = new ComboBox();
            format_group = new GroupBox();
            toolTip = new ToolTip(components);
            format_group.SuspendLayout();
            SuspendLayout();
            // 
            // ImageFormats_list
            // 
            ImageFormats_list.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ImageFormats_list.DropDownStyle = ComboBoxStyle.DropDownList;
            ImageFormats_list.FormattingEnabled = true;
            ImageFormats_list.Location = new Point(6, 14);
            ImageFormats_list.Name = "ImageFormats_list";
            ImageFormats_list.Size = new Size(159, 21);
            ImageFormats_list.TabIndex = 5;
            // 
            // format_group
            // 
            format_group.Controls.Add(ImageFormats_list);
            format_group.Location = new Point(0, 0);
            format_group.Name = "format_group";
            format_group.Size = new Size(171, 41);
            format_group.TabIndex = 8;
            format_group.TabStop = false;
            format_group.Text = "_format";
            // 
            // toolTip
            // 
            toolTip.AutomaticDelay = 100;
            // 
            // ImageFormat
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(format_group);
            Name = "ImageFormat";
            Size = new Size(503, 48);
            format_group.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
