/*
 * Writes a link whose address and visible text both come from the control's Text attribute.
 */
namespace HtmlRenderers
{
    using ConvertHTML.Controls;

    /// <summary>HyperlinkControlのHTML変換クラス</summary>
    class AnchorElement : AlternateRenderer
    {
        /// <summary>
        /// {2} appears twice, making the href and the visible link text the same string.
        /// </summary>
        string anchorTag = "<a id=\"{0}\" name=\"{1}\" href=\"{2}\">{2}";
        /// <summary>
        /// コンストラクタ
        /// <param name="control">Controlオブジェクト</param>
        /// </summary>
        public AnchorElement(IControl control)
            : base(control)
        {
        }

        /// <summary>
        /// 開始タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string BuildOpenTag()
        {
            // A Text of "index.html" yields an anchor with href="index.html" and the same visible
            // text, left open until BuildCloseTag.
            string caption = Control.GetStringAttribute("Text");
            return string.Format(anchorTag, Control.GetId(), Control.GetName(), caption, LineBreak);
        }

        /// <summary>
        /// 終了タグを取得
        /// <returns>タグ</returns>
        /// </summary>
        protected override string BuildCloseTag()
        {
            return string.Format("</a>{0}", LineBreak);

        }

        /// <summary>タグ名を返す</summary>
        public override string GetTagName()
        {
            // Reports the element name this renderer writes.
            return "a";
        }
    }
}
