/*
 * Picks the renderer for one control from its reported control type and returns it through the
 * IRenderInfo interface. Each case builds a new renderer around the same control, several types
 * share one renderer class, and any type without a case falls to NoStyleRenderer.
 */
namespace HtmlRenderers
{
    using RenderContracts;
    using ConvertHTML.Controls;

    /// <summary>Factoryの生成クラス</summary>
    class StyleFactory
    {
        /// <summary>
        /// Controlに対する変換を行うFactoryを返す
        /// </summary>
        /// <param name="control">Controlオブジェクト</param>
        /// <returns>汎用制御</returns>
        public static IRenderInfo CreateElement(IControl control)
        {

            // Every branch assigns, so the method never returns null.
            IRenderInfo factory = null;
            // Only GetControlType decides the renderer; a type without its own case gets
            // NoStyleRenderer.
            switch (control.GetControlType())
            {
                case ControlTypes.ControlType.Form:
                    factory = new FormRenderer(control);
                    break;
                case ControlTypes.ControlType.UserControl:
                    factory = new DivRenderer(control);
                    break;
                case ControlTypes.ControlType.PictureBox:
                    factory = new DivLayout(control);
                    break;
                case ControlTypes.ControlType.Label:
                    factory = new LabelRenderer(control);
                    break;
                case ControlTypes.ControlType.ImDate:
                    factory = new DateRenderer(control);
                    break;
                case ControlTypes.ControlType.ImMask:
                    factory = new LabeledTextBoxRenderer(control);
                    break;
                case ControlTypes.ControlType.ImNumber:
                    factory = new SimpleTextRenderer(control);
                    break;
                case ControlTypes.ControlType.ImText:
                    factory = new TextRenderer(control);
                    break;
                // Both InputMan time and postal types produce the same PlainTextBoxRenderer output.
                case ControlTypes.ControlType.ImTime:
                    factory = new PlainTextBoxRenderer(control);
                    break;
                case ControlTypes.ControlType.ImPostal:
                    factory = new PlainTextBoxRenderer(control);
                    break;
                // TextBox and CommandButton share InputRenderer.
                case ControlTypes.ControlType.TextBox:
                    factory = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.CommandButton:
                    factory = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.ComboBox:
                    factory = new SelectRenderer(control);
                    break;
                // CheckBox and OptionButton use DivBodyElement, which writes an input and its label inside a
                // div whose id ends in "-body".
                case ControlTypes.ControlType.CheckBox:
                    factory = new DivBodyElement(control);
                    break;
                case ControlTypes.ControlType.OptionButton:
                    factory = new DivBodyElement(control);
                    break;
                // Frame uses LegendFieldsetElement, which writes a fieldset and adds a
                // legend only for a non-empty caption.
                case ControlTypes.ControlType.Frame:
                    factory = new LegendFieldsetElement(control);
                    break;
                case ControlTypes.ControlType.Tab:
                    factory = new TabLayout(control);
                    break;
                case ControlTypes.ControlType.Spread:
                    factory = new GridLayout(control);
                    break;
                // ListBox is rendered exactly like ComboBox.
                case ControlTypes.ControlType.ListBox:
                    factory = new SelectRenderer(control);
                    break;
                case ControlTypes.ControlType.DataGrid:
                    factory = new TableLayout(control);
                    break;
                case ControlTypes.ControlType.FlexGrid:
                    factory = new PlaceholderTableLayout(control);
                    break;
                // ListView shares DivLayout with PictureBox.
                case ControlTypes.ControlType.ListView:
                    factory = new DivLayout(control);
                    break;
                // Link uses AnchorElement, which writes a link whose href and text both come
                // from the Text attribute.
                case ControlTypes.ControlType.Link:
                    factory = new AnchorElement(control);
                    break;
                case ControlTypes.ControlType.MaskText:
                    factory = new MaskRenderer(control);
                    break;

                // Unmapped types still get a renderer, so callers need no null check.
                default:
                    factory = new NoStyleRenderer(control);
                    break;
            }
            return factory;
        }
    }
}
