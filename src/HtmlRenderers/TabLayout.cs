/*
 * Renders a tab control whose child controls are its pages. BuildTabs builds two strings side by
 * side, a <ul> of tab links and a body div holding one div per page, and places the list first.
 * Each link target "#id-tabN" matches its page div's id. Each page's own children are moved down
 * by the header height before being rendered into its div. BuildStyleBlock sizes the body and tab
 * captions from the control's height, width, page count and "tabsperrow".
 */
using System.Collections.Generic;
using System.Text;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    /// <summary>
    /// タブコントロールクラス
    /// </summary>
    class TabLayout : AlternateRenderer {

        /// <summary>
        /// 拡張ページコントロールの高さ
        /// ※定数扱いの意味で大文字で書いています
        /// </summary>
        private const int BA_TABS_HIGH_HEADER = 20 ;

        /// <summary>
        /// 画面部品html記述書式の短縮型
        /// </summary>
        private string divFormat = @"<div id=""{0}"" name=""{0}"" {1}>{2}";

        /// <summary>
        /// ヘッダ要素html記述書式
        /// </summary>
        private string tabItemFormat = @"<li><a href=""#{0}-tab{1}""><span>{2}</span></a></li>{3}";

        public TabLayout(IControl control) : base(control) { }

        protected override string BuildOpenTag() {

            // スタイルの指定
            string style = "";

            // The format uses the id for both the id and name attributes, and the style slot is
            // left empty.
            return string.Format(this.divFormat, Control.GetId(), style, AlternateRenderer.LineBreak);
        }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            fb.Append(this.BuildTabs());

            return fb.ToString();
        }

        private string BuildTabs() {

            int tabnum;

            StringBuilder d = new StringBuilder();
            // h collects the page bodies. It is appended only after d's list is closed, so the
            // links precede the pages in the output.
            StringBuilder h = new StringBuilder();

            /* start ul */
            d.Append("<ul>");
            d.Append(AlternateRenderer.LineBreak);

            /* start tab body */
            h.Append(string.Format("<div id=\"{0}-body\" name=\"{0}-Body\">{1}"
                    , Control.GetId(), AlternateRenderer.LineBreak));

            List<IControl> tabs = Control.GetChildren();
            // Tab numbers start at 0 and follow the order of GetChildren, so the Nth child becomes
            // "tabN" in both its link and its page div. The page div's id uses GetId while its
            // name uses GetName.
            for (tabnum = 0; tabnum < tabs.Count; tabnum++) {

                IControl tab = tabs[tabnum];
                string tabCaption = tab.GetStringAttribute("Text");

                /* tab list */
                d.Append(string.Format(this.tabItemFormat
                        , Control.GetId(), tabnum, tabCaption, AlternateRenderer.LineBreak));

                /* start tab */
                h.Append(string.Format(@"<div id=""{0}-tab{2}"" name=""{1}-tab{2}"">{3}"
                            , Control.GetId(), Control.GetName(), tabnum, AlternateRenderer.LineBreak));
                h.Append(this.BuildTabControls(tab));

                /* end tab */
                h.Append("</div>");
                h.Append(AlternateRenderer.LineBreak);
            }

            /* end tab body */
            h.Append("</div>");
            h.Append(AlternateRenderer.LineBreak);

            /* end ul */
            d.Append("</ul>");
            d.Append(AlternateRenderer.LineBreak);

            d.Append(h.ToString());

            return d.ToString();
        }

        private string BuildTabControls(IControl page) {

            StringBuilder sb = new StringBuilder();

            foreach (IControl control in page.GetChildren()) {

                // The shifted top is written back to the child through SetAttribute before GetHtml
                // reads it, so the child renders 20 lower. Because the change stays on the child,
                // each further call adds another 20.
                control.SetAttribute("top", control.GetTop() + TabLayout.BA_TABS_HIGH_HEADER);

                sb.Append(control.GetHtml());
            }
            return sb.ToString();
        }

        protected override string BuildCloseTag() {

            return string.Format("</div>{0}", AlternateRenderer.LineBreak);
        }

        protected override string BuildStyleBlock() {

            string extraCss = "";

            // The body height is the control height minus 18; for example, 200 gives 182.
            int h1 = Control.GetHeight() - 18;
            int w1 = Control.GetWidth();

            int tabCount = Control.GetChildren().Count;

            int title_width = 0;
            int tabsperrow = Control.GetIntAttribute("tabsperrow");
            // No pages, or a tabsperrow of 0, is treated as 3, so the division below never divides
            // by zero.
            if (tabCount == 0) {
                tabCount = 3;
            }
            if (tabsperrow == 0) {
                tabsperrow = 3;
            }

            // The caption width is the control width divided among the tabs of one row, minus 26,
            // using integer division. For width 300 with 4 pages and 3 per row, this gives 300 / 3
            // - 26 = 74; with 2 pages it gives 300 / 2 - 26 = 124.
            if (tabsperrow >= tabCount) {
                title_width = w1 / tabCount;
            }
            else {
                title_width = w1 / tabsperrow;
            }

            title_width -= 26;


            StringBuilder b = new StringBuilder();

            // The control's positioned style comes first, with no extra declarations. It is
            // followed by rules for the body, the tab list items and the caption spans, all scoped
            // by the control id.
            b.Append(Styles.BuildPositionedStyle(extraCss));

            b.Append(string.Format("div#{0}-body ", Control.GetId()));
            b.Append("{");
            b.Append(AlternateRenderer.LineBreak);
            b.Append(string.Format("    border-left: 1px solid #97a5b0; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    border-bottom: 1px solid #97a5b0; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    border-right: 1px solid #97a5b0; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    height: {0}px; {1}", h1, AlternateRenderer.LineBreak));
            b.Append(string.Format("    width: {0}px; {1}", w1, AlternateRenderer.LineBreak));
            b.Append(string.Format("    margin-left:0px; {0}", AlternateRenderer.LineBreak));
            b.Append("}");
            b.Append(AlternateRenderer.LineBreak);

            b.Append(string.Format("#{0} .ui-tabs-nav li ", Control.GetId()));
            b.Append("{");
            b.Append(AlternateRenderer.LineBreak);
            b.Append(string.Format("    float: left; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    margin: 0 0 0 1px; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    min-width: {0}px; {1}", title_width, AlternateRenderer.LineBreak));
            b.Append("}");
            b.Append(AlternateRenderer.LineBreak);

            b.Append(string.Format("#{0} .ui-tabs-nav a span ", Control.GetId()));
            b.Append("{");
            b.Append(AlternateRenderer.LineBreak);
            b.Append(string.Format("    width: {0}px; {1}", title_width, AlternateRenderer.LineBreak));
            b.Append(string.Format("    min-width: {0}px; {1}", title_width, AlternateRenderer.LineBreak));
            b.Append(string.Format("    height: 18px; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    min-height: 18px; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    padding-top: 2px; {0}", AlternateRenderer.LineBreak));
            b.Append(string.Format("    padding-right: 0; {0}", AlternateRenderer.LineBreak));
            b.Append("}");
            b.Append(AlternateRenderer.LineBreak);

            string backColor = Styles.BackColorDeclaration();
            // Only whether BackColorDeclaration returns any text matters. The panel rule then
            // writes fixed colours rather than that text.
            if (backColor.Length > 0) {

                b.Append(string.Format("#{0} .ui-tabs-panel", Control.GetId()));
                b.Append("{");
                b.Append(AlternateRenderer.LineBreak);
                b.Append(string.Format("    border-top: 1px solid #97a5b0; {0}", AlternateRenderer.LineBreak));
                b.Append(string.Format("    padding: 1em 8px; {0}", AlternateRenderer.LineBreak));
                b.Append(string.Format("    background: #fff; {0}", AlternateRenderer.LineBreak));
                b.Append(string.Format("    background-color: #C1C9FF {0};", AlternateRenderer.LineBreak));
                b.Append("}");
                b.Append(AlternateRenderer.LineBreak);
            }
            return b.ToString();
        }

    }
}
