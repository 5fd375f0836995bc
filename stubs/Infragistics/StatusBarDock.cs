// Plain Windows Forms replacement for the third-party control suite (the suite can't be had here):
// the status bar with its panels, and the dock manager with dock areas and control panes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelSizingMode { Fixed, Automatic, Spring }
	public enum PanelStyle { Text, Date, VersionInfo, ControlContainer }
	public enum ViewStyle { Default, VisualStudio2005 }

	public class UltraStatusPanel
	{
		internal UltraStatusBar Owner;
		internal Rectangle Bounds;
		string _text;
		bool _visible = true, _enabled = true;
		int _width = 100;
		PanelSizingMode _sizingMode;
		PanelStyle _style;
		Control _control;
		Appearance _appearance = new Appearance();

		public string Text { get => _text; set { _text = value; Changed(); } }
		public string ToolTipText { get; set; }
		public bool Visible { get => _visible; set { _visible = value; Changed(); } }
		public bool Enabled { get => _enabled; set { _enabled = value; Changed(); } }
		public int Width { get => _width; set { _width = value; Changed(); } }
		public PanelSizingMode SizingMode { get => _sizingMode; set { _sizingMode = value; Changed(); } }
		public PanelStyle Style { get => _style; set { _style = value; Changed(); } }
		public Control Control { get => _control; set { _control = value; Changed(); } }
		public Appearance Appearance { get => _appearance; set { _appearance = value ?? new Appearance(); Changed(); } }

		internal string DisplayText =>
			Style == PanelStyle.Date ? DateTime.Today.ToShortDateString()
			: Style == PanelStyle.VersionInfo ? Convert.ToString((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version)
			: Text;

		void Changed() => Owner?.Relayout();
	}

	public class UltraStatusPanelsCollection : Collection<UltraStatusPanel>
	{
		readonly UltraStatusBar _bar;
		internal UltraStatusPanelsCollection(UltraStatusBar bar) { _bar = bar; }
		public void AddRange(UltraStatusPanel[] panels) { foreach (var panel in panels) Add(panel); }
		protected override void InsertItem(int index, UltraStatusPanel panel)
		{
			base.InsertItem(index, panel);
			panel.Owner = _bar;
			_bar.Relayout();
		}
	}

	public class UltraStatusBar : Control, ISupportInitialize
	{
		readonly ToolTip _toolTip = new ToolTip();
		UltraStatusPanel _tipPanel;

		public UltraStatusBar()
		{
			Panels = new UltraStatusPanelsCollection(this);
			Dock = DockStyle.Bottom;
			Height = 23;
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		public UltraStatusPanelsCollection Panels { get; }
		/// <summary>
		/// ViewStyle and WrapText are stored but never read in this stub, so panels always draw as
		/// plain sunken boxes with single-line, ellipsis-cut text, unlike the library, where they
		/// change the look and let panel text wrap.
		/// </summary>
		public ViewStyle ViewStyle { get; set; }
		public bool WrapText { get; set; }

		public void BeginInit() { }
		public void EndInit() { Relayout(); }

		internal void Relayout()
		{
			var shown = Panels.Where(p => p.Visible).ToList();
			var widths = shown.ToDictionary(p => p, p => p.SizingMode == PanelSizingMode.Automatic ? Math.Max(p.Width, ContentWidth(p)) : p.Width);
			var springs = shown.Where(p => p.SizingMode == PanelSizingMode.Spring).ToList();
			int left = ClientSize.Width - shown.Except(springs).Sum(p => widths[p]);
			foreach (var p in springs) widths[p] = Math.Max(0, left / springs.Count);
			int x = 0;
			foreach (var p in Panels)
			{
				p.Bounds = p.Visible ? new Rectangle(x, 0, widths[p], ClientSize.Height) : Rectangle.Empty;
				x += p.Bounds.Width;
				if (p.Control == null) continue;
				if (p.Control.Parent != this) Controls.Add(p.Control);
				p.Control.Visible = p.Visible;
				p.Control.Location = new Point(p.Bounds.X + (p.Bounds.Width - p.Control.Width) / 2, (ClientSize.Height - p.Control.Height) / 2);
			}
			Invalidate();
		}

		int ContentWidth(UltraStatusPanel p)
		{
			if (p.Style == PanelStyle.ControlContainer && p.Control != null) return p.Control.Width + 6;
			int width = string.IsNullOrEmpty(p.DisplayText) ? 0 : TextRenderer.MeasureText(p.DisplayText, Font).Width + 8;
			return width + (p.Appearance.Image is Image ? 20 : 0);
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (var p in Panels.Where(p => p.Visible && p.Bounds.Width > 0))
			{
				var r = Rectangle.Inflate(p.Bounds, -1, -2);
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.SunkenOuter);
				int x = r.X + 3;
				if (p.Appearance.Image is Image image)
				{
					var ir = new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16);
					if (p.Enabled) e.Graphics.DrawImage(image, ir);
					else ControlPaint.DrawImageDisabled(e.Graphics, new Bitmap(image, 16, 16), ir.X, ir.Y, BackColor);
					x += 20;
				}
				if (p.Style != PanelStyle.ControlContainer)
					TextRenderer.DrawText(e.Graphics, p.DisplayText, Font, new Rectangle(x, r.Y, r.Right - x, r.Height),
						p.Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			var panel = Panels.FirstOrDefault(p => p.Visible && p.Bounds.Contains(e.Location));
			if (panel == _tipPanel) return;
			_tipPanel = panel;
			_toolTip.SetToolTip(this, panel?.ToolTipText);
		}
	}
}

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom }
	public enum ChildPaneStyle { TabGroup }
	public enum CaptionStyle { Default, VisualStudio2005 }
	public enum DragWindowStyle { Default, LayeredWindowWithIndicators }
	public enum DockAreaLayoutStyle { Default, FillContainer }
	public enum WindowStyle { Default, VisualStudio2005 }

	/// <summary>
	/// In this stub the style properties are stored but ignored, and each dock area is just a
	/// docked TabControl with no captions, splitter, pinning, dragging or floating, unlike the
	/// library's movable, resizable panes.
	/// </summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		public UltraDockManager() { DockAreas = new DockAreasCollection(this); }
		public UltraDockManager(IContainer container) : this() { container?.Add(this); }

		public Control HostControl { get; set; }
		public DockAreasCollection DockAreas { get; }
		public List<DockableControlPane> ControlPanes { get; } = new List<DockableControlPane>();
		public CaptionStyle CaptionStyle { get; set; }
		public DragWindowStyle DragWindowStyle { get; set; }
		public DockAreaLayoutStyle LayoutStyle { get; set; }
		public bool ShowDisabledButtons { get; set; }
		public UltraWinTabs.TabStyle UnpinnedTabStyle { get; set; }
		public bool UseDefaultContextMenus { get; set; }
		public WindowStyle WindowStyle { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class DockAreasCollection : Collection<DockAreaPane>
	{
		readonly UltraDockManager _manager;
		internal DockAreasCollection(UltraDockManager manager) { _manager = manager; }

		protected override void InsertItem(int index, DockAreaPane area)
		{
			base.InsertItem(index, area);
			var view = area.View;
			view.Dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left
				: area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
				: area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
			view.Size = area.Size;
			_manager.HostControl?.Controls.Add(view);
			view.BringToFront();
		}
	}

	public class DockablePaneBase
	{
		public string Key { get; set; }
		public virtual string Text { get; set; }
		public DockableGroupPane Parent { get; internal set; }
	}

	public class DockableGroupPane : DockablePaneBase
	{
		internal readonly TabControl View = new TabControl { Visible = false };
		public DockableGroupPane() { Panes = new DockablePanesCollection(this); }
		public DockablePanesCollection Panes { get; }
	}

	public class DockAreaPane : DockableGroupPane
	{
		public DockAreaPane(DockedLocation dockedLocation) { DockedLocation = dockedLocation; }
		public DockedLocation DockedLocation { get; }
		public ChildPaneStyle ChildPaneStyle { get; set; }
		public Size Size { get; set; } = new Size(300, 200);
	}

	public class DockableControlPane : DockablePaneBase
	{
		internal TabPage Page;
		public DockableControlPane() { }
		public DockableControlPane(string key, string text, Control control) { Key = key; Text = text; Control = control; }
		public Control Control { get; set; }
		public DockAreaPane DockAreaPane { get; internal set; }
		public override string Text { get => base.Text; set { base.Text = value; if (Page != null) Page.Text = value; } }
		/// <summary>
		/// Close removes the pane from its group and disposes its tab page in this stub, unlike the
		/// library, where a closed pane is only hidden and can be shown again.
		/// </summary>
		public void Close() { Parent?.Panes.Remove(this); }
	}

	public class DockablePanesCollection : Collection<DockablePaneBase>
	{
		readonly DockableGroupPane _group;
		internal DockablePanesCollection(DockableGroupPane group) { _group = group; }

		protected override void InsertItem(int index, DockablePaneBase pane)
		{
			base.InsertItem(index, pane);
			pane.Parent = _group;
			if (pane is DockableControlPane cp)
			{
				if (_group is DockAreaPane area) cp.DockAreaPane = area;
				cp.Page = new TabPage(cp.Text);
				if (cp.Control != null) { cp.Control.Dock = DockStyle.Fill; cp.Page.Controls.Add(cp.Control); }
				_group.View.TabPages.Add(cp.Page);
				_group.View.SelectedTab = cp.Page;
			}
			_group.View.Visible = true;
		}

		protected override void RemoveItem(int index)
		{
			var pane = this[index];
			base.RemoveItem(index);
			pane.Parent = null;
			if (pane is DockableControlPane cp && cp.Page != null)
			{
				if (cp.Control != null && !cp.Control.IsDisposed) cp.Page.Controls.Remove(cp.Control);
				_group.View.TabPages.Remove(cp.Page);
				cp.Page.Dispose();
				cp.Page = null;
			}
			_group.View.Visible = Count > 0;
		}
	}

	/// <summary>
	/// UnpinnedTabArea and AutoHideControl are hidden, empty controls in this stub, unlike the
	/// library, where they show tabs for unpinned panes and slide those panes out.
	/// </summary>
	public class UnpinnedTabArea : Control
	{
		public UnpinnedTabArea() { Visible = false; }
		public UltraDockManager Owner { get; set; }
	}

	public class AutoHideControl : Control
	{
		public AutoHideControl() { Visible = false; }
		public UltraDockManager Owner { get; set; }
	}
}
