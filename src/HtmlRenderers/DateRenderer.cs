/*
 * Renders date controls through TextBoxRenderer unchanged, adding no behavior.
 */
using ConvertHTML.Controls;

namespace HtmlRenderers {
    class DateRenderer : TextBoxRenderer {

        public DateRenderer(IControl control) : base(control) { }
    }
}
