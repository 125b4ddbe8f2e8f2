/*
 * A ListBox whose items can be dragged to a new position within the same list. A press records the
 * point and the item under it, a left-button move past the threshold starts a drag carrying an
 * ItemDroppedEventArgs, and a drop on this same list raises the registered handlers with the
 * source index and the index under the cursor. Reordering the items is left to those handlers.
 * Ctrl+Up and Ctrl+Down also bring the selection back to the item that was selected before the
 * key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Sampling {
	public class DropListBox : ListBox {
		/// <summary>
		/// Distance in pixels the pointer must exceed before a drag starts; it stays 0 until
		/// SetDragThreshold is called, so until then any movement starts a drag.
		/// </summary>
		private int dragThreshold;

		private Point dragStart;

		/// <summary>
		/// Index of the pressed item, or -1 when no press is pending or the press missed all items.
		/// It is cleared once a drag begins, so one press starts at most one drag.
		/// </summary>
		private int dragIndex = -1;

		/// <summary>
		/// Filled only through AddItemDropped; while it is null, drops are ignored.
		/// </summary>
		private ItemDroppedEventHandler itemDropped;

		public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);

		public DropListBox() {
			AllowDrop = true;
		}

		public void SetDragThreshold(int value) {
			dragThreshold = value;
		}

		public void AddItemDropped(ItemDroppedEventHandler handler) {
			itemDropped += handler;
		}

		protected override bool IsInputKey(Keys keyData) {
			// Masking off the modifiers makes a key count as an input key whenever its bare key
			// code does, so combinations such as Ctrl+Up reach OnKeyDown.
			return base.IsInputKey(keyData & Keys.KeyCode);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			// Read before the base handler, which may change the selection.
			object selected = SelectedItem;
			base.OnKeyDown(e);
			if (e.Control && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && selected != null) {
				// Posted with BeginInvoke so it runs after the current key message has been fully
				// handled, replacing whatever selection the base list left.
				BeginInvoke(new MethodInvoker(() => SelectOnly(selected)));
			}
		}

		private void SelectOnly(object item) {
			// If the item is no longer in the list, index is -1 and every item ends up unselected.
			int index = Items.IndexOf(item);
			for (int i = 0; i < Items.Count; i++) {
				SetSelected(i, i == index);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			dragStart = e.Location;
			// IndexFromPoint gives -1 when the point lies below the last item.
			dragIndex = IndexFromPoint(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left && dragIndex >= 0 && dragIndex < Items.Count) {
				int dx = e.X - dragStart.X;
				int dy = e.Y - dragStart.Y;
				// Euclidean distance: with a threshold of 4, a move of 3 px right and 3 px down
				// gives about 4.24 and starts the drag. The payload carries a null item if the
				// entry is not a SampleBank2, and its target index stays -1 until the drop.
				if (Math.Sqrt(dx * dx + dy * dy) > dragThreshold) {
					int index = dragIndex;
					dragIndex = -1;
					DoDragDrop(new ItemDroppedEventArgs(this, Items[index] as SampleBank2, index, -1), DragDropEffects.Copy);
				}
			}
		}

		protected override void OnDragOver(DragEventArgs e) {
			base.OnDragOver(e);
			ItemDroppedEventArgs args = e.Data.GetData(typeof(ItemDroppedEventArgs)) as ItemDroppedEventArgs;
			// Only payloads from this very list are accepted, so items cannot be dropped into a
			// different DropListBox.
			e.Effect = args != null && args.GetList() == this ? DragDropEffects.Copy : DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs e) {
			base.OnDragDrop(e);
			ItemDroppedEventArgs args = e.Data.GetData(typeof(ItemDroppedEventArgs)) as ItemDroppedEventArgs;
			if (args != null && args.GetList() == this && itemDropped != null) {
				// Drag coordinates are in screen space, so they are converted to client space
				// before the hit test; a drop below the items gives -1.
				int target = IndexFromPoint(PointToClient(new Point(e.X, e.Y)));
				// A fresh args object carries the real target index; handlers can call IsValid to
				// skip drops outside the items or onto the same slot.
				itemDropped(this, new ItemDroppedEventArgs(this, args.GetSourceItem(), args.GetSourceIndex(), target));
				Invalidate();
			}
		}

		public class ItemDroppedEventArgs : EventArgs {
			private readonly DropListBox list;

			private readonly SampleBank2 sourceItem;

			private readonly int sourceIndex;

			private readonly int targetIndex;

			public ItemDroppedEventArgs(DropListBox list, SampleBank2 sourceItem, int sourceIndex, int targetIndex) {
				this.list = list;
				this.sourceItem = sourceItem;
				this.sourceIndex = sourceIndex;
				this.targetIndex = targetIndex;
			}

			public DropListBox GetList() {
				return list;
			}

			public SampleBank2 GetSourceItem() {
				return sourceItem;
			}

			public int GetSourceIndex() {
				return sourceIndex;
			}

			public int GetTargetIndex() {
				return targetIndex;
			}

			public bool IsValid() {
				// False for a null item, a negative target, or a drop onto the item's own index.
				return sourceItem != null && targetIndex >= 0 && targetIndex != sourceIndex;
			}
		}
	}
}
