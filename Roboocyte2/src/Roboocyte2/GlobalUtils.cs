/*
 * Sets up a script editor by choosing its lexer, adding line styles for the current line and for
 * errors, and loading C# source files into the JavaScript parser's completion data. The two style
 * indices are returned so callers can apply those styles to lines later.
 */
using System;
using QWhale.Editor;
using System.Drawing;
using QWhale.Syntax.Parsers;
using QWhale.Syntax.Schemes;

namespace Roboocyte2
{
    static class GlobalUtils
    {

        /// <summary>
        /// Returns the current-line style index first and the error style index second. A null
        /// fileNames skips completion loading.
        /// </summary>
        public static Tuple<int, int> InitSyntaxEdit(EnScriptLang ScriptLanguage, SyntaxEdit sEdit, JavaScriptParser javaScriptParser, LanguageParser languageParserPython, string[] fileNames)
        {
            if (ScriptLanguage == EnScriptLang.JavaScript)
            {
                sEdit.Lexer = javaScriptParser;
            }
            else
            {
                sEdit.Lexer = languageParserPython;
            }

            // BeyondEol carries the highlight past the end of the line's text.
            int nCurrentLineIndex = sEdit.LineStyles.AddLineStyle(
                "CurrentLine", Color.Black, Color.LightCyan, Color.Gray, 12,
                LineStyleOptions.BeyondEol);

            int nErrorLineIndex = sEdit.LineStyles.AddLineStyle(
                "Error", Color.White, Color.Red, Color.Gray, 12,
                LineStyleOptions.BeyondEol);


            // RoboPropScript CompletionRepository
            if (fileNames != null)
            {
                foreach (string strFile in fileNames)
                {
                    QWhale.Syntax.ISyntaxParser Parser = new QWhale.Syntax.Parsers.CsParser();
                    Parser.Strings = new QWhale.Editor.TextSource.TextStrings();
                    ((QWhale.Syntax.IImport)Parser.Strings).LoadFile(strFile);
                    // Reparsing after loading lets SyntaxTree reflect the file before it is
                    // registered.
                    Parser.ReparseText();
                    // Registration goes to the JavaScript parser even when Python is the lexer.
                    javaScriptParser.CompletionRepository.RegisterSyntaxTree(Parser.SyntaxTree);
                }
            }

            return Tuple.Create<int, int>(nCurrentLineIndex, nErrorLineIndex);
        }
    }
}
