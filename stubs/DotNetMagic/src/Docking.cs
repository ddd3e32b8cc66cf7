// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Docking:
// DockingManager docks its Contents in WindowContent panels at the left or right edge of the host form,
// outside the InnerControl and inside the OuterControl. Own code written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;

namespace Crownwood.DotNetMagic.Docking
{
	public enum State { DockLeft, DockRight }

	public class Content
	{
		internal WindowContent window;
		internal bool visible;
		Control control;
		string title;
		bool captionBar = true, closeButton = true;

		internal Content(Control control, string title) { this.control = control; this.title = title; DisplaySize = new Size(200, 200); }

		public Control Control { get { return control; } }
		public string Title { get { return title; } }
		public bool Visible { get { return visible; } }
		public bool IsAutoHidden { get; internal set; }
		public WindowContent ParentWindowContent { get { return window; } }
		public bool CaptionBar { get { return captionBar; } set { captionBar = value; if (window != null) window.UpdateState(); } }
		public bool CloseButton { get { return closeButton; } set { closeButton = value; if (window != null) window.UpdateState(); } }
		public Size DisplaySize { get; set; }
		public Size FloatingSize { get; set; }
	}

	public class ContentCollection : CollectionBase
	{
		public Content Add(Control control, string title, ImageList imageList, int imageIndex)
		{
			Content c = new Content(control, title);
			List.Add(c);
			return c;
		}
	}

	// A docked window with a caption (title and close button) that shows one of its contents.
	public class WindowContent : Panel
	{
		internal ArrayList contents = new ArrayList();
		Content front;
		Label caption = new Label();
		Label close = new Label();

		internal WindowContent(DockingManager manager)
		{
			caption.Dock = DockStyle.Top;
			caption.Height = 20;
			caption.TextAlign = ContentAlignment.MiddleLeft;
			caption.BackColor = SystemColors.ActiveCaption;
			caption.ForeColor = SystemColors.ActiveCaptionText;
			caption.MouseUp += delegate(object s, MouseEventArgs e) { if (e.Button == MouseButtons.Right) manager.RaiseContextMenu(); };
			close.Text = "x";
			close.TextAlign = ContentAlignment.MiddleCenter;
			close.Dock = DockStyle.Right;
			close.Width = 20;
			close.Click += delegate { if (front != null) manager.HideContent(front); };
			caption.Controls.Add(close);
			Controls.Add(caption);
		}

		internal void Add(Content c)
		{
			contents.Add(c);
			c.window = this;
			Crownwood.DotNetMagic.Controls.Embedding.Fill(c.Control);
			c.Control.Visible = false;
			Controls.Add(c.Control);
		}

		internal void Remove(Content c)
		{
			contents.Remove(c);
			Controls.Remove(c.Control);
			c.window = null;
			UpdateState();
		}

		public void BringContentToFront(Content c) { front = c; UpdateState(); }

		// shows the front content (or another visible one); hides the window when none is left
		internal void UpdateState()
		{
			if (front == null || !front.visible || front.window != this)
			{
				front = null;
				foreach (Content x in contents) if (x.visible) { front = x; break; }
			}
			foreach (Content x in contents) x.Control.Visible = x == front;
			Visible = front != null && !front.IsAutoHidden;
			if (front == null) return;
			caption.Text = front.Title;
			caption.Visible = front.CaptionBar;
			close.Visible = front.CloseButton;
			front.Control.BringToFront();
		}
	}

	public class DockingManager
	{
		public delegate void ContentHandler(Content c, EventArgs e);
		public delegate void ContentHidingHandler(Content c, CancelEventArgs cea);
		public delegate void ContextMenuHandler(PopupMenu pm, CancelEventArgs cea);

		ContainerControl host;
		ContentCollection contents = new ContentCollection();

		public DockingManager(ContainerControl host, VisualStyle vs) { this.host = host; }

		public event ContentHandler ContentShown;
		public event ContentHidingHandler ContentHiding;
		public event ContextMenuHandler ContextMenu;

		public ContentCollection Contents { get { return contents; } }
		public Control InnerControl { get; set; }
		public Control OuterControl { get; set; }
		public int ResizeBarVector { get; set; }

		public WindowContent AddContentWithState(Content c, State state)
		{
			WindowContent w = new WindowContent(this);
			w.Dock = state == State.DockLeft ? DockStyle.Left : DockStyle.Right;
			w.Width = c.DisplaySize.Width;
			host.Controls.Add(w);
			if (OuterControl != null && OuterControl.Parent == host) host.Controls.SetChildIndex(w, host.Controls.GetChildIndex(OuterControl));
			if (InnerControl != null && InnerControl.Parent == host) InnerControl.BringToFront();
			return AddContentToWindowContent(c, w);
		}

		public WindowContent AddContentToWindowContent(Content c, WindowContent w)
		{
			if (c.window != w)
			{
				if (c.window != null) c.window.Remove(c);
				w.Add(c);
			}
			ShowContent(c);
			return w;
		}

		public void ShowContent(Content c)
		{
			if (c.window == null) { AddContentWithState(c, State.DockLeft); return; }
			c.visible = true;
			c.window.BringContentToFront(c);
			if (ContentShown != null) ContentShown(c, EventArgs.Empty);
		}

		public void HideContent(Content c)
		{
			CancelEventArgs cea = new CancelEventArgs();
			if (ContentHiding != null) ContentHiding(c, cea);
			if (cea.Cancel) return;
			c.visible = false;
			if (c.window != null) c.window.UpdateState();
		}

		public void ToggleContentAutoHide(Content c)
		{
			c.IsAutoHidden = !c.IsAutoHidden;
			if (c.window != null) c.window.UpdateState();
		}

		internal void RaiseContextMenu()
		{
			if (ContextMenu != null) ContextMenu(new PopupMenu(), new CancelEventArgs());
		}
	}
}
