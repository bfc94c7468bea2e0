/*
 * Base table renderer. The open tag is a wrapper div followed by a table, and the close tag ends
 * the table and then the div. Content fills them with a header row and one body row, sized by the
 * "ColumnCount" attribute. GridLayout and PlaceholderTableLayout replace Content but keep the tags
 * and the style block.
 */
using System;
using System.Text;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    /// <summary>
    /// グリッドビュークラス
    /// </summary>
    class TableLayout : AlternateRenderer {

        /// <summary>
        /// 画面部品開始tag html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        protected string DivTemplate = @"<div id=""{0}"" name=""{0}"" {1}>{2}";

        /// <summary>
        /// 画面部品開始tag html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        protected string TableTemplate = @"<table id=""{0}"" name=""{1}"" {2}>{3}";

        public TableLayout(IControl control) : base(control) { }

        protected override string BuildOpenTag() {

            // スタイルの指定
            string style = "";

            System.Text.StringBuilder b = new System.Text.StringBuilder();

            // The div gets the id as both id and name, and the table gets the id and GetName. Both
            // style slots are empty.
            b.Append(string.Format(this.DivTemplate, Control.GetId(), style, AlternateRenderer.LineBreak));
            b.Append(string.Format(this.TableTemplate, Control.GetId(), Control.GetName(), style, AlternateRenderer.LineBreak));

            return b.ToString();
        }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            // A ColumnCount of 0 still outputs the leading corner cells, just no column cells.
            int colnum = Control.GetIntAttribute("ColumnCount");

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

            // Each row starts with a fixed empty cell of class MsDataGrid_Col1, placed before any
            // column cells.
            sb.Append("<td class=\"MsDataGrid_Col1\">");
            sb.Append("&nbsp;");
            sb.Append("</td>");
            sb.Append(AlternateRenderer.LineBreak);

            for (int i = 0; i < colnum; i++) {

                // キャプションを取得する
                string searchKey = string.Format("Column{0:00}", i);
                string Caption = "";
                // Keys are zero-based with at least two digits, for example "Column03" and
                // "Column100". The attribute is cast to PropertyBag and its caption read through
                // GetText. An absent entry leaves the cell empty rather than &nbsp;.
                PropertyStores.PropertyBag col = (PropertyStores.PropertyBag)Control.GetObjectAttribute(searchKey);
                if (col != null) {
                    Caption = col.GetText();
                }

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

            sb.Append("<td class=\"MsDataGrid_Col1\">");
            sb.Append("&nbsp;");
            sb.Append("</td>");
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

        protected override string BuildCloseTag() {
            return string.Format("</table>{0}</div>{0}", AlternateRenderer.LineBreak);
        }

        /// <summary>
        /// The border and overflow:auto declarations go to Styles.BuildAbsoluteStyle. Every
        /// "table#" in its result then becomes "div#", so the rules apply to the wrapper div, which
        /// scrolls when the table outgrows it.
        /// </summary>
        protected override string BuildStyleBlock() {

            // Grid2化共通　始まり

            string extraCss = string.Format("    border: solid 1px #97a5b0; {0}" +
                    "    overflow:auto; {0}", AlternateRenderer.LineBreak);

            // Grid2化共通　終わり

            return Styles.BuildAbsoluteStyle(extraCss).Replace("table#", "div#");
        }
    }
}
