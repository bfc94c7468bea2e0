/*
 * Chooses the HTML renderer for a control from its control type alone; the type name and the class
 * of the control play no part.
 */
namespace HtmlWriters {
    class RendererFactory {
        public RendererFactory() {
        }
        /// <summary>
        /// Every branch assigns a renderer, so the result is never null. Several types share a
        /// renderer class: TextBox and CommandButton use InputRenderer, ComboBox and ListBox use
        /// SelectRenderer, CheckBox and OptionButton use DivWrapperElement, and ImTime and ImPostal
        /// use PlainTextBoxRenderer. ControlBuilder marks unrecognised VB types as PictureBox, so
        /// those controls reach DivWriter rather than the default branch. Any type that has no case
        /// here gets EmptyElement. A new control type therefore needs its own case here, or it
        /// silently falls through to EmptyElement.
        /// </summary>
        public static RenderContracts.IRenderInfo CreateRenderer(ConvertHTML.Controls.IControl control) {
            RenderContracts.IRenderInfo renderer = null;
            switch (control.GetControlType()) {
                case ConvertHTML.Controls.ControlTypes.ControlType.Form:
                    renderer = new FormWriter(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.UserControl:
                    renderer = new DivElement(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.PictureBox:
                    renderer = new DivWriter(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Label:
                    renderer = new LabelRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImDate:
                    renderer = new DateRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImMask:
                    renderer = new TextBoxRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImNumber:
                    renderer = new SimpleTextRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImText:
                    renderer = new TextRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImTime:
                    renderer = new PlainTextBoxRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImPostal:
                    renderer = new PlainTextBoxRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.TextBox:
                    renderer = new InputRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.CommandButton:
                    renderer = new InputRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ComboBox:
                    renderer = new SelectRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.CheckBox:
                    renderer = new DivWrapperElement(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.OptionButton:
                    renderer = new DivWrapperElement(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Frame:
                    renderer = new FieldsetElement(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Tab:
                    renderer = new TabStripRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Spread:
                    renderer = new GridTableRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ListBox:
                    renderer = new SelectRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.DataGrid:
                    renderer = new TableRenderer(control);
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.FlexGrid:
                    renderer = new TableWriter(control);
                    break;
                default:
                    renderer = new EmptyElement(control);
                    break;
            }
            return renderer;
        }
    }
}
