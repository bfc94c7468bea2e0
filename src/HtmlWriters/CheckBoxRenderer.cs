using ConvertHTML.Controls;

namespace HtmlWriters {
    class CheckBoxRenderer : TextControlRenderer {

        public CheckBoxRenderer(IControl control) : base(control) { }
    }
}
