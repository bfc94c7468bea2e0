/*
 * Writes a control's HTML as an opening tag, a body, a closing tag and a style block: an input and
 * its label wrapped in a div whose id is the control id plus "-body", 5 pixels wider than the
 * control.
 */
namespace HtmlRenderers
{
    using System.Text;
    using ConvertHTML.Controls;

    using Logging;
    using PropertyStores;
    using RenderContracts;
    using PropertyContracts;
    using BinaryResources;

    /// <summary>CheckBox、OptionButtonのHTML変換クラス</summary>
    class DivBodyElement : InputRenderer
    {
        /// <summary>
        /// {0} supplies both id and name, {1} the event attributes and {2} the line break.
        /// </summary>
        string bodyTag = "<div id=\"{0}-body\" name=\"{0}-body\" {1}>{2}";
        string labelTag = "<label for=\"{0}\">{1}</label>{2}";

        /// <summary>
        /// コンストラクタ
        /// <param name="control">Controlオブジェクト</param>
        /// </summary>
        public DivBodyElement(IControl control): base(control)
        {
        }

        /// <summary>
        /// 開始タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string BuildOpenTag()
        {
            StringBuilder style = new StringBuilder();  
            string event_str = "";

            // The event text is always empty here, so the div carries only id and name.
            return string.Format(bodyTag, Control.GetId(), event_str, LineBreak);
        }

        /// <summary>
        /// タグ入れ子始め部に入れるタグ
        /// <returns>タグ</returns>
        /// </summary>
        protected override string Content()
        {
            string title = "";
            StringBuilder html = new StringBuilder();

            // The input keeps the plain control id, while the div uses id plus "-body", so the
            // label's for attribute below still matches the input.
            html.Append(string.Format(InputTemplate, InputType(), Control.GetId(), Control.GetName(), "", title, LineBreak));

            string caption = Control.GetText();
            // The caption is the control's displayed text from GetText, not its Text attribute.
            html.Append(string.Format(labelTag, Control.GetId(), caption, LineBreak));
            return html.ToString();
        }

        /// <summary>
        /// 終了タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string BuildCloseTag()
        {
            return string.Format("</div>{0}", LineBreak);
        }

        /// <summary>スタイルを出力する</summary>
        protected override string BuildStyleBlock()
        {
            // The div is 5 pixels wider than the control, so a control 60 wide gives a div 65 wide.
            int width = Control.GetWidth() + 5;
            int height = Control.GetHeight();
            int top = Control.GetTop();
            int left = Control.GetLeft();
            string display = Styles.FontDeclaration();
            string style = "";

            // The style is keyed to id plus "-body" so that it targets the div written by
            // BuildOpenTag.
            return Styles.BuildRule("div", Control.GetId() + "-body", "absolute", top, left, height,
                                   width, display, style);
        }
    }
}
