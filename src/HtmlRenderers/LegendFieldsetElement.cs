/*
 * Writes a fieldset with an optional legend in the same form as FieldsetElement, but through the
 * BuildOpenTag and BuildCloseTag methods of AlternateRenderer and with its style from Styles.BuildDefaultStyle.
 * StyleFactory selects it for the Frame type.
 */
namespace HtmlRenderers
{
    using System.Text;

    using PropertyStores;
    using PropertyContracts;
    using RenderContracts;
    using BinaryResources;

    /** FrameのHTML変換クラス */
    class LegendFieldsetElement : AlternateRenderer
    {
        /// <summary>
        /// {0} is the id, {1} the name, {2} the event attributes and {3} the line break.
        /// </summary>
        string fieldsetTag = "<fieldset id=\"{0}\" name=\"{1}\" {2}>{3}";

        /** コンストラクタ */
        public LegendFieldsetElement(ConvertHTML.Controls.IControl control)
            : base(control)
        {
        }


        /** 開始タグを取得 */
        protected override string BuildOpenTag()
        {
            string event_str = "";

            string caption = Control.GetText();
            StringBuilder style = new StringBuilder();
            style.Append(string.Format(fieldsetTag, Control.GetId(), Control.GetName(), event_str, LineBreak));
            // The legend is added only for a non-empty caption from GetText.
            if (caption.Length > 0)
            {
                style.Append("<legend>");
                style.Append(caption);
                style.Append("</legend>");
                style.Append(LineBreak);
            }

            return style.ToString();
        }

        /** 終了タグを取得 */
        protected override string BuildCloseTag()
        {
            return string.Format("</fieldset>{0}", LineBreak);
        }

        protected override string BuildStyleBlock()
        {
            return Styles.BuildDefaultStyle();
        }
    }
}
