// Stand-in for the LidorSystems IntegralUI controls library (LidorSystems.IntegralUI.Controls,
// LidorSystems.IntegralUI.Style): its ComboBox as a plain WinForms drop-down list whose items have
// a Text. The command buttons, drop-down list panel and style classes only hold what the designer
// sets; they change nothing on screen.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Controls
{
	/// <summary>A combo box item.</summary>
	public class ComboBoxItem
	{
		public string Text { get; set; }

		public override string ToString() { return Text; }
	}

	/// <summary>A drop-down list of ComboBoxItem; the user picks, can't type.</summary>
	public class ComboBox : System.Windows.Forms.ComboBox, ISupportInitialize
	{
		/// <summary>The items; Add(string) adds a ComboBoxItem with that text.</summary>
		public class ItemCollection
		{
			private readonly ComboBox owner;

			internal ItemCollection(ComboBox owner) { this.owner = owner; }

			public void Add(string text) { owner.BaseItems.Add(new ComboBoxItem { Text = text }); }
		}

		public ComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Items = new ItemCollection(this);
		}

		private ObjectCollection BaseItems { get { return base.Items; } }

		public new ItemCollection Items { get; private set; }

		public new ComboBoxItem SelectedItem { get { return (ComboBoxItem)base.SelectedItem; } }

		/// <summary>Command buttons shown in the box (kept only).</summary>
		public List<object> Buttons { get; } = new List<object>();

		/// <summary>The drop-down panel's settings (kept only; the list itself is the WinForms one).</summary>
		public DropDownList DropDownList { get; } = new DropDownList();

		public void BeginInit() { }

		public void EndInit() { }
	}

	/// <summary>A control that accepts a transparent back colour.</summary>
	public class ListPanel : Control
	{
		public ListPanel() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
	}

	/// <summary>The drop-down panel of a ComboBox.</summary>
	public class DropDownList : ListPanel
	{
		public ListPanel ContentPanel { get; } = new ListPanel();
		public ControlFormatStyle FormatStyle { get; set; }
		public WatermarkImage WatermarkImage { get; set; }
	}

	public enum CommandButtonType { DropDown }

	/// <summary>A button inside a ComboBox.</summary>
	public class CommandButton
	{
		public Rectangle Bounds { get; set; }
		public CommandButtonType ButtonType { get; set; }
		public Size ContentSize { get; set; }
		public Size Size { get; set; }
	}
}

namespace LidorSystems.IntegralUI.Style
{
	public enum CornerShape { Rounded }

	public class BorderCornerShape
	{
		public CornerShape TopLeft { get; set; }
		public CornerShape TopRight { get; set; }
		public CornerShape BottomLeft { get; set; }
		public CornerShape BottomRight { get; set; }
	}

	public class ControlFormatStyle
	{
		public int BorderCornerRadius { get; set; }
		public BorderCornerShape BorderCornerShape { get; set; }
	}

	public class WatermarkImage { }
}
