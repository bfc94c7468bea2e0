/*
 * Writes a group box as a fieldset carrying the control's id and name, with a legend for its
 * caption, closed in RenderFooter; its style comes from Styles.GetDefaultStyle.
 */
namespace HtmlWriters
{
    using System.Text;
    using Logging;
    using RenderContracts;
    using HtmlRenderers;
    using BinaryResources;

    /** GroupBoxControlのHTML変換クラス */
    class FieldsetElement : ControlRenderer
    {
        /// <summary>開始部タグ formのみ</summary>
        string fieldsetTag = "<fieldset id=\"{0}\" name=\"{1}\" {2}>{3}";

        /// <summary>
        /// コンストラクタ
        /// <param name="control">Controlオブジェクト</param>
        /// </summary>
        public FieldsetElement(ConvertHTML.Controls.IControl control) : base(control) { }

        /// <summary>
        /// 開始タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string RenderBody()
        {
            StringBuilder style = new StringBuilder();
            string event_str = "";

            string caption = Control.GetText();

            // The event text is always empty, so the fieldset carries only id and name before the
            // line break.
            style.Append(string.Format(fieldsetTag, Control.GetId(), Control.GetName(), event_str, LineBreak));
            // An empty caption omits the legend, so the fieldset opens with no title.
            if (caption.Length > 0)
            {
                style.Append("<legend>");
                style.Append(caption);
                style.Append("</legend>");
                style.Append(LineBreak);
            }

            return style.ToString();
        }

        /// <summary>
        /// 終了タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string RenderFooter()
        {
            // Pairs with the fieldset opened in RenderBody.
            return string.Format("</fieldset>{0}", LineBreak);

        }

        /// <summary>スタイルを出力する</summary>
        protected override string RenderStyleBlock()
        {
            return Styles.GetDefaultStyle();
        }
    }
}
