/*
 * Routes the page view's mouse, key and drag input to whichever tool is current, and carries out
 * that tool's requests on the parts list, the selection, the preview parts, the handles and the
 * guide bars. The view's events are hooked once and always forwarded through _tool, so SetTool and
 * EndTool redirect all input just by swapping that field. Mouse positions are converted to page
 * coordinates times 100 before forwarding. Change and selection events from the parts list are
 * relayed as PartsChanged, SelectedPartsChanged and EditStateChanged, and each relay also
 * invalidates the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Pstyle.Parts.Barcode;
using EvvoDex.Pstyle.Parts.Images;
using EvvoDex.Pstyle.Parts.Text;

using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// ツールマネージャ：ビューのイベントを現在のツールへ渡し、ツールからの要求を部品リストとビューに反映します
	/// </summary>
	/// <remarks>
	/// Mouse events reach the tools with Location = page point in output units times 100 (the tools
	/// apply ConvertByMultiply(0.01f, ...)); key and drag events pass through unchanged. The owner
	/// calls Render from the view's Paint handler after drawing the page and its parts.
	/// </remarks>
	public class ToolManager
	{
		#region メンバ変数
		private PageView _view;
		private PartsCollection _partsList;
		private Editing _editing;
		private ToolBase _tool;
		private ToolEvent _toolEvent = ToolEvent.Select;
		/// <summary>
		/// The part a tool last chose. It can go stale, so the SelectedParts getter checks that it
		/// is still selected and still in the list before returning it.
		/// </summary>
		private PartsBase _selectedParts;
		/// <summary>
		/// ツールのプレビュー部品（ツールが所有、描画のみ）
		/// </summary>
		private List<PartsBase> _toolParts = new List<PartsBase>();
		/// <summary>
		/// Rebuilt from the selected visible parts on every Render while the select tool is active,
		/// and by HitTestHandles when the asked part has no handle yet.
		/// </summary>
		private HandleCollection _handles = new HandleCollection();
		/// <summary>
		/// Not tied to the parts list, so guide bars survive tool switches and a PartsList
		/// replacement.
		/// </summary>
		private GuideBarCollection _guideBars = new GuideBarCollection();
		#endregion

		#region イベント
		/// <summary>
		/// ツールが変わったときに発生します（sender は新しい ToolEvent）
		/// </summary>
		public event EventHandler ToolEventChanged;
		/// <summary>
		/// 選択部品が変わったときに発生します（sender は SelectedParts、なければ null）
		/// </summary>
		public event EventHandler SelectedPartsChanged;
		/// <summary>
		/// プロパティ表示を追従させる部品が変わったときに発生します（sender は作画中の部品、null は選択に戻す）
		/// </summary>
		public event EventHandler ChangeProperty;
		/// <summary>
		/// 部品リストが変わったときに発生します（sender は部品リスト）
		/// </summary>
		public event EventHandler PartsChanged;
		/// <summary>
		/// 編集の状態（選択、部品、ガイド、ツールの終了）が変わったときに発生します
		/// </summary>
		public event EventHandler EditStateChanged;
		#endregion

		#region 初期化
		/// <summary>
		/// ビューと部品リストを指定して初期化します（選択ツールで開始）
		/// </summary>
		public ToolManager(PageView view, PartsCollection partsList)
		{
			_view = view;
			// _tool must be set before PartsList is assigned, because the setter calls
			// _tool.Cancel when it replaces an existing list.
			_editing = new Editing(this);
			_tool = _editing;
			PartsList = partsList;

			// These handlers are attached once for the manager's lifetime and only ever call
			// through _tool.
			_view.MouseEnter += view_MouseEnter;
			_view.MouseDown += view_MouseDown;
			_view.MouseMove += view_MouseMove;
			_view.MouseUp += view_MouseUp;
			_view.KeyDown += view_KeyDown;
			_view.KeyUp += view_KeyUp;
			_view.PreviewKeyDown += view_PreviewKeyDown;
			_view.DragEnter += view_DragEnter;
			_view.DragOver += view_DragOver;
			_view.DragDrop += view_DragDrop;
			_view.DragLeave += view_DragLeave;
			_view.QueryContinueDrag += view_QueryContinueDrag;
			_view.GiveFeedback += view_GiveFeedback;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 編集対象の部品リスト（文書を替えるときに差し替えます）
		/// </summary>
		public PartsCollection PartsList
		{
			get { return _partsList; }
			set
			{
				if (_partsList != null)
				{
					// Ends the running operation while the old list is still attached, before the
					// handlers move to the new list.
					_tool.Cancel();
					_partsList.PartsChanged -= partsList_Changed;
					_partsList.CollectionChanged -= partsList_Changed;
					_partsList.PartsSelectedChanged -= partsList_SelectedChanged;
				}
				_partsList = value;
				// A remembered part from the old document must not survive. The value must be
				// non-null, because the next lines subscribe to it.
				_selectedParts = null;
				_partsList.PartsChanged += partsList_Changed;
				_partsList.CollectionChanged += partsList_Changed;
				_partsList.PartsSelectedChanged += partsList_SelectedChanged;
				_view.Invalidate();
			}
		}

		public Control ViewControl
		{
			get { return _view; }
		}

		/// <summary>
		/// 選択ツール（切り取り、整列、グループ化などの編集コマンドを持ちます）
		/// </summary>
		public Editing Editing
		{
			get { return _editing; }
		}

		public ToolBase Tool
		{
			get { return _tool; }
		}

		public ToolEvent ToolEvent
		{
			get { return _toolEvent; }
		}

		/// <summary>
		/// 現在の選択部品（最後に選ばれた部品、なければ最前面の選択部品、なければ null）
		/// </summary>
		public PartsBase SelectedParts
		{
			get
			{
				if (_selectedParts != null && _selectedParts.Selected && _partsList.Contains(_selectedParts))
				{
					return _selectedParts;
				}
				// Falls back to the highest index, so with A at 0 and B at 2 both selected and
				// nothing remembered, the result is B.
				for (int i = _partsList.LastIndex; i >= 0; i--)
				{
					if (_partsList[i].Selected)
					{
						return _partsList[i];
					}
				}
				return null;
			}
		}

		public GuideBarCollection GuideBars
		{
			get { return _guideBars; }
		}
		#endregion

		#region ツール切り替え
		/// <summary>
		/// ツールを切り替えます。par は Image ではファイルパス、TypeAlign では挿入する曲線文字部品
		/// </summary>
		/// <returns>ツールを開始できなかった場合は false（選択ツールに戻ります）</returns>
		public virtual bool SetTool(ToolEvent toolEvent, object par)
		{
			// 実行中の操作を終了（EndTool で選択ツールへ戻らないよう先に外す）
			ToolBase oldTool = _tool;
			_tool = null;
			oldTool.Cancel();

			// Text and Date share ImportText and differ only in PartsType. FreeLine also produces
			// PolyLine. Select, TextEdit and any other value fall to the select tool with a null
			// PartsType.
			ToolBase tool;
			Type partsType = null;
			switch (toolEvent)
			{
				case ToolEvent.Text: tool = new ImportText(this); partsType = typeof(TextBase); break;
				case ToolEvent.Date: tool = new ImportText(this); partsType = typeof(DateBase); break;
				case ToolEvent.Image: tool = new ImportFixed(this); partsType = typeof(ImageBase); break;
				case ToolEvent.TypeAlign: tool = new ImportTypeAlign(this); partsType = typeof(TypeAlign); break;
				case ToolEvent.QrCode: tool = new ImportQrCode(this); partsType = typeof(QrCode); break;
				case ToolEvent.Line: tool = new ImportDrag(this); partsType = typeof(Line); break;
				case ToolEvent.Rectangle: tool = new ImportDrag(this); partsType = typeof(Rectangle); break;
				case ToolEvent.Ellipse: tool = new ImportDrag(this); partsType = typeof(Ellipse); break;
				case ToolEvent.Polygon: tool = new ImportDrag(this); partsType = typeof(Polygon); break;
				case ToolEvent.Arc: tool = new ImportDrag(this); partsType = typeof(Arc); break;
				case ToolEvent.PolyLine: tool = new ImportPolyLine(this); partsType = typeof(PolyLine); break;
				case ToolEvent.FreeLine: tool = new ImportFreeLine(this); partsType = typeof(PolyLine); break;
				case ToolEvent.Bezier: tool = new ImportPolyBezier(this); partsType = typeof(PolyBezier); break;
				default: tool = _editing; toolEvent = ToolEvent.Select; break;
			}
			tool.PartsType = partsType;
			_tool = tool;
			_toolEvent = toolEvent;

			bool result = true;
			if (tool == _editing)
			{
				tool.InitializeTool(Cursors.Default);
			}
			else
			{
				// 挿入ツールは選択を解除して開始
				NotifySelectedPartsChanged(null, false);
				// Only the Image and TypeAlign tools take par and can report failure at start. The
				// others always initialise.
				if (tool is ImportFixed)
				{
					result = ((ImportFixed)tool).InitializeTool(par, null);
				}
				else if (tool is ImportTypeAlign)
				{
					result = ((ImportTypeAlign)tool).InitializeTool(par, null);
				}
				else
				{
					if (tool is ImportFigure)
					{
						((ImportFigure)tool).CreateFigureParts();
					}
					tool.InitializeTool(Cursors.Cross);
				}
				if (result)
				{
					// 挿入する部品をすぐに表示（ImportTypeAlign は次の進入で配置を開始します）
					tool.MouseEnter(_view, EventArgs.Empty);
					// MouseEnter may finish the tool at once through EndTool, which swaps _tool,
					// so success means the new tool is still current.
					result = (_tool == tool);
				}
			}

			if (!result)
			{
				// 失敗したツールがまだ残っていれば選択ツールへ戻す
				if (_tool == tool)
				{
					EndTool(tool);
				}
				return false;
			}
			OnToolEventChanged();
			return true;
		}

		/// <summary>
		/// ツールの終了（挿入ツールは選択ツールへ戻ります）
		/// </summary>
		public virtual void EndTool(ToolBase tool)
		{
			// Only the current non-select tool reverts. A call from a stale tool, or from the
			// select tool, just raises EditStateChanged. This is also why SetTool nulls _tool
			// before cancelling the old tool.
			if (tool == _tool && tool != _editing)
			{
				_tool = _editing;
				_toolEvent = ToolEvent.Select;
				_view.Cursor = Cursors.Default;
				_view.Invalidate();
				OnToolEventChanged();
			}
			OnEditStateChanged();
		}
		#endregion

		#region 部品操作
		/// <summary>
		/// 部品をリストに追加し、選択状態にします
		/// </summary>
		public virtual void AddParts(ToolBase tool, PartsBase parts)
		{
			_partsList.Add(parts);
			parts.Selected = true;
		}

		/// <summary>
		/// 部品をリストから外します（破棄はしません：グループ化で子部品になります）
		/// </summary>
		public virtual void RemoveParts(ToolBase tool, PartsBase parts)
		{
			_partsList.Remove(parts);
		}

		/// <summary>
		/// 部品をリストから削除して破棄します
		/// </summary>
		public virtual void DeleteParts(PartsBase parts)
		{
			// Disposes only when Remove reports that the part was in the list, so a part from
			// elsewhere is left alive.
			if (_partsList.Remove(parts))
			{
				parts.Dispose();
			}
		}

		/// <summary>
		/// ツールのプレビュー部品を設定します（null で消去）
		/// </summary>
		public virtual void UpdateToolParts(ToolBase tool, PartsBase parts)
		{
			// Replaces the previous preview, so at most one part is drawn.
			_toolParts.Clear();
			if (parts != null)
			{
				_toolParts.Add(parts);
			}
			_view.Invalidate();
		}

		/// <summary>
		/// ツールのプレビュー部品をリストで設定します（null で消去）
		/// </summary>
		public virtual void UpdateToolPartsList(ToolBase tool, PartsCollection partsList)
		{
			_toolParts.Clear();
			if (partsList != null)
			{
				// Copies the collection's items as they are now. Later additions to partsList are
				// not drawn until this is called again.
				_toolParts.AddRange(partsList);
			}
			_view.Invalidate();
		}
		#endregion

		#region 選択
		/// <summary>
		/// ツールが選択した部品を現在の選択部品にします
		/// </summary>
		public virtual void SelectParts(ToolBase tool, PartsBase parts)
		{
			// Unlike NotifySelectedPartsChanged, this leaves every Selected flag alone. If the
			// part is not selected, the getter falls back to the frontmost selected part.
			_selectedParts = parts;
			OnSelectedPartsChanged();
		}

		/// <summary>
		/// 選択を変更します。add が false なら他の選択を解除し、parts（null 可）を選択します
		/// </summary>
		public virtual void NotifySelectedPartsChanged(PartsBase parts, bool add)
		{
			// Example: with A and B selected, a call with (C, false) deselects both and selects C.
			// A call with (null, false), as SetTool makes, clears the whole selection.
			if (!add)
			{
				foreach (PartsBase item in _partsList)
				{
					if (item.Selected && item != parts)
					{
						item.Selected = false;
					}
				}
			}
			if (parts != null)
			{
				parts.Selected = true;
			}
			_selectedParts = parts;
			OnSelectedPartsChanged();
		}

		/// <summary>
		/// プロパティ表示を作画中の部品に追従させます（null で選択部品に戻します）
		/// </summary>
		public virtual void OnChangeProperty(PartsBase parts)
		{
			if (ChangeProperty != null)
			{
				ChangeProperty(parts, EventArgs.Empty);
			}
		}
		#endregion

		#region ハンドル・ガイドバー
		/// <summary>
		/// 指定部品のハンドルのうち、指定点（部品の単位）にあるものを返します
		/// </summary>
		public virtual Handle HitTestHandles(PartsBase parts, PointD point)
		{
			// The loop does not stop early. Handles are rebuilt only when none belongs to the
			// part, for example when it was selected after the last paint.
			bool found = false;
			foreach (Handle handle in _handles)
			{
				found |= handle.Parts == parts;
			}
			if (!found)
			{
				RefreshHandles();
			}
			return _handles.HitTest(parts, point);
		}

		/// <summary>
		/// 指定点（出力単位）にあるガイドバーを返します
		/// </summary>
		public virtual GuideBar HitTestGuideBar(ToolBase tool, PointF point)
		{
			return _guideBars.HitTest(point);
		}

		/// <summary>
		/// ガイドバーを追加します（ClientLocation から位置を求めます）
		/// </summary>
		public virtual void AddGuideBar(ToolBase tool, GuideBar guideBar)
		{
			UpdateGuideBar(tool, guideBar);
		}

		/// <summary>
		/// ガイドバーを ClientLocation の位置へ移動します
		/// </summary>
		public virtual void UpdateGuideBar(ToolBase tool, GuideBar guideBar)
		{
			// Location is recomputed from ClientLocation with the view's current transform, so
			// adding and moving share this path. The Contains check keeps a bar from being listed
			// twice.
			guideBar.Location = _view.TransformPointToOutputUnit(guideBar.ClientLocation);
			if (!_guideBars.Contains(guideBar))
			{
				_guideBars.Add(guideBar);
			}
			_view.Invalidate();
			OnEditStateChanged();
		}

		public virtual void RemoveGuideBar(ToolBase tool, GuideBar guideBar)
		{
			_guideBars.Remove(guideBar);
			_view.Invalidate();
			OnEditStateChanged();
		}
		#endregion

		#region ビュー
		public virtual void SetPastePoint(PointD point)
		{
			_view.PastePoint = point;
		}

		public virtual bool GetPastePoint(ref PointD point)
		{
			// With no paste point set, point is left as passed in and the result is false.
			if (!_view.IsPastePoint)
			{
				return false;
			}
			point = _view.PastePoint;
			return true;
		}

		/// <summary>
		/// 用紙の矩形（ページ座標）を返します。unit には出力単位が入ります
		/// </summary>
		public virtual RectD PaperRect(ref UnitType unit)
		{
			unit = Drawing.Instance.OutputUnit;
			SizeD size = _view.PageSize;
			// The centred location is the default for any OriginType not listed. Example: a 210 ×
			// 297 page gives (-105, -148.5), so x spans -105..105. BottomRight gives (-210, -297).
			PointD location = new PointD(-size.Width / 2, -size.Height / 2);
			switch (_view.OriginType)
			{
				case OriginType.TopLeft: location = PointD.Empty; break;
				case OriginType.TopRight: location = new PointD(-size.Width, 0); break;
				case OriginType.BottomLeft: location = new PointD(0, -size.Height); break;
				case OriginType.BottomRight: location = new PointD(-size.Width, -size.Height); break;
			}
			return new RectD(location, size);
		}

		public virtual RectangleF TransformRectangleToOutputUnit(object view, System.Drawing.Rectangle rect)
		{
			// Anything that is not a PageView, null included, falls back to the managed view.
			PageView pageView = view as PageView;
			return (pageView ?? _view).TransformRectangleToOutputUnit(rect);
		}

		public virtual PointF TransformPointToOutputUnit(object view, Point point)
		{
			PageView pageView = view as PageView;
			return (pageView ?? _view).TransformPointToOutputUnit(point);
		}

		/// <summary>
		/// プレビュー部品、選択部品のハンドル、ガイドバーを描画します（ビューの Paint から呼びます）
		/// </summary>
		public virtual void Render(Graphics graphics)
		{
			// Drawing order puts previews first, then handles (only under the select tool), then
			// guide bars on top. The bars get the visible client area in output units.
			foreach (PartsBase parts in _toolParts)
			{
				parts.Render(graphics);
			}
			if (_tool == _editing)
			{
				RefreshHandles();
				_handles.Render(graphics);
			}
			_guideBars.Render(graphics, _view.TransformRectangleToOutputUnit(_view.ClientRectangle));
		}

		/// <summary>
		/// 選択中の表示部品のハンドルを作り直します
		/// </summary>
		protected virtual void RefreshHandles()
		{
			_handles.Clear();
			foreach (PartsBase parts in _partsList)
			{
				// Hidden parts get no handles even when selected, so they cannot be hit-tested by
				// handle.
				if (parts.Selected && parts.Visible)
				{
					_handles.AddHandle(parts);
				}
			}
		}
		#endregion

		#region ビューのイベント
		/// <summary>
		/// マウス座標をページ座標（出力単位）の 100 倍に変換します
		/// </summary>
		protected virtual MouseEventArgs ConvertMouseEventArgs(MouseEventArgs e)
		{
			// Scaling by 100 keeps hundredths in the integer fields. Example: page point (12.341,
			// 6.7) becomes (1234, 670).
			PointF point = _view.TransformPointToOutputUnit(e.Location);
			return new MouseEventArgs(e.Button, e.Clicks,
				(int)Math.Round(point.X * 100), (int)Math.Round(point.Y * 100), e.Delta);
		}

		private void view_MouseEnter(object sender, EventArgs e)
		{
			_tool.MouseEnter(sender, e);
		}

		private void view_MouseDown(object sender, MouseEventArgs e)
		{
			// Focusing on press lets the following key events reach the view and so the tool.
			_view.Focus();
			_tool.MouseDown(sender, ConvertMouseEventArgs(e));
		}

		private void view_MouseMove(object sender, MouseEventArgs e)
		{
			_tool.MouseMove(sender, ConvertMouseEventArgs(e));
			// While previews exist, every move repaints so they follow the pointer.
			if (_toolParts.Count > 0)
			{
				_view.Invalidate();
			}
		}

		private void view_MouseUp(object sender, MouseEventArgs e)
		{
			_tool.MouseUp(sender, ConvertMouseEventArgs(e));
		}

		private void view_KeyDown(object sender, KeyEventArgs e)
		{
			_tool.KeyDown(sender, e);
			_view.Invalidate();
		}

		private void view_KeyUp(object sender, KeyEventArgs e)
		{
			_tool.KeyUp(sender, e);
			_view.Invalidate();
		}

		private void view_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			_tool.PreviewKeyDown(sender, e);
		}

		private void view_DragEnter(object sender, DragEventArgs e)
		{
			_tool.DragEnter(sender, e);
		}

		private void view_DragOver(object sender, DragEventArgs e)
		{
			_tool.DragOver(sender, e);
		}

		private void view_DragDrop(object sender, DragEventArgs e)
		{
			_tool.DragDrop(sender, e);
		}

		private void view_DragLeave(object sender, EventArgs e)
		{
			_tool.DragLeave(sender, e);
		}

		private void view_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			_tool.QueryContinueDrag(sender, e);
		}

		private void view_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			_tool.GiveFeedback(sender, e);
		}

		/// <summary>
		/// Both PartsChanged and CollectionChanged of the list arrive here.
		/// </summary>
		private void partsList_Changed(object sender, EventArgs e)
		{
			_view.Invalidate();
			if (PartsChanged != null)
			{
				PartsChanged(_partsList, EventArgs.Empty);
			}
			OnEditStateChanged();
		}

		private void partsList_SelectedChanged(object sender, EventArgs e)
		{
			OnSelectedPartsChanged();
		}
		#endregion

		#region イベント発生
		protected virtual void OnToolEventChanged()
		{
			if (ToolEventChanged != null)
			{
				ToolEventChanged(_toolEvent, EventArgs.Empty);
			}
		}

		protected virtual void OnSelectedPartsChanged()
		{
			_view.Invalidate();
			if (SelectedPartsChanged != null)
			{
				// The sender is the computed SelectedParts, so it can differ from _selectedParts
				// when that is stale.
				SelectedPartsChanged(SelectedParts, EventArgs.Empty);
			}
			OnEditStateChanged();
		}

		protected virtual void OnEditStateChanged()
		{
			if (EditStateChanged != null)
			{
				EditStateChanged(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
