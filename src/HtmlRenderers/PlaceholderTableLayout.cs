/*
 * Renders one header row and one body row of &nbsp; cells. It reuses TableLayout's wrapper tags
 * and style block but replaces its Content. Unlike TableLayout, it has no leading row-header cell,
 * no captions and no widths.
 */
using System.Text;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    /// <summary>
    /// フレックスグリッドクラス
    /// </summary>
    class PlaceholderTableLayout : TableLayout {

        public PlaceholderTableLayout(IControl control) : base(control) { }


        /// <summary>
        /// Overrides TableLayout.Content, which would otherwise read ColumnCount and emit captions
        /// from the ColumnNN attributes.
        /// </summary>
        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            int colnum = Control.GetIntAttribute("Cols");
            // A Cols value of 0 yields two columns. A negative value yields no cells, since the
            // loops never run.
            if (colnum == 0) {
                colnum = 2;
            }

            // Header and body always come out with the same number of cells.
            fb.Append(this.BuildHeader(colnum));
            fb.Append(this.BuildBody(colnum));

            return fb.ToString();
        }

        private string BuildHeader(int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<thead>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(AlternateRenderer.LineBreak);

            for (int i = 0; i < colnum; i++) {

                string Caption = "&nbsp;";

                sb.Append("<td>");
                sb.Append(Caption);
                sb.Append("</td>");
                sb.Append(AlternateRenderer.LineBreak);
            }

            sb.Append("</tr>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("</thead>");
            sb.Append(AlternateRenderer.LineBreak);

            return sb.ToString();
        }

        private string BuildBody(int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<tbody>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(AlternateRenderer.LineBreak);

            for (int i = 0; i < colnum; i++) {

                string spc = "&nbsp;";

                sb.Append("<td>");
                sb.Append(spc);
                sb.Append("</td>");
                sb.Append(AlternateRenderer.LineBreak);
            }
            sb.Append("</tr>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("</tbody>");
            sb.Append(AlternateRenderer.LineBreak);

            return sb.ToString();
        }
    }
}
