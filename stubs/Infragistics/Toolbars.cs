// Plain Windows Forms replacement for the third-party control suite (the suite can't be had here):
// the toolbars manager, which builds a ribbon (application menu, tabs, groups, tools) at EndInit.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolDisplayStyle { DefaultForToolType, ImageAndText, TextOnlyAlways, ImageOnlyOnToolbars }
	public enum RibbonToolSize { Default, Normal, Large }
	public enum DropDownArrowStyle { Default, None }
	public enum ItemStyle { Default, ImageAndText }
	public enum ShowGalleryItemText { Default, Yes }
	public enum RibbonGroupLayoutAlignment { Default, Center }
	public enum ToolbarStyle { Default, Office2007 }
	public enum GrabHandleStyle { Default, None }
	public enum DockedPosition { Top, Bottom, Left, Right }

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) { Tool = tool; ListToolItem = listToolItem; }
		public ToolBase Tool { get; }
		public ListToolItem ListToolItem { get; }
	}

	public class KeyedItems<T> : List<T> where T : class
	{
		readonly Func<T, string> _key;
		internal KeyedItems(Func<T, string> key) { _key = key; }
		public T this[string key] => Find(item => _key(item) == key);
	}

	public class ToolAppearances
	{
		public Appearance Appearance { get; set; }
		public Appearance AppearanceOnMenu { get; set; }
		public Appearance PressedAppearanceOnRibbonGroup { get; set; }
	}

	public class SharedProps
	{
		readonly ToolBase _tool;
		string _caption;
		bool _visible = true, _enabled = true;
		internal event Action Changed;
		internal SharedProps(ToolBase tool) { _tool = tool; }

		public string Caption { get => _caption ?? _tool.Key; set { _caption = value; Notify(); } }
		public bool Visible { get => _visible; set { _visible = value; Notify(); } }
		public bool Enabled { get => _enabled; set { _enabled = value; Notify(); } }
		public object Tag { get; set; }
		/// <summary>
		/// Shortcut is stored, but this stub has no key handling, so the keys never raise
		/// ToolClick, unlike the library, where a tool's shortcut activates it.
		/// </summary>
		public Shortcut Shortcut { get; set; }
		public ToolDisplayStyle DisplayStyle { get; set; }
		public ToolAppearances AppearancesLarge { get; } = new ToolAppearances();
		public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();
		public int MinWidth { get; set; }
		public int Width { get; set; }
		public bool ShowInCustomizer { get; set; } = true;

		internal Image Image => (AppearancesLarge.Appearance?.Image ?? AppearancesSmall.Appearance?.Image) as Image;
		internal void Notify() => Changed?.Invoke();
	}

	public class InstanceProps
	{
		public RibbonToolSize PreferredSizeOnRibbon { get; set; }
		public RibbonToolSize MinimumSizeOnRibbon { get; set; }
		public string ButtonGroup { get; set; }
		public bool RecentlyUsed { get; set; }
		public bool IsFirstInGroup { get; set; }
		public object Tag { get; set; }
		public ToolDisplayStyle DisplayStyle { get; set; }
		public int Width { get; set; }
	}

	public class ToolSettings
	{
		public object Tag { get; set; }
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		public DefaultableBoolean UseLargeImages { get; set; }
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public DefaultableBoolean FillEntireRow { get; set; }
		public UIElementBorderStyle BorderStyleDocked { get; set; }
		public TextPlacement CaptionPlacement { get; set; }
		public GrabHandleStyle GrabHandleStyle { get; set; }
	}

	public abstract class ToolBase
	{
		protected ToolBase(string key) { Key = key; SharedPropsInternal = new SharedProps(this); }
		public string Key { get; }
		public SharedProps SharedProps => SharedPropsInternal;
		public SharedProps SharedPropsInternal { get; }
		public InstanceProps InstanceProps { get; } = new InstanceProps();
		public string ForceApplyResources { get; set; }
		public object Tag { get; set; }
		internal void Notify() => SharedPropsInternal.Notify();
	}

	public class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }
	public class LabelTool : ToolBase { public LabelTool(string key) : base(key) { } }
	public class TaskPaneTool : ToolBase { public TaskPaneTool(string key) : base(key) { } }

	public class StateButtonTool : ToolBase
	{
		bool _checked;
		/// <summary>
		/// The option set key is ignored in this stub, so state buttons sharing an option set each
		/// toggle on their own, unlike the library, where checking one unchecks the others in the
		/// set.
		/// </summary>
		public StateButtonTool(string key, string optionSetKey) : base(key) { }
		public bool Checked { get => _checked; set { _checked = value; Notify(); } }
	}

	public class TextBoxTool : ToolBase
	{
		string _text = "";
		public TextBoxTool(string key) : base(key) { }
		public string Text { get => _text; set { _text = value ?? ""; Notify(); } }
	}

	public class ComboBoxTool : ToolBase
	{
		ValueList _valueList;
		int _selectedIndex = -1;
		public ComboBoxTool(string key) : base(key) { ValueList = new ValueList(); }
		public ValueList ValueList
		{
			get => _valueList;
			set
			{
				if (_valueList != null) _valueList.ValueListItems.ItemsChanged -= Notify;
				_valueList = value ?? new ValueList();
				_valueList.ValueListItems.ItemsChanged += Notify;
				Notify();
			}
		}
		public int SelectedIndex
		{
			get => _selectedIndex < _valueList.ValueListItems.Count ? _selectedIndex : -1;
			set { _selectedIndex = value < 0 ? -1 : value; Notify(); }
		}
		public object Value
		{
			get => SelectedIndex < 0 ? null : _valueList.ValueListItems[SelectedIndex].DataValue;
			set => SelectedIndex = _valueList.ValueListItems.ToList().FindIndex(item => Equals(item.DataValue, value));
		}
	}

	public class ListToolItem
	{
		public ListToolItem(string key, string text) { Key = key; Text = text; }
		public string Key { get; }
		public string Text { get; set; }
		public object Tag { get; set; }
	}

	public class ListToolItemsCollection : Collection<ListToolItem>
	{
		public ListToolItem Add(string key, string text)
		{
			var item = new ListToolItem(key, text);
			Add(item);
			return item;
		}
	}

	public class ListTool : ToolBase
	{
		public ListTool(string key) : base(key) { }
		public ListToolItemsCollection ListToolItems { get; } = new ListToolItemsCollection();
		public int SelectedItemIndex { get; set; } = -1;
		public ListToolItem SelectedItem => SelectedItemIndex >= 0 && SelectedItemIndex < ListToolItems.Count ? ListToolItems[SelectedItemIndex] : null;
		public bool DisplayCheckmark { get; set; } = true;
		public int MaxItemsToDisplay { get; set; }
	}

	public class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key) : base(key) { }
		public KeyedItems<ToolBase> Tools { get; } = new KeyedItems<ToolBase>(t => t.Key);
		public ToolSettings Settings { get; } = new ToolSettings();
		public DropDownArrowStyle DropDownArrowStyle { get; set; }
	}

	public class GalleryItemPadding
	{
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	public class GalleryItemSettings
	{
		public Appearance Appearance { get; set; }
		public Size ImageAreaSize { get; set; }
	}

	public class PopupGalleryTool : ToolBase
	{
		public PopupGalleryTool(string key) : base(key) { }
		public GalleryItemPadding ItemPadding { get; } = new GalleryItemPadding();
		public GalleryItemSettings ItemSettings { get; } = new GalleryItemSettings();
		public ItemStyle ItemStyle { get; set; }
		public int PreferredDropDownColumns { get; set; }
		public ShowGalleryItemText ShowItemText { get; set; }
	}

	public class ControlContainerTool : ToolBase
	{
		public ControlContainerTool(string key) : base(key) { }
		public bool CanSetWidth { get; set; }
		public string ControlName { get; set; }
	}

	public class OptionSet
	{
		public OptionSet(string key) { Key = key; }
		public string Key { get; }
	}

	public class RibbonGroup
	{
		string _caption;
		bool _visible = true;
		internal event Action Changed;
		public RibbonGroup(string key) { Key = key; }
		public string Key { get; }
		public string Caption { get => _caption ?? Key; set { _caption = value; Changed?.Invoke(); } }
		public bool Visible { get => _visible; set { _visible = value; Changed?.Invoke(); } }
		public RibbonGroupLayoutAlignment LayoutAlignment { get; set; }
		public KeyedItems<ToolBase> Tools { get; } = new KeyedItems<ToolBase>(t => t.Key);
	}

	public class RibbonTab
	{
		string _caption;
		internal event Action Changed;
		public RibbonTab(string key) { Key = key; }
		public string Key { get; }
		public string Caption { get => _caption ?? Key; set { _caption = value; Changed?.Invoke(); } }
		public KeyedItems<RibbonGroup> Groups { get; } = new KeyedItems<RibbonGroup>(g => g.Key);
	}

	public class ApplicationMenuArea
	{
		public KeyedItems<ToolBase> NonInheritedTools { get; } = new KeyedItems<ToolBase>(t => t.Key);
	}

	public class ApplicationMenu
	{
		public ApplicationMenuArea ToolAreaLeft { get; } = new ApplicationMenuArea();
		public ApplicationMenuArea ToolAreaRight { get; } = new ApplicationMenuArea();
		public ApplicationMenuArea FooterToolbar { get; } = new ApplicationMenuArea();
	}

	public class QuickAccessToolbar { public bool Visible { get; set; } }
	public class RibbonTabSettings { public Appearance ActiveTabItemAppearance { get; set; } }

	public class Ribbon
	{
		public ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
		public Image ApplicationMenuButtonImage { get; set; }
		public KeyedItems<RibbonTab> NonInheritedRibbonTabs { get; } = new KeyedItems<RibbonTab>(t => t.Key);
		public KeyedItems<RibbonTab> Tabs => NonInheritedRibbonTabs;
		public QuickAccessToolbar QuickAccessToolbar { get; } = new QuickAccessToolbar();
		public RibbonTabSettings TabSettings { get; } = new RibbonTabSettings();
		/// <summary>
		/// Visible is never read in this stub, so the ribbon always shows once built, unlike the
		/// library, where false hides it.
		/// </summary>
		public bool Visible { get; set; } = true;
	}

	public class UltraToolbarsDockArea : Control
	{
		DockedPosition _dockedPosition;
		UltraToolbarsManager _manager;

		public DockedPosition DockedPosition
		{
			get => _dockedPosition;
			set
			{
				_dockedPosition = value;
				Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
					: value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
				Size = Size.Empty;
			}
		}
		public UltraToolbarsManager ToolbarsManager
		{
			get => _manager;
			set { _manager = value; value?.DockAreas.Add(this); }
		}
		public int InitialResizeAreaExtent { get; set; }
	}

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		const int ToolHeight = 70, SmallHeight = 22;
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
		readonly ContextMenuStrip _applicationMenu = new ContextMenuStrip();
		bool _built;

		public UltraToolbarsManager() { }
		public UltraToolbarsManager(IContainer container) { container?.Add(this); }

		public event ToolClickEventHandler ToolClick;
		public event CancelEventHandler BeforeApplicationMenuDropDown;

		public KeyedItems<ToolBase> Tools { get; } = new KeyedItems<ToolBase>(t => t.Key);
		public Ribbon Ribbon { get; } = new Ribbon();
		public Control DockWithinContainer { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		public int DesignerFlags { get; set; }
		/// <summary>
		/// Image sizes, transparent colour, menu and toolbar settings, Style, ShowToolTips and the
		/// other appearance options here are stored but never read in this stub; only the
		/// properties used by EndInit and the click handling take effect.
		/// </summary>
		public Size ImageSizeLarge { get; set; }
		public Color ImageTransparentColor { get; set; }
		public ToolSettings MenuSettings { get; } = new ToolSettings();
		public ToolSettings ToolbarSettings { get; } = new ToolSettings();
		public bool Office2007UICompatibility { get; set; }
		public List<OptionSet> OptionSets { get; } = new List<OptionSet>();
		public int ShowFullMenusDelay { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public bool ShowToolTips { get; set; }
		public ToolbarStyle Style { get; set; }
		public bool UseLargeImagesOnMenu { get; set; }
		public Appearance VerticalToolbarGrabHandleAppearance { get; set; }

		public void BeginInit() { }

		/// <summary>
		/// The ribbon is built once, from the tabs, groups and tools present at the first EndInit
		/// that has a DockWithinContainer. Tabs, groups or tools added later never appear, and only
		/// caption, visibility, enabled and value changes are followed. The library reflects later
		/// changes to its collections.
		/// </summary>
		public void EndInit()
		{
			if (_built || DockWithinContainer == null) return;
			_built = true;
			var area = DockAreas.Find(a => a.DockedPosition == DockedPosition.Top && a.Parent == DockWithinContainer);
			if (area == null)
			{
				area = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = this };
				DockWithinContainer.Controls.Add(area);
			}
			var tabs = new TabControl { Dock = DockStyle.Fill };
			foreach (var tab in Ribbon.Tabs)
			{
				var page = new TabPage(tab.Caption);
				tab.Changed += () => page.Text = tab.Caption;
				var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
				foreach (var group in tab.Groups) flow.Controls.Add(BuildGroup(group));
				page.Controls.Add(flow);
				tabs.TabPages.Add(page);
			}
			var menuButton = new Button { Dock = DockStyle.Left, Width = 56, Text = Ribbon.ApplicationMenuButtonImage == null ? "Menu" : "", Image = Ribbon.ApplicationMenuButtonImage };
			menuButton.Click += (s, e) => ShowApplicationMenu(menuButton);
			area.Controls.Add(tabs);
			area.Controls.Add(menuButton);
			area.Height = ToolHeight + 74;
		}

		ToolBase Root(ToolBase tool) => Tools[tool.Key] ?? tool;

		void Raise(ToolBase root, ListToolItem item) => ToolClick?.Invoke(this, new ToolClickEventArgs(root, item));

		void ShowApplicationMenu(Control button)
		{
			var args = new CancelEventArgs();
			BeforeApplicationMenuDropDown?.Invoke(this, args);
			if (args.Cancel) return;
			var menu = Ribbon.ApplicationMenu;
			_applicationMenu.Items.Clear();
			// The application menu is one context menu, with the left area, right area and footer
			// joined by separators, unlike the library's two-column menu with a footer bar.
			foreach (var area in new[] { menu.ToolAreaLeft, menu.ToolAreaRight, menu.FooterToolbar })
			{
				if (_applicationMenu.Items.Count > 0) _applicationMenu.Items.Add(new ToolStripSeparator());
				AddMenuItems(_applicationMenu.Items, area.NonInheritedTools);
			}
			_applicationMenu.Show(button, new Point(0, button.Height));
		}

		void AddMenuItems(ToolStripItemCollection items, IEnumerable<ToolBase> tools)
		{
			foreach (var root in tools.Select(Root))
			{
				var props = root.SharedPropsInternal;
				if (!props.Visible) continue;
				if (root is ListTool list)
				{
					var shown = list.MaxItemsToDisplay > 0 ? list.ListToolItems.Take(list.MaxItemsToDisplay) : list.ListToolItems;
					foreach (var listItem in shown.ToList())
					{
						var entry = new ToolStripMenuItem(listItem.Text) { Enabled = props.Enabled, Checked = listItem == list.SelectedItem };
						entry.Click += (s, e) => { list.SelectedItemIndex = list.ListToolItems.IndexOf(listItem); Raise(list, listItem); };
						items.Add(entry);
					}
				}
				else if (root is LabelTool)
					items.Add(new ToolStripLabel(props.Caption) { Font = new Font(_applicationMenu.Font, FontStyle.Bold) });
				else
				{
					var entry = new ToolStripMenuItem(props.Caption, props.Image) { Enabled = props.Enabled };
					if (root is PopupMenuTool popup) AddMenuItems(entry.DropDownItems, popup.Tools);
					else entry.Click += (s, e) => Clicked(root, null);
					items.Add(entry);
				}
			}
		}

		void Clicked(ToolBase root, Control view)
		{
			if (root is PopupMenuTool || root is ListTool)
			{
				var menu = new ContextMenuStrip();
				AddMenuItems(menu.Items, root is PopupMenuTool popup ? popup.Tools : new List<ToolBase> { root });
				menu.Show(view, new Point(0, view.Height));
				return;
			}
			if (root is StateButtonTool state) state.Checked = !state.Checked;
			Raise(root, null);
		}

		Control BuildGroup(RibbonGroup group)
		{
			var box = new Panel { BorderStyle = BorderStyle.FixedSingle, Height = ToolHeight + 24, Margin = new Padding(2, 2, 2, 0) };
			var caption = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
			box.Controls.Add(caption);
			var views = new List<Tuple<Control, ToolBase, bool>>();
			Action layout = () =>
			{
				int x = 3, y = 3, column = 0;
				foreach (var view in views)
				{
					bool large = view.Item3 || view.Item1.Height > SmallHeight;
					view.Item1.Visible = view.Item2.SharedPropsInternal.Visible;
					if (!view.Item2.SharedPropsInternal.Visible) continue;
					if (large || y + SmallHeight > ToolHeight + 3) { x += column; column = 0; y = 3; }
					view.Item1.Location = new Point(x, y);
					column = Math.Max(column, view.Item1.Width + 3);
					if (large) { x += column; column = 0; } else y += SmallHeight + 1;
				}
				box.Width = Math.Max(x + column + 3, TextRenderer.MeasureText(caption.Text, caption.Font).Width + 10);
			};
			foreach (var tool in group.Tools)
			{
				var root = Root(tool);
				bool large = tool.InstanceProps.PreferredSizeOnRibbon == RibbonToolSize.Large || tool.InstanceProps.MinimumSizeOnRibbon == RibbonToolSize.Large;
				var view = BuildTool(tool, root, large);
				views.Add(Tuple.Create(view.Item1, root, large));
				box.Controls.Add(view.Item1);
				root.SharedPropsInternal.Changed += () => { view.Item2(); layout(); };
				view.Item2();
			}
			Action refresh = () => { caption.Text = group.Caption; box.Visible = group.Visible; layout(); };
			group.Changed += refresh;
			refresh();
			return box;
		}

		Tuple<Control, Action> BuildTool(ToolBase tool, ToolBase root, bool large)
		{
			var props = root.SharedPropsInternal;
			if (root is ControlContainerTool container)
			{
				var hosted = DockWithinContainer.Controls.Find(container.ControlName ?? "", true).FirstOrDefault() ?? new Panel();
				int width = tool.InstanceProps.Width > 0 ? tool.InstanceProps.Width : props.Width;
				hosted.Size = new Size(width > 0 ? width : hosted.Width, Math.Max(SmallHeight, Math.Min(hosted.Height, ToolHeight)));
				hosted.Dock = DockStyle.None;
				return Tuple.Create(hosted, (Action)(() => hosted.Enabled = props.Enabled));
			}
			if (root is LabelTool)
			{
				var label = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
				return Tuple.Create((Control)label, (Action)(() => { label.Text = props.Caption; label.Enabled = props.Enabled; }));
			}
			if (root is ComboBoxTool || root is TextBoxTool)
			{
				var panel = new Panel { Size = new Size(180, SmallHeight) };
				var label = new Label { Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleLeft };
				Action sync;
				var editor = root is ComboBoxTool combo ? ComboView(combo, out sync) : TextView((TextBoxTool)root, out sync);
				editor.Dock = DockStyle.Fill;
				panel.Controls.Add(editor);
				panel.Controls.Add(label);
				return Tuple.Create((Control)panel, (Action)(() => { label.Text = props.Caption; panel.Enabled = props.Enabled; sync(); }));
			}
			ButtonBase button = root is StateButtonTool
				? new CheckBox { Appearance = System.Windows.Forms.Appearance.Button, AutoCheck = false, TextAlign = ContentAlignment.MiddleCenter }
				: (ButtonBase)new Button();
			int side = large ? 32 : 16;
			if (props.Image != null) button.Image = new Bitmap(props.Image, side, side);
			button.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
			button.Click += (s, e) => Clicked(root, button);
			return Tuple.Create((Control)button, (Action)(() =>
			{
				button.Text = props.Caption;
				button.Enabled = props.Enabled;
				if (button is CheckBox check) check.Checked = ((StateButtonTool)root).Checked;
				int text = TextRenderer.MeasureText(button.Text, button.Font).Width;
				button.Size = large ? new Size(Math.Max(56, Math.Min(96, text + 12)), ToolHeight)
					: new Size(text + (button.Image != null ? side + 16 : 12), SmallHeight);
			}));
		}

		Control ComboView(ComboBoxTool combo, out Action sync)
		{
			var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			bool busy = false;
			sync = () =>
			{
				busy = true;
				var texts = combo.ValueList.ValueListItems.Select(i => i.DisplayText).ToArray();
				if (!box.Items.Cast<string>().SequenceEqual(texts)) { box.Items.Clear(); box.Items.AddRange(texts); }
				if (box.SelectedIndex != combo.SelectedIndex) box.SelectedIndex = combo.SelectedIndex;
				busy = false;
			};
			box.SelectedIndexChanged += (s, e) =>
			{
				if (busy) return;
				combo.SelectedIndex = box.SelectedIndex;
				Raise(combo, null);
			};
			return box;
		}

		Control TextView(TextBoxTool tool, out Action sync)
		{
			var box = new TextBox();
			sync = () => { if (box.Text != tool.Text) box.Text = tool.Text; };
			box.TextChanged += (s, e) => tool.Text = box.Text;
			return box;
		}
	}
}
