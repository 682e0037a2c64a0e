/*
 * Provides a group box with two editable combo boxes for image width and height, both filled with
 * the same preset sizes. The chosen or typed text is read back as integers through W and H.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Library;
using Point = System.Drawing.Point;

namespace WMS.Dialogs.Controls
{
    // The map's width and height in pixels: one of the sizes offered, or a number typed.
    public class ImageSize : GroupBox
    {
        /// <summary>
        /// Fixed pixel positions place width at 6, an "x" label at 84 and height at 100 inside the
        /// 183-wide group.
        /// </summary>
        readonly ComboBox width = new ComboBox { Name = "width", Location = new Point(6, 14), Width = 75 };
        readonly ComboBox height = new ComboBox { Name = "height", Location = new Point(100, 14), Width = 75 };

        public ImageSize(ITextProvider texts, List<int> sizes)
        {
            Text = texts.get("IDS_image_size_group_label");
            Size = new Size(183, 41);
            Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            var tip = new ToolTip();
            tip.SetToolTip(width, texts.get("IDS_image_sizeX_edit_tooltip"));
            tip.SetToolTip(height, texts.get("IDS_image_sizeY_edit_tooltip"));
            foreach (var box in new[] { width, height })
            {
                box.Items.AddRange(sizes.Select(s => s.ToString()).ToArray());
                // With an empty list no item is selected and the text starts empty, so W and H
                // read 0.
                if (sizes.Count > 0) box.SelectedIndex = 0;
            }
            Controls.AddRange(new Control[] { width, new Label { Text = "x", Location = new Point(84, 17), Size = new Size(14, 16) }, height });
        }

        // 0 when the text is not a whole number.
        public int W => int.TryParse(width.Text, out int w) ? w : 0;
        /// <summary>
        /// H parses like W: "512" gives 512, while "512px" or "" gives 0.
        /// </summary>
        public int H => int.TryParse(height.Text, out int h) ? h : 0;
    }
}
