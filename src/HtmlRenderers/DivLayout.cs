/*
 * Renders a control as a div carrying its id and name, closed by a plain </div>. Its style block
 * adds a 1px solid border to the positioned style from Styles.
 */
using ConvertHTML.Controls;

namespace HtmlRenderers {
    /// <summary>
    /// ボーダー付きフレームへの変換クラス
    /// </summary>
    class DivLayout : AlternateRenderer {

        /// <summary>
        /// 画面部品html記述書式の短縮型(parameter以外はsame)
        /// </summary>
        private string divFormat = @"<div id=""{0}"" name=""{1}"" {2}>{3}";

        public DivLayout(IControl control) : base(control) { }

        protected override string BuildOpenTag() {

            // スタイルの指定
            string style = "";

            // The style slot is filled with an empty string, so the tag carries no inline style.
            return  string.Format(this.divFormat, Control.GetId(), Control.GetName(), style, AlternateRenderer.LineBreak);
        }

        protected override string BuildCloseTag() {

            return string.Format("</div>{0}", AlternateRenderer.LineBreak);
        }

        protected override string BuildStyleBlock() {

            string extraCss = "";
            extraCss = "    border: solid 1px;" + AlternateRenderer.LineBreak;

            return Styles.BuildPositionedStyle(extraCss);
        }
    }
}
