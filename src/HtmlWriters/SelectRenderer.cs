/*
 * Renders a combo or list box as a <select> with one <option> per entry in the control's Items. It
 * is closed by </select> and styled with the absolute style from Styles.
 */
using System.Text;
using ConvertHTML.Controls;
using FormResources;

namespace HtmlWriters {
    /// <summary>
    /// コンボボックスクラス
    /// </summary>
    class SelectRenderer : ControlRenderer {

        /// <summary>
        /// 画面部品html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        private string selectFormat = @"<select id=""{0}"" name=""{1}"" {2}>{3}";

        public SelectRenderer(IControl control) : base(control) { }

        protected override string RenderBody() {

            string style = "";
            // Only a ListBox gets size="2", which shows it as a two-row list instead of a
            // drop-down.
            if (Control.GetControlType() == ControlTypes.ControlType.ListBox) {

                // スタイルの指定
                style = "size=\"2\" ";
            }

            return string.Format(this.selectFormat, Control.GetId(), Control.GetName(), style, ControlRenderer.LineBreak);
        }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            // The control must be a SelectControl; otherwise the cast throws InvalidCastException.
            SelectControl g = (SelectControl)Control;
            foreach (string item in g.Items) {

                fb.Append("<option>");
                fb.Append(item);
                fb.Append("</option>");
                fb.Append(ControlRenderer.LineBreak);
            }

            // リストが未定義の場合
            if (fb.Length == 0) {

                // With no items, one option is still produced, holding the control's name.
                fb.Append("<option>");
                fb.Append(g.GetName());
                fb.Append("</option>");
                fb.Append(ControlRenderer.LineBreak);
            }

            return fb.ToString();
        }

        protected override string RenderFooter() {

            return string.Format("</select>{0}", ControlRenderer.LineBreak);
        }

        protected override string RenderStyleBlock() {

            return Styles.GetAbsoluteStyle();
        }
    }
}
