/*
 * Writes an input and its label inside a div whose id is the control id plus "-body", placed where
 * the control is and 5 pixels wider.
 */
namespace HtmlWriters
{
    using System.Text;

    using Logging;
    using RenderContracts;
    using HtmlRenderers;
    using PropertyContracts;
    using PropertyStores;
    using BinaryResources;

    /** CheckBox、OptionButtonのHTML変換処理を行う */
    class DivWrapperElement : InputRenderer
    {
        /// <summary>
        /// {0} fills both the id and the name of the wrapper div; {1} takes event attributes, which
        /// stay empty here.
        /// </summary>
        string bodyTag = "<div id=\"{0}-body\" name=\"{0}-body\" {1}>{2}";
        string labelTag = "<label for=\"{0}\">{1}</label>{2}";

        public DivWrapperElement(ConvertHTML.Controls.IControl control) : base(control)
        {
        }

        /** 開始タグを取得 */
        protected override string RenderBody()
        {
            StringBuilder style = new StringBuilder();

            string event_str = "";

            style.Append(string.Format(bodyTag, Control.GetId(), event_str, LineBreak));
            return style.ToString();
        }

        /** HTMLタグを入れ子始め部に入れるタグ */
        protected override string Content()
        {
            string title = "";
            StringBuilder html = new StringBuilder();


            // The input keeps the plain control id, so the label's for attribute matches it rather
            // than the wrapper div.
            html.Append(string.Format(InputTemplate, GetInputType(), Control.GetId(), Control.GetName(), "", title, LineBreak));

            string caption = Control.GetText();
            html.Append(string.Format(labelTag, Control.GetId(), caption, LineBreak));
            return html.ToString();
        }

        /** 終了タグを取得 */
        protected override string RenderFooter()
        {
            return string.Format("</div>{0}", LineBreak);
        }

        /// <summary>スタイルを出力する</summary>
        protected override string RenderStyleBlock()
        {
            // 位置、大きさをスタイルにする
            int width = Control.GetWidth() + 5;
            // A control 60 wide at left 100 and top 40 gives a div 65 wide at left 100 and top 40,
            // with the height unchanged.
            int height = Control.GetHeight();
            int top = Control.GetTop();
            int left = Control.GetLeft();

            string display = Styles.GetFontStyle();
            string style = "";
            // The selector uses id plus "-body" to target the wrapper div, not the input.
            return Styles.BuildRule("div", Control.GetId() + "-body", "absolute", top, left, height,
                                   width, display, style);
        }
    }
}
