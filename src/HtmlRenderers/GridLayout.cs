/*
 * Renders a grid control's header and body rows inside the wrapper that TableLayout opens and
 * closes. Content reads the column count and two header flags from the control's attributes. It
 * calls BuildHeader only when column headers are shown, and always calls BuildBody. Both builders
 * read widths from the "width_colNNN" attributes, so a width of "0" hides the same column in
 * header and body. The body is always a single placeholder row.
 */
using System;
using System.Text;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    /// <summary>
    /// グリッドビュークラス
    /// </summary>
    class GridLayout : TableLayout {

        /// <summary>
        /// ヘッダ出力フラグ
        /// </summary>
        private bool displayColHeaders = true;

        /// <summary>
        /// Like displayColHeaders, this defaults to true and is overwritten only when the control
        /// has the attribute. As an instance field, a value set by one Content call remains for
        /// later ones.
        /// </summary>
        private bool displayRowHeaders = true;

        public GridLayout(IControl control) : base(control) { }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            // 列数は MaxCols があればそちらを優先する。
            // ・VC.NET Fileter の制約上、列数より VisibleCols のほうが最大になる場合がある。
            int colnum = Control.GetIntAttribute("MaxCols");
            // Only a MaxCols of 0 falls back to VisibleCols.
            if (colnum == 0) {
                colnum = Control.GetIntAttribute("VisibleCols");
            }
            int rownum = Control.GetIntAttribute("MaxRows");

            // 行、列固定のプロパティが設定されていれば取得しておく
            string tc = (string)Control.GetObjectAttribute("DisplayRowHeaders");
            // Presence is checked first as an object, so a missing entry keeps the default true
            // instead of being read as a boolean.
            if (tc != null) {
                this.displayRowHeaders = Control.GetBoolAttribute("DisplayRowHeaders");
            }
            tc = (string)Control.GetObjectAttribute("DisplayColHeaders");
            if (tc != null) {
                this.displayColHeaders = Control.GetBoolAttribute("DisplayColHeaders");
            }
        
            if (this.displayColHeaders) {
                // ヘッダ行の出力
                fb.Append(this.BuildHeader(colnum));
            }

            fb.Append(this.BuildBody(rownum, colnum));

            return fb.ToString();
        }

        private string BuildHeader(int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<thead>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(AlternateRenderer.LineBreak);

            // 行出力の場合
            if (displayRowHeaders) {
                // With row headers on, an empty corner cell comes first, so caption cells line up
                // with the body cells that follow the row-header cell.
                sb.Append("<td class=\"MsDataGrid_Col1\">");
                sb.Append("&nbsp;");
                sb.Append("</td>");
                sb.Append(AlternateRenderer.LineBreak);
            }

            for (int i = 0; i < colnum; i++) {

                // キャプションの取得
                string searchKey = string.Format("caption_col{0:000}", i);
                // Keys are zero-based with three digits, so column 7 reads "caption_col007" and
                // "width_col007". An empty caption becomes &nbsp;.
                string colCaption = Control.GetStringAttribute(searchKey);
                if (colCaption.Length == 0) {
                    colCaption = "&nbsp;";
                }

                sb.Append("<td");

                // 列幅の取得
                searchKey = string.Format("width_col{0:000}", i);
                string width = Control.GetStringAttribute(searchKey);
                // An empty width adds no style and "0" hides the column. Any other value is used
                // as pixels; for example, "64" gives style="width:64px;".
                if (width.Length > 0) {
                    if ("0".Equals(width)) {
                        sb.Append(" style=\"display:none;\"");
                    }
                    else {
                        sb.Append(string.Format(@" style=""width:{0}px;""", width));
                    }
                }

                sb.Append(">");
                sb.Append(colCaption);
                sb.Append("</td>");
                sb.Append(AlternateRenderer.LineBreak);
            }

            sb.Append("</tr>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("</thead>");
            sb.Append(AlternateRenderer.LineBreak);
            
            return sb.ToString();
        }

        private string BuildBody(int rownum, int colnum) {

            StringBuilder sb = new StringBuilder();

            sb.Append("<tbody>");
            sb.Append(AlternateRenderer.LineBreak);

            sb.Append("<tr>");
            sb.Append(AlternateRenderer.LineBreak);

            if (displayRowHeaders) {

                sb.Append("<td>");
                sb.Append("&nbsp;");
                sb.Append("</td>");
                sb.Append(AlternateRenderer.LineBreak);
            }

            for (int i = 0; i < colnum; i++) {

                // Each body cell holds one ideographic space (U+3000).
                string t  = "\u3000";
                sb.Append("<td");

                // 列幅の取得
                string searchKey = string.Format("width_col{0:000}", i);
                string width = Control.GetStringAttribute(searchKey);
                if (width.Length > 0 && "0".Equals(width)) {

                    sb.Append(" style=\"display:none;\"");
                }

                sb.Append(">");
                sb.Append(t);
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
