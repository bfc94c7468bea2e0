using ConvertHTML.Controls;

namespace HtmlRenderers {
    class BasicLayout : TextBoxRenderer {

        public BasicLayout(IControl control) : base(control) { }
    }
}
