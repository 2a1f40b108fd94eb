// Stand-in for the QWhale code editor (QWhale.Editor SyntaxEdit with its parsers and schemes): a
// RichTextBox that loads and saves plain text files, moves the caret to a line and tints whole lines
// with the back colour of a line style. Syntax colouring and code completion are left out; the
// parsers and schemes are plain classes that keep what they are given.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QWhale.Common;
using QWhale.Syntax;
using QWhale.Syntax.Schemes;

namespace QWhale.Common
{
	public enum EditBorderStyle { Fixed3D = (int)BorderStyle.Fixed3D }
}

namespace QWhale.Syntax
{
	[System.Flags]
	public enum SyntaxOptions { None = 0 }

	/// <summary>Something that loads text from a file.</summary>
	public interface IImport
	{
		void LoadFile(string fileName);
	}

	/// <summary>Result of parsing a text (kept, not analysed).</summary>
	public class SyntaxTree { }

	public interface ISyntaxParser
	{
		IImport Strings { get; set; }
		SyntaxTree SyntaxTree { get; }
		void ReparseText();
	}

	/// <summary>Syntax trees offered for code completion (the stand-in editor offers none).</summary>
	public class CompletionRepository
	{
		public void RegisterSyntaxTree(SyntaxTree tree) { }
	}
}

namespace QWhale.Syntax.Schemes
{
	/// <summary>A parser defined by an XML scheme.</summary>
	public class LanguageParser
	{
		public int DefaultState { get; set; }
		public string XmlScheme { get; set; }
	}
}

namespace QWhale.Syntax.Parsers
{
	public class JavaScriptParser : LanguageParser
	{
		public SyntaxOptions Options { get; set; }
		public CompletionRepository CompletionRepository { get; } = new CompletionRepository();
	}

	public class CsParser : ISyntaxParser
	{
		public IImport Strings { get; set; }
		public SyntaxTree SyntaxTree { get; private set; }

		public void ReparseText()
		{
			SyntaxTree = new SyntaxTree();
		}
	}
}

namespace QWhale.Editor.TextSource
{
	/// <summary>The lines of a text file.</summary>
	public class TextStrings : List<string>, IImport
	{
		public void LoadFile(string fileName)
		{
			Clear();
			AddRange(File.ReadAllLines(fileName));
		}
	}
}

namespace QWhale.Editor
{
	public enum LineStyleOptions { BeyondEol }

	/// <summary>Line styles (colours) and which line has which style.</summary>
	public class LineStyles
	{
		readonly Control owner;
		internal readonly List<Color> Styles = new List<Color>();
		internal readonly Dictionary<int, int> LineStyle = new Dictionary<int, int>();

		internal LineStyles(Control owner) { this.owner = owner; }

		/// <summary>Adds a style and returns its index; only the back colour is used.</summary>
		public int AddLineStyle(string name, Color foreColor, Color backColor, Color borderColor, int size, LineStyleOptions options)
		{
			Styles.Add(backColor);
			return Styles.Count - 1;
		}

		/// <summary>Gives the 0-based line the style; a line outside the text shows nothing.</summary>
		public void SetLineStyle(int line, int style)
		{
			LineStyle[line] = style;
			owner.Invalidate();
		}

		public void RemoveLineStyle(int line)
		{
			if (LineStyle.Remove(line)) owner.Invalidate();
		}
	}

	public class SyntaxEdit : RichTextBox
	{
		public SyntaxEdit(IContainer container)
		{
			container?.Add(this);
			WordWrap = false;
			DetectUrls = false;
			LineStyles = new LineStyles(this);
		}

		public new EditBorderStyle BorderStyle
		{
			get { return (EditBorderStyle)base.BorderStyle; }
			set { base.BorderStyle = (System.Windows.Forms.BorderStyle)value; }
		}

		/// <summary>The syntax scheme (kept; no colouring).</summary>
		public LanguageParser Lexer { get; set; }

		public LineStyles LineStyles { get; }

		/// <summary>The text with its line styles: here the edit itself.</summary>
		public SyntaxEdit Source => this;

		/// <summary>Caret position: X the column, Y the 0-based line.</summary>
		public Point Position
		{
			get
			{
				int line = GetLineFromCharIndex(SelectionStart);
				return new Point(SelectionStart - GetFirstCharIndexFromLine(line), line);
			}
		}

		/// <summary>Loads a plain text file.</summary>
		public new void LoadFile(string fileName)
		{
			Text = File.ReadAllText(fileName);
		}

		/// <summary>Saves the text as a plain text file.</summary>
		public new void SaveFile(string fileName)
		{
			File.WriteAllText(fileName, string.Join(System.Environment.NewLine, Lines));
		}

		/// <summary>Puts the caret at the start of the 0-based line, as Position.Y counts.</summary>
		public void MoveToLine(int line)
		{
			int start = line < 0 ? -1 : GetFirstCharIndexFromLine(line);
			if (start < 0) return;
			Select(start, 0);
			ScrollToCaret();
		}

		public void MoveFileEnd()
		{
			Select(TextLength, 0);
			ScrollToCaret();
		}

		/// <summary>After the box has painted, each styled line is tinted across the whole width with
		/// its style's back colour, half transparent so the text stays readable (the Mono text box
		/// draws no per-character back colour).</summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg != 0x000F || LineStyles.LineStyle.Count == 0) return; // WM_PAINT
			using (Graphics g = CreateGraphics())
				foreach (KeyValuePair<int, int> styled in LineStyles.LineStyle)
				{
					int start = styled.Key < 0 ? -1 : GetFirstCharIndexFromLine(styled.Key);
					if (start < 0) continue;
					using (SolidBrush back = new SolidBrush(Color.FromArgb(128, LineStyles.Styles[styled.Value])))
						g.FillRectangle(back, 0, GetPositionFromCharIndex(start).Y, ClientSize.Width, Font.Height);
				}
		}
	}
}
