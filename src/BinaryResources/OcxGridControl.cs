/*
 * Handles a grid-style control's "ocxstate" property. It stores the column captions and column
 * widths as numbered attributes, and fills in MaxCols from the caption count when neither MaxCols
 * nor VisibleCols is non-zero.
 */
namespace BinaryResources
{
    using RenderContracts;
    using HtmlRenderers;
    using PropertyContracts;
    using ConvertHTML.Controls;

    using System;
    using System.Collections.Generic;

    class OcxGridControl : ControlNode
    {
        public OcxGridControl(IControl control, string path) : base(control, path) {}

        /// <summary>
        /// 特殊な属性を処理する
        /// <param name="vs">属性</param>
        /// </summary>
        protected override void ApplyPropertyParts(string[] vs)
        {
            if ("ocxstate".Equals(vs[0].Trim().ToLower()))
            {
                ResourceStringReader captionReader = new ResourceStringReader();

                List<string> captions = captionReader.ReadCaptions(vs[1].Trim());

                int loop;
                for (loop = 0; loop < captions.Count; loop++)
                {
                    // Keys are zero-padded to three digits: caption_col000, caption_col001 and so
                    // on.
                    string captionKey = string.Format("caption_col{0:000}", loop);
                    Attributes[captionKey] = captions[loop];
                }

                IPropertyReader fontReader = GetFont();
                string fontSize = "";
                // Without a font, an empty size is passed to the width calculator.
                if (fontReader != null)
                {
                    fontSize = fontReader.GetSize();
                }
                ColumnWidthCalculator widthCalculator = new ColumnWidthCalculator(fontSize);
                // The widths use the same trimmed reference as the captions, so both lists
                // describe the same resource.
                List<string> widths = widthCalculator.ReadColumnWidths(vs[1].Trim());

                for (loop = 0; loop < widths.Count; loop++)
                {
                    string widthKey = string.Format("width_col{0:000}", loop);
                    Attributes[widthKey] = widths[loop];
                }

                int maxCols = GetIntAttribute("MaxCols");
                if (maxCols == 0) {
                    maxCols = GetIntAttribute("VisibleCols");
                }
                // VisibleCols is consulted only for this test; MaxCols is set to the caption count
                // only when both are 0, so three captions give MaxCols 3.
                if (maxCols == 0)
                {
                    SetAttribute("MaxCols", captions.Count);
                }
            }
        }
    }
}
