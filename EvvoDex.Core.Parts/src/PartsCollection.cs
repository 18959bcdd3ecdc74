/*
 * Keeps an ordered set of parts and merges their individual notifications into collection-level
 * events. Each part that enters the collection is subscribed through five cached delegates, and
 * each part that leaves is unsubscribed, so part events are forwarded with the part as sender. Two
 * stacks act as nesting depth counters for batch edits. While a parts batch is open, forwarded
 * Changing and ChangingCancel are dropped and Changed is only recorded in a flag; the outermost
 * EndUpdateParts then raises a single Changed or ChangingCancel with the collection as sender.
 * Selection batches work the same way but without the flag, and Begin and End calls must be
 * paired.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts {
	/// <summary>
	/// パーツのコレクションクラス。
	/// </summary>
	[Serializable]
	public class PartsCollection : CollectionBase<PartsBase> {

		#region フィールド

		/// <summary>
		/// Delegates built once in CreateEventHandler and kept so that every -= removes the exact
		/// instance that += attached to a part.
		/// </summary>
		protected EventHandler PartsBase_Changing_EventHandler;
		protected EventHandler PartsBase_ChangingCancel_EventHandler;
		protected EventHandler PartsBase_Changed_EventHandler;
		protected EventHandler PartsBase_SelectedChanging_EventHandler;
		protected EventHandler PartsBase_SelectedChanged_EventHandler;

		/// <summary>
		/// Set when EndUpdateParts is passed true or when a part reports Changed inside an open
		/// parts batch; it decides whether closing the outermost batch raises PartsChanged or
		/// PartsChangingCancel.
		/// </summary>
		private bool _refreshRequire;
		/// <summary>
		/// Only the stack depth is used, as a nesting counter; the pushed values are never read.
		/// </summary>
		private Stack<bool> _partsChangings = new Stack<bool>();
		private Stack<bool> _partsSelectedChangings = new Stack<bool>();

		#endregion

		#region イベント

		/// <summary>
		/// パーツが変更される前に発生します。
		/// </summary>
		public event EventHandler PartsChanging;

		/// <summary>
		/// パーツの変更が取り消されたときに発生します。
		/// </summary>
		public event EventHandler PartsChangingCancel;

		/// <summary>
		/// パーツが変更されたときに発生します。
		/// </summary>
		public event EventHandler PartsChanged;

		/// <summary>
		/// パーツの選択状態が変更される前に発生します。
		/// </summary>
		public event EventHandler PartsSelectedChanging;

		/// <summary>
		/// パーツの選択状態が変更されたときに発生します。
		/// </summary>
		public event EventHandler PartsSelectedChanged;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public PartsCollection() {
		}

		/// <summary>
		/// シリアル化したデータを読み込み インスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化したオブジェクトに関するデータを保持する SerializationInfo。</param>
		/// <param name="context">転送元に関するコンテキスト情報を保持する StreamingContext。</param>
		protected PartsCollection(SerializationInfo info, StreamingContext context) : base(info, context) {
		}

		#endregion

		/// <summary>
		/// 指定したコレクションの各パーツを複製して、このコレクションに格納します。
		/// </summary>
		/// <param name="source">複製元のコレクション。</param>
		public override void CloneCopy(CollectionBase<PartsBase> source) {
			// Existing items are removed first, so the result holds one clone per source part in
			// source order, and no source part instance is added here.
			this.Clear();
			foreach (PartsBase part in source) {
				this.Add(part.Clone());
			}
		}

		#region 更新

		/// <summary>
		/// コレクションの更新を開始します。
		/// </summary>
		public virtual void BeginUpdateCollection() {
			base.BeginUpdate();
		}

		/// <summary>
		/// コレクションの更新を終了します。
		/// </summary>
		/// <param name="refresh">変更を通知する場合は true。</param>
		public virtual void EndUpdateCollection(bool refresh) {
			base.EndUpdate(refresh);
		}

		/// <summary>
		/// パーツの更新を開始します。
		/// </summary>
		public virtual void BeginUpdateParts() {
			// Only the outermost call raises PartsChanging; nested calls just deepen the counter.
			// The event must be raised before the push, because OnPartsChanging stays silent once
			// the depth is above zero.
			if (_partsChangings.Count == 0) {
				OnPartsChanging(this);
			}
			_partsChangings.Push(true);
		}

		/// <summary>
		/// パーツの更新を終了します。
		/// </summary>
		/// <param name="refresh">変更を通知する場合は true。</param>
		public virtual void EndUpdateParts(bool refresh) {
			// Pop throws on an empty stack, so each call must match an earlier BeginUpdateParts.
			_partsChangings.Pop();
			// A false argument never clears a pending refresh; a true from any nested call, or a
			// part's Changed during the batch, is enough to keep it.
			if (refresh) {
				_refreshRequire = refresh;
			}
			// Only closing the outermost batch notifies. Example: Begin, then a part raises
			// Changed (flag set, event held), then EndUpdateParts(false) brings the depth to 0
			// with the flag true, which raises one PartsChanged; with no change and false,
			// PartsChangingCancel is raised instead.
			if (_partsChangings.Count == 0) {
				if (_refreshRequire) {
					// Cleared before raising so the next batch starts with no pending refresh.
					_refreshRequire = false;
					OnPartsChanged(this);
					return;
				}
				OnPartsChangingCancel(this);
			}
		}

		/// <summary>
		/// パーツの選択状態の更新を開始します。
		/// </summary>
		public virtual void BeginUpdatePartsSelected() {
			// As with parts batches, only the outermost call raises PartsSelectedChanging, and it
			// must run before the push to get past the depth check.
			if (_partsSelectedChangings.Count == 0) {
				OnPartsSelectedChanging(this);
			}
			_partsSelectedChangings.Push(true);
		}

		/// <summary>
		/// パーツの選択状態の更新を終了します。
		/// </summary>
		public virtual void EndUpdatePartsSelected() {
			_partsSelectedChangings.Pop();
			// Closing the outermost selection batch always raises PartsSelectedChanged, whether or
			// not any part's selection changed.
			if (_partsSelectedChangings.Count == 0) {
				OnPartsSelectedChanged(this);
			}
		}

		#endregion

		#region コレクション操作

		protected override void ClearItems() {
			// Handlers are detached from every part before the base clears, since the items can no
			// longer be enumerated afterward.
			foreach (PartsBase part in this) {
				//event
				part.Changing -= PartsBase_Changing_EventHandler;
				part.ChangingCancel -= PartsBase_ChangingCancel_EventHandler;
				part.Changed -= PartsBase_Changed_EventHandler;
				part.SelectedChanging -= PartsBase_SelectedChanging_EventHandler;
				part.SelectedChanged -= PartsBase_SelectedChanged_EventHandler;
			}
			base.ClearItems();
		}

		/// <summary>
		/// The part is subscribed before the base insert; its events reach the forwarders below
		/// with the part itself as sender.
		/// </summary>
		protected override void InsertItem(int index, PartsBase item) {
			//event
			item.Changing += PartsBase_Changing_EventHandler;
			item.ChangingCancel += PartsBase_ChangingCancel_EventHandler;
			item.Changed += PartsBase_Changed_EventHandler;
			item.SelectedChanging += PartsBase_SelectedChanging_EventHandler;
			item.SelectedChanged += PartsBase_SelectedChanged_EventHandler;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index) {
			// The outgoing part is fetched before the base removal, because afterward the index
			// refers to a different item or none.
			PartsBase part = this[index];
			//event
			part.Changing -= PartsBase_Changing_EventHandler;
			part.ChangingCancel -= PartsBase_ChangingCancel_EventHandler;
			part.Changed -= PartsBase_Changed_EventHandler;
			part.SelectedChanging -= PartsBase_SelectedChanging_EventHandler;
			part.SelectedChanged -= PartsBase_SelectedChanged_EventHandler;
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, PartsBase item) {
			// The old part is unsubscribed before the new one is subscribed, so setting the same
			// part again leaves it with exactly one subscription per handler.
			PartsBase old = this[index];
			//event
			old.Changing -= PartsBase_Changing_EventHandler;
			old.ChangingCancel -= PartsBase_ChangingCancel_EventHandler;
			old.Changed -= PartsBase_Changed_EventHandler;
			old.SelectedChanging -= PartsBase_SelectedChanging_EventHandler;
			old.SelectedChanged -= PartsBase_SelectedChanged_EventHandler;
			//event
			item.Changing += PartsBase_Changing_EventHandler;
			item.ChangingCancel += PartsBase_ChangingCancel_EventHandler;
			item.Changed += PartsBase_Changed_EventHandler;
			item.SelectedChanging += PartsBase_SelectedChanging_EventHandler;
			item.SelectedChanged += PartsBase_SelectedChanged_EventHandler;
			base.SetItem(index, item);
		}

		#endregion

		#region イベントハンドラ

		protected override void CreateEventHandler() {
			base.CreateEventHandler();
			PartsBase_Changing_EventHandler = new EventHandler(PartsBase_Changing);
			PartsBase_ChangingCancel_EventHandler = new EventHandler(PartsBase_ChangingCancel);
			PartsBase_Changed_EventHandler = new EventHandler(PartsBase_Changed);
			PartsBase_SelectedChanging_EventHandler = new EventHandler(PartsBase_SelectedChanging);
			PartsBase_SelectedChanged_EventHandler = new EventHandler(PartsBase_SelectedChanged);
		}

		/// <summary>
		/// Forwarders for part events pass the part on as sender, whereas batch events use the
		/// collection as sender.
		/// </summary>
		protected virtual void PartsBase_Changing(object sender, EventArgs e) {
			OnPartsChanging(sender);
		}

		protected virtual void PartsBase_ChangingCancel(object sender, EventArgs e) {
			OnPartsChangingCancel(sender);
		}

		protected virtual void PartsBase_Changed(object sender, EventArgs e) {
			OnPartsChanged(sender);
		}

		protected virtual void PartsBase_SelectedChanging(object sender, EventArgs e) {
			OnPartsSelectedChanging(sender);
		}

		protected virtual void PartsBase_SelectedChanged(object sender, EventArgs e) {
			OnPartsSelectedChanged(sender);
		}

		#endregion

		#region イベント発生

		protected virtual void OnPartsChanging(object sender) {
			// Dropped while a parts batch is open, since BeginUpdateParts already raised one
			// PartsChanging for the whole batch.
			if (_partsChangings.Count == 0 && PartsChanging != null) {
				PartsChanging(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnPartsChangingCancel(object sender) {
			// Suppressed inside a batch; the outermost EndUpdateParts chooses between Changed and
			// ChangingCancel instead.
			if (_partsChangings.Count == 0 && PartsChangingCancel != null) {
				PartsChangingCancel(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnPartsChanged(object sender) {
			// Not dropped but deferred: the flag makes the outermost EndUpdateParts raise
			// PartsChanged with the collection as sender in place of the part.
			if (_partsChangings.Count > 0) {
				//更新中は通知を保留する
				_refreshRequire = true;
				return;
			}
			if (PartsChanged != null) {
				PartsChanged(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnPartsSelectedChanging(object sender) {
			// Selection events from parts are dropped during a selection batch; the batch's own
			// begin and end events stand in for them.
			if (_partsSelectedChangings.Count == 0 && PartsSelectedChanging != null) {
				PartsSelectedChanging(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnPartsSelectedChanged(object sender) {
			if (_partsSelectedChangings.Count == 0 && PartsSelectedChanged != null) {
				PartsSelectedChanged(sender, EventArgs.Empty);
			}
		}

		#endregion
	}
}
