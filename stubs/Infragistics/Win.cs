// Plain Windows Forms replacement for the third-party control suite (the suite can't be had here):
// appearances, value lists, draw-filter types, buttons, panels, labels, editors and the grid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Imitates the control suite with plain Windows Forms types. Most classes only hold the
	/// settings assigned to them. Value lists keep their items ordered by data value when ascending
	/// sort is set, and raise an internal change event after every edit. Panels host a client panel
	/// that fills them. The grid wrapper builds new band, column and header objects on every
	/// access, and reads and writes column captions on the DataGridView column with the same name.
	/// </summary>
	public enum DefaultableBoolean { Default, True, False }
	public enum UIElementBorderStyle { Default, None, Rounded1 }
	public enum TextPlacement { Default, NonClientArea }
	public enum GradientStyle { Default, Vertical }
	public enum HAlign { Default, Left }
	public enum ValueListSortStyle { None, AscendingByValue }
	public enum UIElementButtonStyle { Default, Office2007RibbonButton }
	public enum EmbeddableElementDisplayStyle { Default, Office2007 }
	public enum DrawPhase { None, BeforeDrawFocus }

	public struct UIElementDrawParams { }

	public interface IUIElementDrawFilter
	{
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
	}

	public class FontData { }

	public class Appearance
	{
		public object Image { get; set; }
		public FontData FontData { get; } = new FontData();
		public string ForceApplyResources { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BorderColor { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public HAlign ImageHAlign { get; set; }
		public string StyleResourceName { get; set; }
	}

	public class ValueListItem
	{
		string _displayText;
		public ValueListItem() { }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; _displayText = displayText; }
		public object DataValue { get; set; }
		public string DisplayText { get => _displayText ?? Convert.ToString(DataValue); set => _displayText = value; }
	}

	public class ValueList
	{
		ValueListSortStyle _sortStyle;
		public ValueList() { ValueListItems = new ValueListItemsCollection(this); }
		public ValueList(int key) : this() { }
		public ValueListItemsCollection ValueListItems { get; }
		public ValueListSortStyle SortStyle { get => _sortStyle; set { _sortStyle = value; ValueListItems.Changed(); } }
	}

	public class ValueListItemsCollection : Collection<ValueListItem>
	{
		readonly ValueList _owner;
		internal event Action ItemsChanged;
		internal ValueListItemsCollection(ValueList owner) { _owner = owner; }
		public ValueListItem Add(object dataValue, string displayText)
		{
			var item = new ValueListItem(dataValue, displayText);
			Add(item);
			return item;
		}
		public void AddRange(ValueListItem[] items)
		{
			foreach (var item in items) Items.Add(item);
			Changed();
		}
		protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); Changed(); }
		protected override void SetItem(int index, ValueListItem item) { base.SetItem(index, item); Changed(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
		protected override void ClearItems() { base.ClearItems(); Changed(); }
		internal void Changed()
		{
			if (_owner.SortStyle == ValueListSortStyle.AscendingByValue)
			{
				var sorted = Items.OrderBy(i => i.DataValue, Comparer<object>.Default).ToList();
				Items.Clear();
				sorted.ForEach(Items.Add);
			}
			ItemsChanged?.Invoke();
		}
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		public UIElementButtonStyle ButtonStyle { get; set; }
	}

	public class UltraLabel : Label { }

	public class UltraPanel : Panel
	{
		public UltraPanel()
		{
			ClientArea = new Panel { Dock = DockStyle.Fill };
			Controls.Add(ClientArea);
		}
		public Panel ClientArea { get; }
		public Appearance Appearance { get; set; } = new Appearance();
		public new UIElementBorderStyle BorderStyle { get; set; }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UltraPictureBox : PictureBox
	{
		public UltraPictureBox()
		{
			Size = new Size(16, 16);
			SizeMode = PictureBoxSizeMode.Zoom;
		}
		public Color BorderShadowColor { get; set; }
	}
}

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabStyle { Default, VisualStudio2005 }
}

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView
	{
		public UltraGrid() { DisplayLayout = new UltraGridLayout(this); }
		public UltraGridLayout DisplayLayout { get; }
		public new object DataSource
		{
			get => base.DataSource;
			set
			{
				if (BindingContext == null) BindingContext = new BindingContext();
				base.DataSource = value;
			}
		}
	}

	public class UltraGridLayout
	{
		readonly UltraGrid _grid;
		internal UltraGridLayout(UltraGrid grid) { _grid = grid; }
		public UltraGridBand[] Bands => new[] { new UltraGridBand(_grid) };
	}

	public class UltraGridBand
	{
		readonly UltraGrid _grid;
		internal UltraGridBand(UltraGrid grid) { _grid = grid; }
		public UltraGridColumnsCollection Columns => new UltraGridColumnsCollection(_grid);
	}

	public class UltraGridColumnsCollection
	{
		readonly UltraGrid _grid;
		internal UltraGridColumnsCollection(UltraGrid grid) { _grid = grid; }
		public UltraGridColumn this[string key]
		{
			get
			{
				var column = _grid.Columns[key];
				if (column == null) throw new KeyNotFoundException("Grid column not found: " + key);
				return new UltraGridColumn(column);
			}
		}
	}

	public class UltraGridColumn
	{
		internal UltraGridColumn(DataGridViewColumn column) { Header = new UltraGridColumnHeader(column); }
		public UltraGridColumnHeader Header { get; }
	}

	public class UltraGridColumnHeader
	{
		readonly DataGridViewColumn _column;
		internal UltraGridColumnHeader(DataGridViewColumn column) { _column = column; }
		public string Caption { get => _column.HeaderText; set => _column.HeaderText = value; }
	}
}
