/*
 * Picks the parser for a file by its extension. ".frm" and ".ctl" get FormParsing.FormFileParser;
 * every other extension, including none, gets FormParsing2.FormPageGenerator.
 */
using System.IO;

namespace FileHandling {
    /// <summary>
    /// ファイルタイプ別解析クラス
    /// </summary>
    class FileHandlerFactory {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileHandlerFactory() {}

        /// <summary>
        /// ファイル名に対応した解析クラスを返す
        /// </summary>
        /// <param name="fileName">対象とするファイル名</param>
        /// <returns>対象拡張子に対応した解析クラスを返す</returns>
        public static IContentSource CreateHandler(string fileName) {

            IContentSource handler = null;
            string ext = Path.GetExtension(fileName);
            // The match is case-sensitive, so ".FRM" falls to the default branch.
            switch (ext) {
                case ".frm":
                case ".ctl":
                    handler = new FormParsing.FormFileParser();
                    break;
                default:
                    handler = new FormParsing2.FormPageGenerator();
                    break;
            }

            return handler;
        }
    }
}
