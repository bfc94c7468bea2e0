/*
 * Handles a form file one line at a time. A line starting with "Begin " builds the root control,
 * which then reads its properties from the shared reader. A line starting with "Attribute " makes
 * ProcessLine return false; every other line returns true.
 */
using System;
using FormResources;

namespace FormParsing {
    /// <summary>
    /// frmファイルタイプ解析クラス
    /// </summary>
    class FormFileParser : FileHandling.PageGenerator {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormFileParser() {}

        protected override bool ProcessLine() {

            bool result = true;
            if (this.CurrentLine.IndexOf("Begin ") == 0) {
                // 行の先頭がBeginの場合
                this.RootControl = ControlBuilder.Create(this.CurrentLine, this.OutputDirectory);
                this.RootControl.LoadProperties(this.Reader, this.CurrentLine);
            }
            else if (this.CurrentLine.IndexOf("Attribute ") == 0) {
                result = false;
            }

            return result;
        }

    }
}
