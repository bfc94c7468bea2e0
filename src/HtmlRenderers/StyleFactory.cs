/*
 * Picks the renderer for one control from its reported control type and returns it through the
 * IRenderInfo interface. Each case builds a new renderer around the same control, several types
 * share one renderer class, and any type without a case falls to UnknownElement.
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
            // UnknownElement.
            switch (control.GetControlType())
            {
                case ControlTypes.ControlType.CommandButton:
                    factory = new TextElement(control);
                    break;
                case ControlTypes.ControlType.CheckBox:
                    factory = new DivRenderer(control);
                    break;
                case ControlTypes.ControlType.TextBox:
                    factory = new DivLayout(control);
                    break;
                case ControlTypes.ControlType.Label:
                    factory = new LabelRenderer(control);
                    break;
                case ControlTypes.ControlType.Spin:
                    factory = new ListLayout(control);
                    break;
                case ControlTypes.ControlType.Picture:
                    factory = new LabeledTextBoxRenderer(control);
                    break;
                case ControlTypes.ControlType.ScrollBar:
                    factory = new BasicLayout(control);
                    break;
                case ControlTypes.ControlType.ToggleButton:
                    factory = new PanelLayout(control);
                    break;
                // Both option button types produce the same RadioElement output.
                case ControlTypes.ControlType.OptionButton:
                    factory = new RadioElement(control);
                    break;
                case ControlTypes.ControlType.OptionButton2:
                    factory = new RadioElement(control);
                    break;
                // Both image area types share InputRenderer.
                case ControlTypes.ControlType.ImageArea:
                    factory = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.ImageArea2:
                    factory = new InputRenderer(control);
                    break;
                case ControlTypes.ControlType.InputForm:
                    factory = new SelectRenderer(control);
                    break;
                // Both tab types use DivBodyElement, which writes an input and its label inside a
                // div whose id ends in "-body".
                case ControlTypes.ControlType.TabControlTab:
                    factory = new DivBodyElement(control);
                    break;
                case ControlTypes.ControlType.TabstripTab:
                    factory = new DivBodyElement(control);
                    break;
                // PaddingArea uses LegendFieldsetElement, which writes a fieldset and adds a
                // legend only for a non-empty caption.
                case ControlTypes.ControlType.PaddingArea:
                    factory = new LegendFieldsetElement(control);
                    break;
                case ControlTypes.ControlType.ImagePopArea:
                    factory = new TabLayout(control);
                    break;
                case ControlTypes.ControlType.SideMenu:
                    factory = new GridLayout(control);
                    break;
                // The rotated input form is rendered exactly like InputForm.
                case ControlTypes.ControlType.InputFormRotate:
                    factory = new SelectRenderer(control);
                    break;
                case ControlTypes.ControlType.PageNumberButton:
                    factory = new TableLayout(control);
                    break;
                case ControlTypes.ControlType.NextPageButton:
                    factory = new PlaceholderTableLayout(control);
                    break;
                // CounterArea shares DivLayout with TextBox.
                case ControlTypes.ControlType.CounterArea:
                    factory = new DivLayout(control);
                    break;
                // UserForm uses AnchorElement, which writes a link whose href and text both come
                // from the Text attribute.
                case ControlTypes.ControlType.UserForm:
                    factory = new AnchorElement(control);
                    break;
                case ControlTypes.ControlType.ListBox:
                    factory = new HiddenElement(control);
                    break;

                // Unmapped types still get a renderer, so callers need no null check.
                default:
                    factory = new UnknownElement(control);
                    break;
            }
            return factory;
        }
    }
}
