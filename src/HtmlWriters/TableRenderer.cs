/*
 * Base table renderer. RenderBody opens a wrapper div and then a table, and RenderFooter closes
 * the table before the div. Content fills them with a header row and one body row, sized by the
 * "ColumnCount" attribute. GridTableRenderer replaces Content and keeps the rest.
 */
using System;
using System.Text;
using ConvertHTML.Controls;

namespace HtmlWriters {
    /// <summary>
    /// Grid2クラス
    /// </summary>
    class TableRenderer : ControlRenderer {

        /// <summary>
        /// 画面部品開始tag html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        protected string DivTemplate = "<div id=\"{0}\" name=\"{0}\" {1}>{2}";

        /// <summary>
        /// 画面部品開始tag html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        protected string TableTemplate = "<table id=\"{0}\" name=\"{1}\" {2}>{3}";

        public TableRenderer(IControl control) : base(control) { }

        protected override string RenderBody() {

            // スタイルの指定
            string style = "";

            System.Text.StringBuilder b = new System.Text.StringBuilder();

            // The div uses the id as both id and name, and the table uses the id and GetName. Both
            // style slots are empty.
            b.Append(string.Format(this.DivTemplate, Control.GetId(), style, ControlRenderer.LineBreak));
            b.Append(string.Format(this.TableTemplate, Control.GetId(), Control.GetName(), style, ControlRenderer.LineBreak));

            return b.ToString();
        }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            // A ColumnCount of 0 still leaves the leading corner cell in each row, with no column
            // cells.
            int colnum = Control.GetIntAttribute("ColumnCount");

            fb.Append(this.BuildHeader(colnum));
            fb.Append(this.BuildBody(colnum));

            return fb.ToString();
        }

        private string BuildHeader(int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<thead>");
            sb.Append(ControlRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(ControlRenderer.LineBreak);

            // Every row opens with a fixed empty cell of class MsDataGrid_Col1.
            sb.Append("<td class=\"MsDataGrid_Col1\">");
            sb.Append("&nbsp;");
            sb.Append("</td>");
            sb.Append(ControlRenderer.LineBreak);

            for (int i = 0; i < colnum; i++) {

                // キャプションを取得する
                string searchKey = string.Format("Column{0:00}", i);
                string Caption = "";
                // Keys are zero-based with at least two digits, such as "Column05". The attribute
                // is cast to PropertyFiles.CellValue and its text read through GetCaption. A
                // missing entry gives an empty cell rather than &nbsp;.
                PropertyFiles.CellValue col = (PropertyFiles.CellValue)Control.GetObjectAttribute(searchKey);
                if (col != null) {
                    Caption = col.GetCaption();
                }

                sb.Append("<td>");
                sb.Append(Caption);
                sb.Append("</td>");
                sb.Append(ControlRenderer.LineBreak);
            }

            sb.Append("</tr>");
            sb.Append(ControlRenderer.LineBreak);

            sb.Append("</thead>");
            sb.Append(ControlRenderer.LineBreak);

            return sb.ToString();
        }

        private string BuildBody(int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<tbody>");
            sb.Append(ControlRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(ControlRenderer.LineBreak);

            sb.Append("<td class=\"MsDataGrid_Col1\">");
            sb.Append("&nbsp;");
            sb.Append("</td>");
            sb.Append(ControlRenderer.LineBreak);

            for (int i = 0; i < colnum; i++) {

                string spc = "&nbsp;";
                sb.Append("<td>");
                sb.Append(spc);
                sb.Append("</td>");
                sb.Append(ControlRenderer.LineBreak);
            }
            sb.Append("</tr>");
            sb.Append(ControlRenderer.LineBreak);

            sb.Append("</tbody>");
            sb.Append(ControlRenderer.LineBreak);

            return sb.ToString();
        }

        protected override string RenderFooter() {
            return string.Format("</table>{0}</div>{0}", ControlRenderer.LineBreak);
        }

        /// <summary>
        /// The border and overflow:auto declarations go to Styles.GetAbsoluteStyleWith. Each
        /// "table#" in the result is rewritten to "div#", so the wrapper div carries them and
        /// scrolls when the table is larger.
        /// </summary>
        protected override string RenderStyleBlock() {

            // Grid2化共通　始まり

            string extraCss = string.Format("    border: solid 1px #97a5b0; {0}" +
                    "    overflow:auto; {0}", ControlRenderer.LineBreak);

            // Grid2化共通　終わり

            return Styles.GetAbsoluteStyleWith(extraCss).Replace("table#", "div#");
        }
    }
}
