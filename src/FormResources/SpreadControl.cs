/*
 * Adds spread-specific handling to the property parsing of ControlModel: when the spreaddesigner
 * property is parsed, its reference value is read twice, once for column captions and once for
 * column widths, and each result is stored in Properties under a key numbered by column.
 */
namespace FormResources {
    class SpreadControl : ControlModel {
        public SpreadControl(ConvertHTML.Controls.IControl parent, string basePath) : base(parent, basePath) {
        }
        protected override void OnPropertyParsed(string[] values) {
            // The key match ignores case and surrounding spaces; every other property passes
            // through here without any effect.
            if ("spreaddesigner".Equals(values[0].Trim().ToLower())) {
                SpreadCaptionReader captionReader = new SpreadCaptionReader(BasePath);
                System.Collections.Generic.List<string> captions = captionReader.ReadCaptions(values[1].Trim());
                int index;
                string captionKey;
                for (index = 0; index < captions.Count; index++) {
                    // Column keys are padded to three digits and start at zero, so index 7 is
                    // stored as "caption_col007".
                    captionKey = string.Format("caption_col{0:000}", index);
                    Properties[captionKey] = captions[index];
                }
                PropertyContracts.IPropertyReader fontReader = GetFont();
                // When the control has no font, an empty size is passed to the width reader.
                string fontSize = "";
                if (fontReader != null) {
                    fontSize = fontReader.GetSize();
                }
                SpreadWidthReader widthReader = new SpreadWidthReader(BasePath, fontSize);
                System.Collections.Generic.List<string> widths = widthReader.ReadColumnWidths(values[1].Trim());
                for (int column = 0; column < widths.Count; column++) {
                    string widthKey = string.Format("width_col{0:000}", column);
                    Properties[widthKey] = widths[column];
                }
            }
        }
    }
}
