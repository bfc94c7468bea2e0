/*
 * Writes a plain div with id and name, opened in RenderBody and closed in RenderFooter.
 */
namespace HtmlWriters
{
    /** UserControlのHTML変換クラス */
    class DivElement : ControlRenderer
    {
        /// <summary>
        /// {2} holds event attributes, always empty in RenderBody, and {3} the line break.
        /// </summary>
        string divTag = "<div id=\"{0}\" name=\"{1}\" {2}>{3}";


        public DivElement(ConvertHTML.Controls.IControl control) : base(control){}

        /** 開始タグを取得 */
        protected override string RenderBody()
        {
            string event_str = "";

            return string.Format(divTag, Control.GetId(), Control.GetName(), event_str, LineBreak);
        }

        /** 終了タグを取得 */
        protected override string RenderFooter()
        {
            // Closes the div opened in RenderBody; the two are emitted as a pair.
            return string.Format("</div>{0}", LineBreak);
        }

        protected override string RenderStyleBlock()
        {
            return Styles.GetDefaultStyle();
        }    
    }
}
