/*
 * Renders a tab strip whose pages and contents are described by numbered string attributes rather
 * than by child structure. BuildTabs reads "tabcaption(N)" for N = 0, 1, and so on, stopping at
 * the first empty caption. Each page's link goes into a <ul>, and its div goes into a body builder
 * appended after the list. BuildTabControls fills each page by matching the names listed under
 * "tab(N).control(M)" against the strip's children. The style block sizes captions from the "tabs"
 * and "tabsperrow" attributes.
 */
using System;
using System.Text;
using ConvertHTML.Controls;

namespace HtmlWriters {
    /// <summary>
    /// タブコントロールクラス
    /// </summary>
    class TabStripRenderer : ControlRenderer {

        /// <summary>
        /// 画面部品html記述書式の短縮型
        /// </summary>
        private string divFormat = @"<div id=""{0}"" name=""{0}"" {1}>{2}";

        /// <summary>
        /// ヘッダ要素html記述書式
        /// </summary>
        private string tabItemFormat = @"<li><a href=""#{0}-tab{1}""><span>{2}</span></a></li>{3}";

        public TabStripRenderer(IControl control) : base(control) { }

        protected override string RenderBody() {

            // スタイルの指定
            string style = "";

            // The id fills both the id and name attributes, and no inline style is written.
            return string.Format(this.divFormat, Control.GetId(), style, ControlRenderer.LineBreak);
        }

        protected override string Content() {

            StringBuilder fb = new StringBuilder();

            fb.Append(this.BuildTabs());

            return fb.ToString();
        }

        private string BuildTabs() {

            string captionKey;
            int tabnum;

            StringBuilder d = new StringBuilder();
            // Page bodies collect in h, which goes after the closed list, so links precede pages
            // in the output.
            StringBuilder h = new StringBuilder();

            /* start ul */
            d.Append("<ul>");
            d.Append(ControlRenderer.LineBreak);

            /* start tab body */
            h.Append(string.Format("<div id=\"{0}-body\" name=\"{0}-Body\">{1}", Control.GetId(), ControlRenderer.LineBreak));

            tabnum = 0;
            while (true) {
                captionKey = string.Format("tabcaption({0})", tabnum);
                string tabCaption = Control.GetStringAttribute(captionKey);
                // A gap ends the list: if "tabcaption(1)" is empty, "tabcaption(2)" is never read.
                // The href, page div id and page div name all use the same N.
                if ("".Equals(tabCaption)) {
                    break;
                }

                /* tab list */
                d.Append(string.Format(this.tabItemFormat, Control.GetId(), tabnum, tabCaption, ControlRenderer.LineBreak));

                /* start tab */
                h.Append(string.Format(@"<div id=""{0}-tab{2}"" name=""{1}-tab{2}"">{3}"
                            , Control.GetId(), Control.GetName(), tabnum, ControlRenderer.LineBreak));
                h.Append(this.BuildTabControls(tabnum));

                /* end tab */
                h.Append("</div>");
                h.Append(ControlRenderer.LineBreak);

                tabnum++;
            }

            /* end tab body */
            h.Append("</div>");
            h.Append(ControlRenderer.LineBreak);

            /* end ul */
            d.Append("</ul>");
            d.Append(ControlRenderer.LineBreak);

            d.Append(h.ToString());

            return d.ToString();
        }

        private string BuildTabControls(int tabnum) {

            string controlKey;
            int controlNumber;

            StringBuilder sb = new StringBuilder();

            controlNumber = 0;
            while (true) {
                controlKey = string.Format("tab({0}).control({1})"
                        , tabnum, controlNumber);

                string contName = Control.GetStringAttribute(controlKey);
                // The same stopping rule applies within a page. Names are read from
                // "tab(N).control(0)" upward until the first empty one.
                if ("".Equals(contName)) {
                    break;
                }

                // Each name is matched against the children by GetName, and only the first child
                // with that name is rendered. A name with no match adds nothing, and the scan
                // moves on to the next number. Children are rendered as they are, with no change
                // to their top.
                foreach (IControl target in Control.GetChildren()) {

                    if (contName.Equals(target.GetName())) {

                        sb.Append(target.GetHtml());
                        break;
                    }
                }

                controlNumber++;
            }

            return sb.ToString();
        }

        protected override string RenderFooter() {

            return string.Format("</div>{0}", ControlRenderer.LineBreak);
        }

        protected override string RenderStyleBlock() {

            string extraCss = "";

            // The body height is the control height minus 18; for example, 200 gives 182.
            int h1 = Control.GetHeight() - 18;
            int w1 = Control.GetWidth();

            int title_width = 0;
            // The caption width uses the "tabs" attribute, not the number of captions found by
            // BuildTabs. A 0 in either attribute becomes 3, so the division never divides by zero.
            int maxtab = Control.GetIntAttribute("tabs");
            int tabsperrow = Control.GetIntAttribute("tabsperrow");
            if (maxtab == 0) {
                maxtab = 3;
            }
            if (tabsperrow == 0) {
                tabsperrow = 3;
            }

            // This uses integer division over the tabs of one row, minus 26. For width 300, tabs 4
            // and tabsperrow 3 give 300 / 3 - 26 = 74, while tabs 2 gives 300 / 2 - 26 = 124.
            if (tabsperrow >= maxtab) {
                title_width = w1 / maxtab;
            }
            else {
                title_width = w1 / tabsperrow;
            }

            title_width -= 26;


            StringBuilder b = new StringBuilder();

            // The control's positioned style, with no extra declarations, precedes the body, list
            // item and caption span rules, all scoped by the control id.
            b.Append(Styles.GetPositionStyleWith(extraCss));

            b.Append(string.Format("div#{0}-body ", Control.GetId()));
            b.Append("{");
            b.Append(ControlRenderer.LineBreak);
            b.Append(string.Format("    border-left: 1px solid #97a5b0; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    border-bottom: 1px solid #97a5b0; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    border-right: 1px solid #97a5b0; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    height: {0}px; {1}", h1, ControlRenderer.LineBreak));
            b.Append(string.Format("    width: {0}px; {1}", w1, ControlRenderer.LineBreak));
            b.Append(string.Format("    margin-left:0px; {0}", ControlRenderer.LineBreak));
            b.Append("}");
            b.Append(ControlRenderer.LineBreak);

            b.Append(string.Format("#{0} .ui-tabs-nav li ", Control.GetId()));
            b.Append("{");
            b.Append(ControlRenderer.LineBreak);
            b.Append(string.Format("    float: left; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    margin: 0 0 0 1px; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    min-width: {0}px; {1}", title_width, ControlRenderer.LineBreak));
            b.Append("}");
            b.Append(ControlRenderer.LineBreak);

            b.Append(string.Format("#{0} .ui-tabs-nav a span ", Control.GetId()));
            b.Append("{");
            b.Append(ControlRenderer.LineBreak);
            b.Append(string.Format("    width: {0}px; {1}", title_width, ControlRenderer.LineBreak));
            b.Append(string.Format("    min-width: {0}px; {1}", title_width, ControlRenderer.LineBreak));
            b.Append(string.Format("    height: 18px; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    min-height: 18px; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    padding-top: 2px; {0}", ControlRenderer.LineBreak));
            b.Append(string.Format("    padding-right: 0; {0}", ControlRenderer.LineBreak));
            b.Append("}");
            b.Append(ControlRenderer.LineBreak);

            string backColor = Styles.BuildBackColorStyle();
            // Only whether BuildBackColorStyle returns text matters. The panel rule writes fixed
            // colours, not that text.
            if (backColor.Length > 0) {

                b.Append(string.Format("#{0} .ui-tabs-panel", Control.GetId()));
                b.Append("{");
                b.Append(ControlRenderer.LineBreak);
                b.Append(string.Format("    border-top: 1px solid #97a5b0; {0}", ControlRenderer.LineBreak));
                b.Append(string.Format("    padding: 1em 8px; {0}", ControlRenderer.LineBreak));
                b.Append(string.Format("    background: #fff; {0}", ControlRenderer.LineBreak));
                b.Append(string.Format("    background-color: #C1C9FF {0};", ControlRenderer.LineBreak));
                b.Append("}");
                b.Append(ControlRenderer.LineBreak);
            }

            return b.ToString();
        }

    }
}
