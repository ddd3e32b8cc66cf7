/*
 * An ordered list of DateTime values stored in an untyped ArrayList, with a cached count set to
 * the list size after every change. Index-based calls ignore indexes outside 0 to Count-1 instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

namespace BrameRia.TaskList
{
	public class DateTimeList {
		private int _count;
		private ArrayList _items = new ArrayList();
		public DateTimeList() {
			this._items.Clear();
			this._count = 0;
		}
		public void Clear() {
			this._items.Clear();
			this._count = this._items.Count;
		}
		public void RemoveAt(int index) {
			if (this._count > 0 && index >= 0 & index < this._count) {
				this._items.RemoveAt(index);
				this._count = this._items.Count;
			}
		}
		/// <summary>
		/// The item is removed and a new one inserted at the same index, so the order of the other
		/// items is kept.
		/// </summary>
		public void Replace(int index, DateTime value) {
			if (this._count > 0 && index >= 0 & index < this._count) {
				this._items.RemoveAt(index);
				this._items.Insert(index, value);
				this._count = this._items.Count;
			}
		}
		public void Add(DateTime value) {
			this._items.Add(value);
			this._count = this._items.Count;
		}
		public DateTime GetAt(int index) {
			// For an invalid index, the value returned is the current time minus 1000 years.
			DateTime value = DateTime.Now;
			value = value.AddYears(-1000);
			if (this._count > 0 && index >= 0 & index < this._count) {
				value = (DateTime) this._items[index];
			}
			return value;
		}
		public int Count {
			get {
				return this._count;
			}
		}
	}
}
