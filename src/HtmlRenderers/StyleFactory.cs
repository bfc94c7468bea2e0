/*
 * Picks the renderer for one control from its reported control type and returns it through the
 * IRenderInfo interface. Each case builds a new renderer around the same control, several types
 * share one renderer class, and any type without a case falls to NoStyleRenderer.
 */
namespace HtmlRenderers
{
    using RenderContracts;
    using ConvertHTML.Controls;

    /// <summary>Rendererの生成クラス</summary>
    class StyleFactory
    {
        /// <summary>
        /// Controlに対する変換を行うRendererを返す
        /// </summary>
        /// <param name="control">Controlオブジェクト</param>
        /// <returns>汎用制御</returns>
        public static IRenderInfo CreateElement(IControl control)
        {

            // Every branch assigns, so the method never returns null.
            IRenderInfo renderer = null;
            // Only GetControlType decides the renderer; a type without its own case gets
            // NoStyleRenderer.
            switch (control.GetControlType())
            {
                case ControlTypes.ControlType.Form:
                    renderer = new FormRenderer(control);
                    break;
                case ControlTypes.ControlType.UserControl:
                    renderer = new DivRenderer(control);
                    break;
                case ControlTypes.ControlType.PictureBox:
                    renderer = new DivLayout(control);
                    break;
                case ControlTypes.ControlType.Label:
                    renderer = new LabelRenderer(control);
                    break;
                case ControlTypes.ControlType.ImDate:
                    renderer = new DateRenderer(control);
                    break;
                case ControlTypes.ControlType.ImMask:
                    renderer = new LabeledTextBoxRenderer(control);
                    break;
                case ControlTypes.ControlType.ImNumber:
                    renderer = new SimpleTextRenderer(control);
                    break;
                case ControlTypes.ControlType.ImText:
                    renderer = new TextRenderer(control);
                    break;
                // Both InputMan time and postal types produce the same PlainTextBoxRenderer output.
                case ControlTypes.ControlType.ImTime:
                    renderer = new PlainTextBoxRenderer(control);
                    break;
                case ControlTypes.ControlType.ImPostal:
                    renderer = new PlainTextBoxRenderer(control);
                    break;
                // TextBox and CommandButton share InputRenderer.
                case ControlTypes.ControlType.TextBox:
                    renderer = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.CommandButton:
                    renderer = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.ComboBox:
                    renderer = new SelectRenderer(control);
                    break;
                // CheckBox and OptionButton use DivBodyElement, which writes an input and its label inside a
                // div whose id ends in "-body".
                case ControlTypes.ControlType.CheckBox:
                    renderer = new DivBodyElement(control);
                    break;
                case ControlTypes.ControlType.OptionButton:
                    renderer = new DivBodyElement(control);
                    break;
                // Frame uses LegendFieldsetElement, which writes a fieldset and adds a
                // legend only for a non-empty caption.
                case ControlTypes.ControlType.Frame:
                    renderer = new LegendFieldsetElement(control);
                    break;
                case ControlTypes.ControlType.Tab:
                    renderer = new TabLayout(control);
                    break;
                case ControlTypes.ControlType.Spread:
                    renderer = new GridLayout(control);
                    break;
                // ListBox is rendered exactly like ComboBox.
                case ControlTypes.ControlType.ListBox:
                    renderer = new SelectRenderer(control);
                    break;
                case ControlTypes.ControlType.DataGrid:
                    renderer = new TableLayout(control);
                    break;
                case ControlTypes.ControlType.FlexGrid:
                    renderer = new PlaceholderTableLayout(control);
                    break;
                // ListView shares DivLayout with PictureBox.
                case ControlTypes.ControlType.ListView:
                    renderer = new DivLayout(control);
                    break;
                // Link uses AnchorElement, which writes a link whose href and text both come
                // from the Text attribute.
                case ControlTypes.ControlType.Link:
                    renderer = new AnchorElement(control);
                    break;
                case ControlTypes.ControlType.MaskText:
                    renderer = new MaskRenderer(control);
                    break;

                // Unmapped types still get a renderer, so callers need no null check.
                default:
                    renderer = new NoStyleRenderer(control);
                    break;
            }
            return renderer;
        }
    }
}
