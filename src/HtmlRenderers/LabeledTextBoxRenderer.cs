/*
 * Concrete text box renderer that adds nothing to TextBoxRenderer.
 */
using ConvertHTML.Controls;


namespace HtmlRenderers
{
    class LabeledTextBoxRenderer : TextBoxRenderer
    {
        public LabeledTextBoxRenderer(IControl control)
            : base(control)
        { }
    }

}
