/*
 * Hosts the first page of a document in a WinForms control: a PageView with three rulers, a
 * right-hand property panel area, a Grid and a ToolManager whose selection tool receives the menu
 * commands. Content changes from the page's parts list and form data set flags and call
 * ScheduleState, which posts one FlushState per batch; FlushState pushes the previous PageState
 * snapshot onto the undo list, refreshes the property panel and raises EditStateChanged. Undo and
 * Redo swap snapshots and rebuild the page with _restoring set, so the rebuild records no history.
 * Saving, opening, undo, tool changes and printing call FlushState first so that pending edits are
 * recorded before they act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Documents;
using EvvoDex.Hosts.Fx20.Tools;

using Color = System.Drawing.Color;

[assembly: InternalsVisibleTo("WidePrint.Tests")]

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 編集コントロール
	/// <para>ドキュメント，ルーラー，ページビュー，ツール，プロパティパネルをまとめ，
	/// メインフォームからの命令を実行します．</para>
	/// </summary>
	public class EditControl : UserControl
	{
		#region 定数

		/// <summary>
		/// ドキュメントファイルの拡張子（バイナリ形式）
		/// </summary>
		internal const string DocumentExtension = ".WPN";

		/// <summary>
		/// ファイルダイアログのフィルタ
		/// </summary>
		private const string DocumentFilter = "ワイドぷりんと文書 (*.wpn)|*.wpn";

		/// <summary>
		/// 新規ドキュメントの名前
		/// </summary>
		private const string UntitledName = "無題";

		#endregion

		#region フィールド

		// ドキュメントと編集中のページ
		private Document _document;
		private Page _page;

		// ビューとルーラー
		private Panel _viewArea;
		private RulerControl _rulerCorner;
		private RulerControl _rulerTop;
		private RulerControl _rulerLeft;
		private PageView _pageView;
		private Panel _propertyArea;

		// ツール
		private ToolManager _manager;
		private Grid _grid;

		// プロパティパネル（選択に応じて１つだけ表示する）
		private Control _currentProperty;
		private PartsBase _currentParts;
		private PartsBase _selectedParts;
		private TypeAlignProperty _typeAlignProperty;
		private DateProperty _dateProperty;
		private TextProperty _textProperty;
		private QrCodeProperty _qrCodeProperty;
		private ImageProperty _imageProperty;
		private GroupProperty _groupProperty;
		private FigureProperty _figureProperty;
		private PaperProperty _paperProperty;

		// ルーラーを表示するか
		private bool _rulerVisible = true;
		// 用紙サイズ変更時に部品を再配置するか
		private bool _relocation = false;
		// 直前のズーム倍率
		private double _lastZoomRatio = -1;

		// 印刷
		private PrintInfo _printInfo;
		private bool _canPrint;
		// 印刷可能領域（1/100 インチ，位置は左上の余白）
		private RectangleF _printableArea = RectangleF.Empty;

		// ライセンス形態
		private bool _isLicensedVersion = false;

		// 元に戻す／やり直し
		private List<PageState> _undoList = new List<PageState>();
		private List<PageState> _redoList = new List<PageState>();
		private PageState _currentState;
		private bool _contentChanged = false;
		private bool _updatePending = false;
		private bool _restoring = false;
		// ビューや命令による部品の変更：パネルを部品から読み直す
		private bool _reloadProperty = false;

		// ウィンドウタイトルの元の文字列
		private string _baseTitle;

		// 色見本
		private static Color[] _paletteInfo;
		private static readonly Color[] _defaultPaletteInfo = new Color[] {
			Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray,
			Color.Gainsboro, Color.WhiteSmoke, Color.White, Color.Maroon, Color.DarkRed, Color.Red,
			Color.Brown, Color.Firebrick, Color.Crimson, Color.OrangeRed, Color.Tomato, Color.Coral,
			Color.DarkOrange, Color.Orange, Color.Goldenrod, Color.Gold, Color.Yellow, Color.LightYellow,
			Color.Olive, Color.YellowGreen, Color.LawnGreen, Color.Lime, Color.LimeGreen, Color.Green,
			Color.DarkGreen, Color.SeaGreen, Color.MediumAquamarine, Color.Teal, Color.DarkCyan, Color.Cyan,
			Color.LightCyan, Color.SkyBlue, Color.DeepSkyBlue, Color.DodgerBlue, Color.RoyalBlue, Color.Blue,
			Color.MediumBlue, Color.Navy, Color.Indigo, Color.Purple, Color.DarkViolet, Color.Magenta,
			Color.Violet, Color.Orchid, Color.Pink, Color.HotPink, Color.DeepPink, Color.MistyRose,
			Color.Tan, Color.Chocolate, Color.SaddleBrown, Color.Sienna, Color.Peru, Color.Wheat,
		};

		#endregion

		#region イベント

		/// <summary>
		/// ツールが変更されたときに発生します．sender は変更後の ToolEvent です．
		/// </summary>
		public event EventHandler ToolEventChanged;

		/// <summary>
		/// ビュー上でマウスが移動したときに発生します．座標は用紙上の位置（mm）です．
		/// </summary>
		public event MouseEventHandler ViewMouseMove;

		/// <summary>
		/// ビュー上でドラッグ中のマウスが移動したときに発生します．座標は用紙上の位置（mm）です．
		/// </summary>
		public event DragEventHandler ViewMouseDragOver;

		/// <summary>
		/// 表示倍率が変更されたときに発生します．
		/// </summary>
		public event EventHandler ZoomRatioChanged;

		/// <summary>
		/// 選択や内容が変更されたときに発生します．
		/// </summary>
		public event EventHandler EditStateChanged;

		/// <summary>
		/// ビューからフォーカスが外れたときに発生します．
		/// </summary>
		public event EventHandler ViewFocusedOff;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 編集コントロールを初期化します．
		/// </summary>
		public EditControl()
		{
			// パネル類がフィールド初期化子で描画オブジェクトを読むので最初に設定する
			try
			{
				// If reading the instance throws InvalidOperationException, an Fx20 Drawing is
				// installed; an instance that already exists is kept.
				Drawing current = Drawing.Instance;
			}
			catch (InvalidOperationException)
			{
				Drawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
			}

			// Runs before any file is opened or saved, so the .WPN extension is already known to
			// Files.
			RegisterDocumentFile();

			this.InitializeComponent();

			_grid = new Grid();
			_printInfo = new PrintInfo();
			_printInfo.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
			// The printer check runs only here; its result is cached in _canPrint, and on success
			// _printableArea is filled as well.
			_canPrint = this.CheckPrinter();

			Document document = this.CreateDocument();
			// The manager must exist before SetDocument, because SetDocument assigns
			// _manager.PartsList; it is built on a throwaway reference to the same parts list.
			_manager = new ToolManager(_pageView, document.Pages[0].PartsList);
			_manager.ToolEventChanged += new EventHandler(this.Manager_ToolEventChanged);
			_manager.ChangeProperty += new EventHandler(this.Manager_ChangeProperty);
			_manager.EditStateChanged += new EventHandler(this.Manager_EditStateChanged);
			// A null path names the document untitled, resets the undo history and leaves it
			// unmodified.
			this.SetDocument(document, null);
		}

		/// <summary>
		/// コントロールを配置します．
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			_rulerCorner = new RulerControl(RulerType.Corner);
			_rulerTop = new RulerControl(RulerType.Horizontal);
			_rulerLeft = new RulerControl(RulerType.Vertical);

			_pageView = new PageView();
			_pageView.AllowDrop = true;
			_pageView.OriginType = OriginType.TopLeft;
			_pageView.Paint += new PaintEventHandler(this.PageView_Paint);
			_pageView.MatrixChanged += new EventHandler(this.PageView_MatrixChanged);
			_pageView.PaperSizeChanged += new EventHandler(this.PageView_PaperSizeChanged);
			_pageView.SetContextMenuState += new EventHandler(this.PageView_SetContextMenuState);
			_pageView.DoContextMenu += new EventHandler(this.PageView_DoContextMenu);
			_pageView.MouseMove += new MouseEventHandler(this.PageView_MouseMove);
			_pageView.DragOver += new DragEventHandler(this.PageView_DragOver);
			_pageView.Leave += new EventHandler(this.PageView_Leave);

			foreach (RulerControl ruler in new RulerControl[] { _rulerCorner, _rulerTop, _rulerLeft })
			{
				ruler.VisibleChanging += new EventHandler(this.Ruler_VisibleChanging);
			}
			_rulerTop.MouseDown += new MouseEventHandler(this.Ruler_MouseDown);
			_rulerLeft.MouseDown += new MouseEventHandler(this.Ruler_MouseDown);

			_viewArea = new Panel();
			_viewArea.Dock = DockStyle.Fill;
			_viewArea.Controls.Add(_pageView);
			_viewArea.Controls.Add(_rulerTop);
			_viewArea.Controls.Add(_rulerLeft);
			_viewArea.Controls.Add(_rulerCorner);
			_viewArea.Layout += new LayoutEventHandler(this.ViewArea_Layout);

			_propertyArea = new Panel();
			_propertyArea.Dock = DockStyle.Right;
			_propertyArea.Width = 258 + SystemInformation.VerticalScrollBarWidth;
			_propertyArea.AutoScroll = true;

			this.Controls.Add(_viewArea);
			this.Controls.Add(_propertyArea);
			this.Name = "EditControl";
			this.Size = new Size(800, 600);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 使用しているリソースを解放します．
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the managed path releases PrintInfo, and the field is nulled so a second
				// Dispose call skips it.
				if (_printInfo != null)
				{
					_printInfo.Dispose();
					_printInfo = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region ツールマネージャ

		/// <summary>
		/// 選択ツール（編集操作の実行先）
		/// </summary>
		private Editing Editing
		{
			// Every edit and layout command below goes through this selection tool of the manager.
			get { return _manager.Editing; }
		}

		private void Manager_ToolEventChanged(object sender, EventArgs e)
		{
			// The manager passes the new ToolEvent as sender; it is unboxed and forwarded, again
			// as sender.
			this.OnToolEventChanged((ToolEvent)sender);
		}

		/// <summary>
		/// 作成中の部品（sender）に合わせてプロパティパネルを切り替えます．null は選択に戻します．
		/// </summary>
		private void Manager_ChangeProperty(object sender, EventArgs e)
		{
			PartsBase parts = sender as PartsBase;
			// A part passed in is shown without reload; a null sender forces the panel back to
			// whatever is selected.
			if (parts != null)
			{
				this.ShowProperty(parts, false);
			}
			else
			{
				this.UpdateProperty(true);
			}
		}

		/// <summary>
		/// 選択，ガイド，ツールの終了などの変更：表示をまとめて更新します．
		/// </summary>
		private void Manager_EditStateChanged(object sender, EventArgs e)
		{
			// During RestoreState these notifications are dropped, because RestoreState refreshes
			// the panel and raises EditStateChanged itself once it finishes.
			if (!_restoring)
			{
				this.ScheduleState();
			}
		}

		#endregion

		#region ドキュメント

		/// <summary>
		/// 編集中のドキュメント
		/// </summary>
		internal Document Document
		{
			get { return _document; }
		}

		/// <summary>
		/// 編集中のページの部品
		/// </summary>
		internal PartsCollection PartsList
		{
			// Only the first page of the document is ever edited.
			get { return _page.PartsList; }
		}

		/// <summary>
		/// 用紙が１つだけのドキュメントを作成します．
		/// </summary>
		private Document CreateDocument()
		{
			Document document = new Document();
			document.Pages.Add(new Page(false));
			// The new page's paper is converted into the currently selected unit before use.
			document.Pages[0].FormData.Paper = PaperUnit.ToSelectedUnit(document.Pages[0].FormData.Paper);
			return document;
		}

		/// <summary>
		/// ドキュメントを編集対象にします．
		/// </summary>
		private void SetDocument(Document document, string pathName)
		{
			// On the first call _page is still null; afterwards the old page's handlers are
			// detached so its later changes no longer mark this control modified.
			if (_page != null)
			{
				_page.PartsList.PartsChanged -= new EventHandler(this.Page_ContentChanged);
				_page.PartsList.CollectionChanged -= new EventHandler(this.Page_ContentChanged);
				_page.FormData.Changed -= new EventHandler(this.FormData_Changed);
			}

			_document = document;
			_document.PathName = pathName;
			// For example "docs/sample.wpn" gives the name "sample"; a null or empty path gives
			// 無題.
			_document.Name = string.IsNullOrEmpty(pathName) ?
				UntitledName : Path.GetFileNameWithoutExtension(pathName);
			_page = document.Pages[0];
			_page.PartsList.PartsChanged += new EventHandler(this.Page_ContentChanged);
			_page.PartsList.CollectionChanged += new EventHandler(this.Page_ContentChanged);
			_page.FormData.Changed += new EventHandler(this.FormData_Changed);
			_manager.PartsList = _page.PartsList;

			// Loading never relocates parts, so false is passed.
			this.UpdatePageSize(false);
			// The paper panel exists only once it has been shown; if so it is rebound to the new
			// page's form data.
			if (_paperProperty != null)
			{
				_paperProperty.FormData = _page.FormData;
			}

			// Cleared before ResetUndoRedo, whose FlushState would otherwise turn a pending change
			// into a history entry and mark the freshly loaded page modified.
			_contentChanged = false;
			this.ResetUndoRedo();
			// Marking unmodified after the reset also refreshes the window title.
			this.SetModified(false);
			this.UpdateProperty(true);
			_pageView.Invalidate();
			this.OnEditStateChanged();
		}

		/// <summary>
		/// ドキュメントの変更状態を設定します．
		/// </summary>
		public void SetModified(bool modified)
		{
			// The modified flag lives on the page, not on the control.
			_page.IsModified = modified;
			this.UpdateTitle();
		}

		/// <summary>
		/// 親フォームのタイトルにドキュメント名を表示します．
		/// </summary>
		private void UpdateTitle()
		{
			Form form = this.FindForm();
			// Before the control has a parent form there is no title to set; OnParentChanged calls
			// this again later.
			if (form == null)
			{
				return;
			}
			// The form's text is captured once, so repeated updates do not stack prefixes; base
			// "Editor" with a modified untitled page gives "無題 * - Editor".
			if (_baseTitle == null)
			{
				_baseTitle = form.Text;
			}
			form.Text = _document.Name + (_page.IsModified ? " *" : "") + " - " + _baseTitle;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			this.UpdateTitle();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// 表示された時点の表示倍率と編集状態を通知する
			_lastZoomRatio = -1;
			this.PageView_MatrixChanged(_pageView, EventArgs.Empty);
			this.ScheduleState();
		}

		/// <summary>
		/// 新しいドキュメントを作成します．
		/// </summary>
		public void FileNew()
		{
			// A cancelled or failed save prompt leaves the current document in place.
			if (!this.CheckDocumentSave())
			{
				return;
			}
			this.SetDocument(this.CreateDocument(), null);
		}

		/// <summary>
		/// ファイルを選んでドキュメントを開きます．
		/// </summary>
		public void FileOpen()
		{
			if (!this.CheckDocumentSave())
			{
				return;
			}
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = DocumentFilter;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// On failure OpenDocument keeps the current document, so only a message is shown.
				if (!this.OpenDocument(dialog.FileName))
				{
					MessageBox.Show(dialog.FileName + "\nを開けませんでした。", Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// ドキュメントを上書き保存します．名前が無い場合は名前を付けて保存します．
		/// </summary>
		public bool FileSave()
		{
			// A document without a path, such as a new one, is sent through the Save As dialog.
			if (string.IsNullOrEmpty(_document.PathName))
			{
				return this.FileSaveAs();
			}
			return this.SaveDocumentMessage(_document.PathName);
		}

		/// <summary>
		/// ドキュメントに名前を付けて保存します．
		/// </summary>
		public bool FileSaveAs()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = DocumentFilter;
				// ".WPN" becomes "wpn", the extension the dialog appends when the user types none.
				dialog.DefaultExt = DocumentExtension.Substring(1).ToLower();
				dialog.FileName = _document.Name;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				return this.SaveDocumentMessage(dialog.FileName);
			}
		}

		private bool SaveDocumentMessage(string pathName)
		{
			// The result is returned so CheckDocumentSave can cancel the pending action when
			// saving fails.
			bool result = this.SaveDocument(pathName);
			if (!result)
			{
				MessageBox.Show(pathName + "\nへ保存できませんでした。", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return result;
		}

		/// <summary>
		/// ドキュメントファイルの種類（バイナリ形式）が未登録なら登録します．
		/// </summary>
		private static void RegisterDocumentFile()
		{
			// Works on a copy of the registered list; the entry is appended and the array replaced
			// only when no entry has the same extension, so repeated construction adds it once.
			List<SupportedFile> files = new List<SupportedFile>(Files.DocumentFiles);
			if (!files.Exists(delegate(SupportedFile file) { return file.IsSameExtension(DocumentExtension); }))
			{
				files.Add(new SupportedFile(DocumentExtension, FileFormatType.Binary));
				Files.DocumentFiles = files.ToArray();
			}
		}

		/// <summary>
		/// ドキュメントをファイルから読み込みます．読めない場合は現在のドキュメントを残し false を返します．
		/// </summary>
		internal bool OpenDocument(string pathName)
		{
			Document document = null;
			try
			{
				// Any exception from loading is treated the same as a null result.
				document = Files.LoadDocumentFile(pathName);
			}
			catch (Exception)
			{
				document = null;
			}
			// A document without pages is rejected because SetDocument reads Pages[0].
			if ((document == null) || (document.Pages.Count == 0))
			{
				return false;
			}
			this.SetDocument(document, pathName);
			return true;
		}

		/// <summary>
		/// ドキュメントをファイルへ保存します．
		/// </summary>
		internal bool SaveDocument(string pathName)
		{
			// Flushing first records pending edits; otherwise a later flush would call
			// SetModified(true) and undo the SetModified(false) below.
			this.FlushState();
			try
			{
				// Both a false result and an exception return false, leaving PathName and Name
				// unchanged.
				if (!Files.SaveDocumentFile(pathName, _document))
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			// Only after a successful write do the path and name change, so the title and later
			// FileSave calls use the new file.
			_document.PathName = pathName;
			_document.Name = Path.GetFileNameWithoutExtension(pathName);
			this.SetModified(false);
			return true;
		}

		/// <summary>
		/// 変更されたドキュメントを保存するか問い合わせます．
		/// </summary>
		/// <returns>処理を続けてよい場合は true，取り消す場合は false．</returns>
		public bool CheckDocumentSave()
		{
			// Flushing first makes pending edits count toward IsModified.
			this.FlushState();
			if (!_page.IsModified)
			{
				return true;
			}
			DialogResult result = MessageBox.Show(
				"「" + _document.Name + "」への変更を保存しますか？", Application.ProductName,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Yes returns FileSave's result, so a cancelled or failed save also cancels; No
			// continues and discards changes; Cancel or closing the box returns false.
			switch (result)
			{
				case DialogResult.Yes:
					return this.FileSave();
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		#endregion

		#region 元に戻す／やり直し

		/// <summary>
		/// ページの内容（部品と用紙）の写し
		/// </summary>
		private class PageState
		{
			/// <summary>
			/// A snapshot of the page's parts and form data taken at construction; RestoreState
			/// clones parts back out of it, so the stored snapshot is never handed to the page.
			/// </summary>
			public PartsCollection PartsList = new PartsCollection();
			public FormData FormData;

			public PageState(Page page)
			{
				this.PartsList.CloneCopy(page.PartsList);
				this.FormData = page.FormData.Clone();
			}
		}

		private void Page_ContentChanged(object sender, EventArgs e)
		{
			if (_restoring)
			{
				return;
			}
			// Only a change whose sender is the page's parts list itself requests a panel reload;
			// |= keeps a reload already requested earlier in the same batch.
			_contentChanged = true;
			// ツールと命令は部品の一覧ごと，パネルは部品を変更する（送り手が異なる）
			_reloadProperty |= (sender == _page.PartsList);
			this.ScheduleState();
		}

		private void FormData_Changed(object sender, EventArgs e)
		{
			if (_restoring)
			{
				return;
			}
			// Paper changes resize the view first, relocating parts when the paper panel's
			// relocation option is on.
			this.UpdatePageSize(_relocation);
			_contentChanged = true;
			this.ScheduleState();
		}

		/// <summary>
		/// 一連の変更をまとめるため，状態の更新をメッセージ処理の後に行います．
		/// </summary>
		private void ScheduleState()
		{
			// Coalesces a batch: several change events raised in one message produce a single
			// posted FlushState and so a single undo entry.
			if (_updatePending)
			{
				return;
			}
			_updatePending = true;
			// Without a window handle BeginInvoke cannot be used, so the flush runs at once.
			if (this.IsHandleCreated)
			{
				this.BeginInvoke(new MethodInvoker(this.FlushState));
			}
			else
			{
				this.FlushState();
			}
		}

		/// <summary>
		/// 保留中の変更を１つの操作として履歴に積み，表示を更新します．
		/// </summary>
		private void FlushState()
		{
			// Returns unless a flush is pending, so a posted call that arrives after an explicit
			// FlushState, or after disposal, does nothing.
			if (!_updatePending || this.IsDisposed)
			{
				return;
			}
			_updatePending = false;
			if (_contentChanged)
			{
				_contentChanged = false;
				// The previous snapshot goes onto the undo list, the redo list is cleared because
				// a new edit starts a new branch, and the current page is snapshotted as the new
				// state.
				_undoList.Add(_currentState);
				_redoList.Clear();
				_currentState = new PageState(_page);
				this.SetModified(true);
			}
			// The reload flag is consumed here so the next flush starts without it.
			this.UpdateProperty(_reloadProperty);
			_reloadProperty = false;
			_pageView.Invalidate();
			this.OnEditStateChanged();
		}

		/// <summary>
		/// 写しからページの内容を戻します．
		/// </summary>
		private void RestoreState(PageState state)
		{
			// The flag suppresses the page and manager change handlers so rebuilding the page does
			// not schedule a new history entry.
			_restoring = true;
			try
			{
				PartsCollection partsList = _page.PartsList;
				// The clear and re-add are batched inside Begin/EndUpdateCollection.
				partsList.BeginUpdateCollection();
				partsList.Clear();
				foreach (PartsBase parts in state.PartsList)
				{
					// Each part is cloned so the snapshot stays intact for later undo or redo
					// steps.
					partsList.Add(parts.Clone());
				}
				partsList.EndUpdateCollection(true);

				FormData formData = _page.FormData;
				// Only Paper and Landscape are copied back from the stored form data.
				formData.Paper = state.FormData.Paper.Clone();
				formData.Landscape = state.FormData.Landscape;
			}
			finally
			{
				// Reset in finally so a failure during the rebuild does not leave every later
				// change ignored.
				_restoring = false;
			}
			// No relocation here, because the restored parts already carry their stored positions.
			this.UpdatePageSize(false);
			// A restored page is always marked modified, even when it matches the saved file.
			this.SetModified(true);
			this.UpdateProperty(true);
			_pageView.Invalidate();
			this.OnEditStateChanged();
		}

		public void Undo()
		{
			// Flushing first turns pending edits into the newest undo entry before stepping back.
			this.FlushState();
			if (_undoList.Count == 0)
			{
				return;
			}
			// With undo [A, B] and current C, this leaves redo [C], current B and undo [A], then
			// rebuilds the page from B.
			_redoList.Add(_currentState);
			_currentState = _undoList[_undoList.Count - 1];
			_undoList.RemoveAt(_undoList.Count - 1);
			this.RestoreState(_currentState);
		}

		public void Redo()
		{
			// Mirror of Undo: with redo [C] and current B, this leaves undo [..., B], current C
			// and an empty redo list.
			this.FlushState();
			if (_redoList.Count == 0)
			{
				return;
			}
			_undoList.Add(_currentState);
			_currentState = _redoList[_redoList.Count - 1];
			_redoList.RemoveAt(_redoList.Count - 1);
			this.RestoreState(_currentState);
		}

		public bool CanUndo()
		{
			// Flushes before answering, so a pending edit counts as undoable.
			this.FlushState();
			return _undoList.Count > 0;
		}

		public bool CanRedo()
		{
			this.FlushState();
			return _redoList.Count > 0;
		}

		/// <summary>
		/// 履歴を破棄し，現在の内容を起点にします．
		/// </summary>
		public void ResetUndoRedo()
		{
			// After the flush the history is discarded and the current page becomes the only
			// baseline.
			this.FlushState();
			_undoList.Clear();
			_redoList.Clear();
			_currentState = new PageState(_page);
		}

		#endregion

		#region ツール

		/// <summary>
		/// ツールを開始します．
		/// </summary>
		/// <param name="par">呼び出し元（メニューからは null）</param>
		/// <param name="ev">開始するツール</param>
		/// <returns>ツールを開始できた場合は true．</returns>
		public bool SetTool(object par, ToolEvent ev)
		{
			// Pending edits are recorded before the tool changes.
			this.FlushState();
			bool result = true;
			switch (ev)
			{
				case ToolEvent.Image:
					// イメージファイルを選んでから配置する
					string path = Dialogs.OpenImageFileDialog("");
					result = !string.IsNullOrEmpty(path) && _manager.SetTool(ev, path);
					if (!result)
					{
						_manager.SetTool(ToolEvent.Select, null);
					}
					break;

				case ToolEvent.TypeAlign:
					// 空の曲線文字をパネルで編集し，「挿入」で配置を始める
					_manager.SetTool(ToolEvent.Select, null);
					this.ShowProperty(new EvvoDex.Pstyle.Parts.Text.TypeAlign(), false);
					_typeAlignProperty.SetCaret();
					break;

				default:
					// Any other tool receives the caller's object as its parameter.
					result = _manager.SetTool(ev, par);
					break;
			}
			return result;
		}

		/// <summary>
		/// 曲線文字パネルの「挿入」：sender の曲線文字を配置するツールを開始します．
		/// </summary>
		private void TypeAlignProperty_Insert(object sender, EventArgs e)
		{
			// 曲線文字を用意した時点を最初の進入とし，ビューに入ると配置を始める
			if (_manager.SetTool(ToolEvent.TypeAlign, sender))
			{
				// Placement starts as though the mouse had already entered the view.
				_manager.Tool.MouseEnter(_pageView, EventArgs.Empty);
			}
			// Focus moves to the view whether or not the tool started.
			_pageView.Focus();
		}

		protected void OnToolEventChanged(ToolEvent ev)
		{
			if (this.ToolEventChanged != null)
			{
				// The tool is passed as sender, boxed, with empty event data.
				this.ToolEventChanged(ev, EventArgs.Empty);
			}
		}

		#endregion

		#region 編集

		/// <summary>
		/// Cut and Paste change content and so notify through the change handlers; Copy changes
		/// nothing, so it raises EditStateChanged itself to refresh paste availability.
		/// </summary>
		public void Cut() { if (this.CanCut()) { this.Editing.Cut(); } }
		public void Copy() { if (this.CanCopy()) { this.Editing.Copy(); this.OnEditStateChanged(); } }
		public void Paste() { if (this.CanPaste()) { this.Editing.Paste(); } }
		/// <summary>
		/// These three call the tool without a Can check here.
		/// </summary>
		public void Delete() { this.Editing.Delete(); }
		public void SelectAll() { this.Editing.SelectAll(); }
		public void SelectCancel() { this.Editing.SelectCancel(); }

		public bool CanCut() { return this.CanDelete(); }
		public bool CanCopy() { return this.Editing.IsSelectingParts; }
		/// <summary>
		/// Deleting needs at least one editable part selected and no uneditable part in the
		/// selection.
		/// </summary>
		public bool CanDelete() { return this.Editing.IsSelectEditableParts && !this.Editing.IsSelectUneditableParts; }
		public bool CanSelectAll() { return this.Editing.VisiblePartsCount > 0; }
		public bool CanSelectCancel() { return this.Editing.IsSelectingParts; }

		/// <summary>
		/// クリップボードに部品の形式がある場合に貼り付けできます．
		/// </summary>
		public bool CanPaste()
		{
			try
			{
				// Pasting is offered only when the clipboard holds the format named after
				// PartsCollection's full type name; any clipboard exception, such as a busy
				// clipboard, yields false.
				IDataObject dataObj = Clipboard.GetDataObject();
				return (dataObj != null) && dataObj.GetDataPresent(
					DataFormats.GetFormat(typeof(PartsCollection).FullName).Name);
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

		#region レイアウト

		public void Lock() { this.Editing.Lock(); }
		public void Unlock() { this.Editing.Unlock(); }
		public void Grouping() { this.Editing.Grouping(); }
		public void Ungrouping() { this.Editing.Ungrouping(); }
		public void LayoutInit() { this.Editing.LayoutInit(); }
		public void ZOrderFront() { this.Editing.ZOrderFront(); }
		public void ZOrderForward() { this.Editing.ZOrderForward(); }
		public void ZOrderBackward() { this.Editing.ZOrderBackward(); }
		public void ZOrderBack() { this.Editing.ZOrderBack(); }
		public void RotateRight() { this.Editing.RotateRight(); }
		public void RotateLeft() { this.Editing.RotateLeft(); }
		public void RotateCancel() { this.Editing.RotateCancel(); }
		public void FlipX() { this.Editing.FlipX(); }
		public void FlipY() { this.Editing.FlipY(); }
		/// <summary>
		/// Centering is done against the paper rectangle converted to the output unit.
		/// </summary>
		public void CenterX() { this.Editing.CenterX(this.PaperBounds); }
		public void CenterY() { this.Editing.CenterY(this.PaperBounds); }
		public void MoveLeft() { this.Editing.MoveLeft(); }
		public void MoveCenterX() { this.Editing.MoveCenterX(); }
		public void MoveRight() { this.Editing.MoveRight(); }
		public void MoveSpaceX() { this.Editing.MoveSpaceX(); }
		public void MoveTop() { this.Editing.MoveTop(); }
		public void MoveCenterY() { this.Editing.MoveCenterY(); }
		public void MoveBottom() { this.Editing.MoveBottom(); }
		public void MoveSpaceY() { this.Editing.MoveSpaceY(); }

		/// <summary>
		/// 用紙の矩形（出力単位）
		/// </summary>
		private RectD PaperBounds
		{
			get
			{
				// The unit starts as millimetres and is passed by reference; the rectangle is
				// converted from whatever unit PaperRect leaves in it.
				UnitType unit = UnitType.Millimeter;
				RectD rect = _manager.PaperRect(ref unit);
				return Drawing.ToOutputUnit(unit, rect);
			}
		}

		// 各操作の可否は Editing の各メソッドの判定と同じ条件です．
		private bool CanEditSelection
		{
			get { return this.Editing.IsSelectEditableParts && !this.Editing.IsSelectUneditableParts; }
		}

		public bool CanLock() { return this.Editing.IsSelectEditableParts; }
		public bool CanUnlock() { return this.Editing.IsSelectUneditableParts; }
		public bool CanGroup() { return (this.Editing.SelectingEditablePartsCount >= 2) && !this.Editing.IsSelectUneditableParts; }
		public bool CanUngroup() { return this.Editing.IsSelectGroupParts; }
		public bool CanLayoutInit() { return this.CanEditSelection && !this.Editing.IsSelectUnNormalizableParts; }

		public bool CanZOrderFront() { return this.CanZOrder; }
		public bool CanZOrderForward() { return this.CanZOrder; }
		public bool CanZOrderBackward() { return this.CanZOrder; }
		public bool CanZOrderBack() { return this.CanZOrder; }

		private bool CanZOrder
		{
			get
			{
				Editing editing = this.Editing;
				// Needs two or more parts on the page, a selection that is not all of them and no
				// uneditable part; with 3 parts, 2 selected allows reordering and 3 selected does
				// not.
				return !editing.IsSelectUneditableParts && (editing.PartsCount >= 2) &&
					editing.IsSelectingParts && (editing.SelectingPartsCount < editing.PartsCount);
			}
		}

		public bool CanRotateRight() { return this.CanEditSelection; }
		public bool CanRotateLeft() { return this.CanEditSelection; }
		public bool CanRotateCancel() { return this.CanEditSelection && this.Editing.IsSelectRotatedParts; }
		public bool CanFlipX() { return this.CanEditSelection; }
		public bool CanFlipY() { return this.CanEditSelection; }
		public bool CanCenterX() { return this.CanEditSelection; }
		public bool CanCenterY() { return this.CanEditSelection; }
		public bool CanMoveLeft() { return this.CanAlign; }
		public bool CanMoveCenterX() { return this.CanAlign; }
		public bool CanMoveRight() { return this.CanAlign; }
		public bool CanMoveSpaceX() { return this.CanSpace; }
		public bool CanMoveTop() { return this.CanAlign; }
		public bool CanMoveCenterY() { return this.CanAlign; }
		public bool CanMoveBottom() { return this.CanAlign; }
		public bool CanMoveSpaceY() { return this.CanSpace; }

		private bool CanAlign
		{
			// Aligning needs at least two editable parts selected and no uneditable part.
			get { return (this.Editing.SelectingEditablePartsCount >= 2) && !this.Editing.IsSelectUneditableParts; }
		}

		private bool CanSpace
		{
			// Spacing needs at least three, so selecting exactly two editable parts enables
			// aligning but not spacing.
			get { return (this.Editing.SelectingEditablePartsCount >= 3) && !this.Editing.IsSelectUneditableParts; }
		}

		#endregion

		#region 表示

		public double ZoomRatio
		{
			get { return _pageView.ZoomRatio; }
			set
			{
				// Setting a ratio switches the view to ratio mode so that any other zoom mode does
				// not override it.
				_pageView.ZoomType = ZoomType.Ratio;
				_pageView.ZoomRatio = value;
			}
		}

		public ZoomType ZoomType
		{
			get { return _pageView.ZoomType; }
			set { _pageView.ZoomType = value; }
		}

		public void IncrementZoomRatio(int level)
		{
			_pageView.IncrementZoomRatio(level);
		}

		public void DecrementZoomRatio(int level)
		{
			_pageView.DecrementZoomRatio(level);
		}

		public bool RulerVisible
		{
			get { return _rulerVisible; }
			set
			{
				// All three rulers are shown or hidden together, then the area is laid out again
				// so ViewArea_Layout recomputes bounds from their CurrentSize.
				_rulerVisible = value;
				_rulerCorner.Visible = value;
				_rulerTop.Visible = value;
				_rulerLeft.Visible = value;
				_viewArea.PerformLayout();
			}
		}

		public bool GridVisible
		{
			get { return _grid.Visible; }
			set
			{
				_grid.Visible = value;
				_pageView.Invalidate();
			}
		}

		/// <summary>
		/// グリッドの間隔（mm）
		/// </summary>
		public double GridStep
		{
			// The getter converts the step from the grid's unit into millimetres; the setter
			// stores millimetres directly.
			get { return UnitTypeConverter.ToValue(UnitType.Millimeter, _grid.Unit, _grid.Step); }
			set
			{
				_grid.Unit = UnitType.Millimeter;
				_grid.Step = value;
				_pageView.Invalidate();
			}
		}

		/// <summary>
		/// 表示領域の中央に縦横のガイドバーを追加します．
		/// </summary>
		public void GuideAdd()
		{
			Rectangle client = _pageView.ClientRectangle;
			// Both new bars are placed at the middle of the view's client area, stored both in
			// client pixels and in output units.
			Point center = new Point(client.Width / 2, client.Height / 2);
			PointF location = _pageView.TransformPointToOutputUnit(center);
			foreach (Orientation orientation in new Orientation[] { Orientation.Horizontal, Orientation.Vertical })
			{
				GuideBar guideBar = new GuideBar(orientation);
				guideBar.ClientLocation = center;
				guideBar.Location = location;
				_manager.GuideBars.Add(guideBar);
			}
			_pageView.Invalidate();
		}

		/// <summary>
		/// ガイドバーをすべて削除します．
		/// </summary>
		public void GuideDelete()
		{
			_manager.GuideBars.Clear();
			_pageView.Invalidate();
		}

		public bool IsGuideBar
		{
			get { return _manager.GuideBars.Count > 0; }
		}

		/// <summary>
		/// ルーラーとビューを配置します．
		/// </summary>
		private void ViewArea_Layout(object sender, LayoutEventArgs e)
		{
			Size client = _viewArea.ClientSize;
			// The left ruler's width and the top ruler's height offset everything else; Math.Max
			// keeps widths and heights from going negative when the area is smaller than the
			// rulers.
			int left = _rulerLeft.CurrentSize.Width;
			int top = _rulerTop.CurrentSize.Height;
			_rulerCorner.SetBounds(0, 0, left, top);
			_rulerTop.SetBounds(left, 0, Math.Max(client.Width - left, 0), top);
			_rulerLeft.SetBounds(0, top, left, Math.Max(client.Height - top, 0));
			_pageView.SetBounds(left, top, Math.Max(client.Width - left, 0), Math.Max(client.Height - top, 0));
			this.UpdateRulers();
		}

		private void Ruler_VisibleChanging(object sender, EventArgs e)
		{
			// VisibleChanging from any ruler toggles all three.
			this.RulerVisible = !this.RulerVisible;
		}

		/// <summary>
		/// ルーラーからビューへドラッグしてガイドバーを追加します．
		/// </summary>
		private void Ruler_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			// The top ruler drags a horizontal bar and the left ruler a vertical one; the drag
			// carries a new GuideBar toward the view, which has AllowDrop set.
			Orientation orientation = (sender == _rulerTop) ? Orientation.Horizontal : Orientation.Vertical;
			((Control)sender).DoDragDrop(new GuideBar(orientation), DragDropEffects.Move);
		}

		/// <summary>
		/// ルーラーの目盛りをビューの座標に合わせます（単位 mm）．
		/// </summary>
		private void UpdateRulers()
		{
			// Skipped until the view has a handle and a positive size.
			if (!_pageView.IsHandleCreated || (_pageView.Width <= 0) || (_pageView.Height <= 0))
			{
				return;
			}
			// The view's top-left and bottom-right client corners are mapped to millimetres; if x
			// runs from 10 to 210, the top ruler gets position 10 and scale 200.
			PointD origin = this.ToMillimeter(_pageView.TransformPointToOutputUnit(Point.Empty));
			PointD corner = this.ToMillimeter(_pageView.TransformPointToOutputUnit(
				new Point(_pageView.Width, _pageView.Height)));
			_rulerTop.RulerPosition = (float)origin.X;
			_rulerTop.RulerScale = (float)(corner.X - origin.X);
			_rulerLeft.RulerPosition = (float)origin.Y;
			_rulerLeft.RulerScale = (float)(corner.Y - origin.Y);
		}

		private PointD ToMillimeter(PointF point)
		{
			return Drawing.ToSpecifiedUnit(UnitType.Millimeter, new PointD(point.X, point.Y));
		}

		private void PageView_MatrixChanged(object sender, EventArgs e)
		{
			this.UpdateRulers();
			// ZoomRatioChanged is raised only when the ratio really changed, not on every scroll.
			if (_pageView.ZoomRatio != _lastZoomRatio)
			{
				_lastZoomRatio = _pageView.ZoomRatio;
				if (this.ZoomRatioChanged != null)
				{
					this.ZoomRatioChanged(this, EventArgs.Empty);
				}
			}
		}

		private void PageView_MouseMove(object sender, MouseEventArgs e)
		{
			// Rulers receive the exact position in millimetres; the event gets it rounded to whole
			// millimetres, halves to even, so 12.5 becomes 12.
			PointD point = this.ToMillimeter(_pageView.TransformPointToOutputUnit(e.Location));
			_rulerTop.MousePos = (float)point.X;
			_rulerLeft.MousePos = (float)point.Y;
			if (this.ViewMouseMove != null)
			{
				this.ViewMouseMove(this, new MouseEventArgs(e.Button, e.Clicks,
					(int)Math.Round(point.X), (int)Math.Round(point.Y), e.Delta));
			}
		}

		private void PageView_DragOver(object sender, DragEventArgs e)
		{
			// DragEventArgs coordinates are screen coordinates, so they are turned into view
			// client coordinates first.
			Point client = _pageView.PointToClient(new Point(e.X, e.Y));
			PointD point = this.ToMillimeter(_pageView.TransformPointToOutputUnit(client));
			_rulerTop.MousePos = (float)point.X;
			_rulerLeft.MousePos = (float)point.Y;
			if (this.ViewMouseDragOver != null)
			{
				this.ViewMouseDragOver(this, new DragEventArgs(e.Data, e.KeyState,
					(int)Math.Round(point.X), (int)Math.Round(point.Y), e.AllowedEffect, e.Effect));
			}
		}

		private void PageView_Leave(object sender, EventArgs e)
		{
			if (this.ViewFocusedOff != null)
			{
				this.ViewFocusedOff(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 用紙サイズをビューへ伝えます．relocate が true なら部品を新しいサイズへ再配置します．
		/// </summary>
		private void UpdatePageSize(bool relocate)
		{
			FormData formData = _page.FormData;
			// The current view size is passed as the old size only when relocating; otherwise
			// SizeD.Empty is passed.
			SizeD oldSize = relocate ? _pageView.PageSize : SizeD.Empty;
			_pageView.SetPageSize(formData.PaperUnit, formData.PaperSize, oldSize, formData.Landscape);
		}

		/// <summary>
		/// 用紙サイズの変更率（sender）で部品の位置と大きさを変えます．
		/// </summary>
		private void PageView_PaperSizeChanged(object sender, EventArgs e)
		{
			// The ratio arrives boxed as sender; every part's position and size are scaled by it,
			// so ratio 2 turns (10, 20, 30, 40) into (20, 40, 60, 80), inside one update batch.
			double ratio = (double)sender;
			PartsCollection partsList = _page.PartsList;
			partsList.BeginUpdateParts();
			foreach (PartsBase parts in partsList)
			{
				RectD bounds = parts.Bounds;
				parts.Bounds = new RectD(bounds.X * ratio, bounds.Y * ratio,
					bounds.Width * ratio, bounds.Height * ratio);
			}
			partsList.EndUpdateParts(true);
		}

		private void PaperProperty_RelocationChanged(object sender, EventArgs e)
		{
			// The paper panel passes its new setting boxed as sender.
			_relocation = (bool)sender;
		}

		#endregion

		#region 描画

		/// <summary>
		/// 用紙，印刷可能領域，グリッド，部品，作成中の部品，ガイドバー，ハンドルの順に描画します．
		/// ビューの座標変換は PageView が設定済みです．
		/// </summary>
		private void PageView_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// libgdiplus は座標変換の設定でクリップ領域もずらすため，クリップを外して全体を描く（ダブルバッファ）
			g.ResetClip();
			FormData formData = _page.FormData;
			formData.Render(g, new PointD(0, 0));
			// The printable area is drawn only when a printer was found and its area could be
			// read.
			if (!_printableArea.IsEmpty)
			{
				_printInfo.Render(g, new PointD(0, 0), formData.PaperUnit, _printableArea.X, _printableArea.Y,
					new SizeD(_printableArea.Width, _printableArea.Height));
			}
			// The grid is drawn only over the visible part of the view, converted to output units.
			RectangleF display = _pageView.TransformRectangleToOutputUnit(_pageView.ClientRectangle);
			_grid.Render(g, display);
			foreach (PartsBase parts in _page.PartsList)
			{
				if (parts.Visible)
				{
					// Hidden parts are skipped here as in printing; manager overlays are drawn
					// last, on top.
					parts.Render(g);
				}
			}
			_manager.Render(g);
		}

		#endregion

		#region プロパティパネル

		/// <summary>
		/// 選択状態に合わせてプロパティパネルを切り替えます．
		/// </summary>
		/// <param name="reload">同じ部品でもパネルを読み直す場合は true．</param>
		private void UpdateProperty(bool reload)
		{
			PartsBase selected = _manager.SelectedParts;
			// Without a reload, an unchanged selection with a panel already showing needs no work.
			if (!reload && (selected == _selectedParts) && (_currentProperty != null))
			{
				return;
			}
			_selectedParts = selected;
			this.ShowProperty(selected, reload);
		}

		/// <summary>
		/// 部品の種類に合うパネル（最も詳しい型を優先），部品が無ければ用紙パネルを表示します．
		/// </summary>
		private void ShowProperty(PartsBase parts, bool reload)
		{
			// The same guard, but on the part to be shown, which may be a part being created
			// rather than the selection.
			if (!reload && (parts == _currentParts) && (_currentProperty != null))
			{
				return;
			}
			_currentParts = parts;
			RectD deskBounds = _pageView.DeskBounds;
			Control panel = null;
			bool setCaret = false;

			// No part means the paper panel is shown, bound to the page's form data.
			if (parts == null)
			{
				this.EditorPanel(ref _paperProperty).DeskBounds = deskBounds;
				_paperProperty.FormData = _page.FormData;
				panel = _paperProperty;
			}
			else if (this.EditorPanel(ref _typeAlignProperty).IsSupportedParts(parts))
			{
				_typeAlignProperty.DeskBounds = deskBounds;
				_typeAlignProperty.Parts = parts;
				panel = _typeAlignProperty;
			}
			else if (this.EditorPanel(ref _dateProperty).IsSupportedParts(parts))
			{
				_dateProperty.DeskBounds = deskBounds;
				_dateProperty.Parts = (EvvoDex.Pstyle.Parts.Text.DateBase)parts;
				panel = _dateProperty;
			}
			else if (this.EditorPanel(ref _textProperty).IsSupportedParts(parts))
			{
				EvvoDex.Pstyle.Parts.Text.TextBase text = (EvvoDex.Pstyle.Parts.Text.TextBase)parts;
				_textProperty.DeskBounds = deskBounds;
				_textProperty.Parts = text;
				// An empty text, such as on a newly created text part, puts the caret into the
				// panel's editor.
				setCaret = string.IsNullOrEmpty(text.TextText.Text);
				panel = _textProperty;
			}
			else if (this.EditorPanel(ref _qrCodeProperty).IsSupportedParts(parts))
			{
				EvvoDex.Pstyle.Parts.Barcode.QrCode code = (EvvoDex.Pstyle.Parts.Barcode.QrCode)parts;
				_qrCodeProperty.DeskBounds = deskBounds;
				_qrCodeProperty.Parts = code;
				setCaret = string.IsNullOrEmpty(code.Code);
				panel = _qrCodeProperty;
			}
			else if (this.EditorPanel(ref _imageProperty).IsSupportedParts(parts))
			{
				_imageProperty.DeskBounds = deskBounds;
				_imageProperty.Parts = parts;
				panel = _imageProperty;
			}
			else if (this.EditorPanel(ref _groupProperty).IsSupportedParts(parts))
			{
				_groupProperty.DeskBounds = deskBounds;
				_groupProperty.Parts = parts;
				panel = _groupProperty;
			}
			else if (this.EditorPanel(ref _figureProperty).IsSupportedParts(parts))
			{
				_figureProperty.DeskBounds = deskBounds;
				_figureProperty.Parts = parts;
				panel = _figureProperty;
			}

			// Panels are switched only on change; if nothing matched, panel is null and the old
			// panel is simply hidden.
			if (panel != _currentProperty)
			{
				_propertyArea.SuspendLayout();
				if (_currentProperty != null)
				{
					_currentProperty.Visible = false;
				}
				_currentProperty = panel;
				if (panel != null)
				{
					panel.Visible = true;
				}
				_propertyArea.ResumeLayout(true);
			}
			// Only the text and QR branches set this flag, so the else branch is the QR panel.
			if (setCaret)
			{
				if (panel == _textProperty) { _textProperty.SetCaret(); }
				else { _qrCodeProperty.SetCaret(); }
			}
		}

		/// <summary>
		/// パネルを初めて使うときに作成してプロパティ領域に置きます．
		/// </summary>
		private T EditorPanel<T>(ref T panel) where T : Control, new()
		{
			if (panel != null)
			{
				return panel;
			}
			// A new panel starts hidden; the area is widened to fit it plus a scroll bar and 4
			// pixels, and never narrowed.
			panel = new T();
			panel.Visible = false;
			_propertyArea.Controls.Add(panel);
			// パネルの幅（フォントに合わせて拡大された後）が収まるようにする
			_propertyArea.Width = Math.Max(_propertyArea.Width,
				panel.Width + SystemInformation.VerticalScrollBarWidth + 4);
			TypeAlignProperty typeAlign = panel as TypeAlignProperty;
			if (typeAlign != null)
			{
				// Panel events are subscribed once, here at creation, so switching panels never
				// subscribes twice.
				typeAlign.Insert += new EventHandler(this.TypeAlignProperty_Insert);
			}
			PaperProperty paper = panel as PaperProperty;
			if (paper != null)
			{
				paper.RelocationChanged += new EventHandler(this.PaperProperty_RelocationChanged);
				// The paper panel shares this control's PrintInfo.
				paper.PrintInfo = _printInfo;
			}
			return panel;
		}

		/// <summary>
		/// 表示中のプロパティパネル
		/// </summary>
		internal Control CurrentProperty
		{
			get { return _currentProperty; }
		}

		#endregion

		#region コンテキストメニュー

		/// <summary>
		/// ビューのコンテキストメニューの項目を編集状態に合わせます．
		/// </summary>
		private void PageView_SetContextMenuState(object sender, EventArgs e)
		{
			ContextMenuStrip menu = sender as ContextMenuStrip;
			if (menu == null)
			{
				return;
			}
			foreach (ToolStripItem item in menu.Items)
			{
				// Items are matched by name; items with other names keep their state.
				switch (item.Name)
				{
					case "menuEditCut": item.Enabled = this.CanCut(); break;
					case "menuEditCopy": item.Enabled = this.CanCopy(); break;
					case "menuEditPaste": item.Enabled = this.CanPaste(); break;
					case "menuEditClear": item.Enabled = this.CanDelete(); break;
					case "menuLayoutZOrderFront": item.Enabled = this.CanZOrderFront(); break;
					case "menuLayoutZOrderForward": item.Enabled = this.CanZOrderForward(); break;
					case "menuLayoutZOrderBackward": item.Enabled = this.CanZOrderBackward(); break;
					case "menuLayoutZOrderBack": item.Enabled = this.CanZOrderBack(); break;
				}
			}
		}

		/// <summary>
		/// ビューのコンテキストメニューの項目（sender）を実行します．
		/// </summary>
		private void PageView_DoContextMenu(object sender, EventArgs e)
		{
			ToolStripItem item = sender as ToolStripItem;
			if (item == null)
			{
				return;
			}
			// The same names as above run the matching command; other items do nothing.
			switch (item.Name)
			{
				case "menuEditCut": this.Cut(); break;
				case "menuEditCopy": this.Copy(); break;
				case "menuEditPaste": this.Paste(); break;
				case "menuEditClear": this.Delete(); break;
				case "menuLayoutZOrderFront": this.ZOrderFront(); break;
				case "menuLayoutZOrderForward": this.ZOrderForward(); break;
				case "menuLayoutZOrderBackward": this.ZOrderBackward(); break;
				case "menuLayoutZOrderBack": this.ZOrderBack(); break;
			}
		}

		#endregion

		#region 印刷

		/// <summary>
		/// プリンタが使えるか調べます．メニューを開くたびには調べず，結果を保持します．
		/// </summary>
		private bool CheckPrinter()
		{
			try
			{
				// No installed printer or no usable default printer returns false, as does any
				// exception.
				if ((PrinterSettings.InstalledPrinters.Count == 0) || !_printInfo.GetDefaultPrinter())
				{
					return false;
				}
				this.UpdatePrintableArea();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 印刷可能領域をページ設定から読み取って保持します．
		/// </summary>
		private void UpdatePrintableArea()
		{
			try
			{
				PageSettings settings = _printInfo.PageSettings;
				RectangleF area = settings.PrintableArea;
				// Landscape swaps the printable size, so a portrait 800 by 1100 becomes 1100 by
				// 800; the hard margins give its position.
				SizeF size = settings.Landscape ? new SizeF(area.Height, area.Width) : area.Size;
				_printableArea = new RectangleF(settings.HardMarginX, settings.HardMarginY, size.Width, size.Height);
			}
			catch (Exception)
			{
				// An empty area makes painting skip the printable-area frame.
				_printableArea = RectangleF.Empty;
			}
		}

		public bool CanPrint()
		{
			return _canPrint;
		}

		/// <summary>
		/// プリンタの設定
		/// </summary>
		public void PageSetup()
		{
			if (!_canPrint)
			{
				return;
			}
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				// The dialog edits a clone, so Cancel leaves the settings untouched; on OK the
				// result goes to the print document and PrintInfo, and the printable area is read
				// again.
				dialog.PageSettings = (PageSettings)_printInfo.PageSettings.Clone();
				dialog.PrinterSettings = dialog.PageSettings.PrinterSettings;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_printInfo.PrintDocument.PrinterSettings = dialog.PrinterSettings;
					_printInfo.PrintDocument.DefaultPageSettings = dialog.PageSettings;
					_printInfo.PageSettings = dialog.PageSettings;
					this.UpdatePrintableArea();
					_pageView.Invalidate();
				}
			}
		}

		/// <summary>
		/// プリンタを選んで印刷します．
		/// </summary>
		public void Print()
		{
			if (!_canPrint)
			{
				return;
			}
			using (PrintDialog dialog = new PrintDialog())
			{
				// The dialog writes the chosen printer straight into the shared PrintDocument.
				dialog.Document = _printInfo.PrintDocument;
				dialog.UseEXDialog = true;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}
			if (!this.PrintOut())
			{
				MessageBox.Show("印刷できませんでした。", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// 現在のプリンタへ印刷します．
		/// </summary>
		internal bool PrintOut()
		{
			this.FlushState();
			PrintDocument printDocument = _printInfo.PrintDocument;
			// The document name is shown by the print queue and is also used as the banner paper's
			// name.
			printDocument.DocumentName = _document.Name;

			// バナープリンタには用紙をドキュメントの大きさで渡す
			using (BannerPrinterInfo banner = new BannerPrinterInfo())
			{
				// For a banner printer the paper is set to the document's own size in hundredths
				// of an inch, portrait; with a millimetre unit a width of 100 becomes 393.7 and
				// rounds to 394.
				if (banner.BannerPrinters.Contains(printDocument.PrinterSettings.PrinterName))
				{
					FormData formData = _page.FormData;
					SizeD size = formData.PaperSize;
					int width = (int)Math.Round(UnitTypeConverter.ToValue(UnitType.HundredthInch, formData.PaperUnit, size.Width));
					int height = (int)Math.Round(UnitTypeConverter.ToValue(UnitType.HundredthInch, formData.PaperUnit, size.Height));
					printDocument.DefaultPageSettings.Landscape = false;
					printDocument.DefaultPageSettings.PaperSize = new PaperSize(_document.Name, width, height);
				}
			}
			try
			{
				// Any exception from printing is reported as false.
				printDocument.Print();
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ページの部品を用紙上の大きさで印刷します．
		/// </summary>
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Drawing drawing = Drawing.Instance;
			// The graphics state is saved and the shared Drawing switched to printing mode; a
			// resolution of zero or less falls back to the Graphics DPI.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			drawing.IsPrinting = true;
			PrinterResolution resolution = e.PageSettings.PrinterResolution;
			drawing.PrinterDpiX = (resolution.X > 0) ? resolution.X : g.DpiX;
			drawing.PrinterDpiY = (resolution.Y > 0) ? resolution.Y : g.DpiY;
			try
			{
				// 用紙の左上を原点にする（グラフィックスの原点は印刷可能領域の左上，単位は描画時の出力単位）
				g.TranslateTransform(
					-(float)Drawing.ToOutputUnit(UnitType.HundredthInch, e.PageSettings.HardMarginX),
					-(float)Drawing.ToOutputUnit(UnitType.HundredthInch, e.PageSettings.HardMarginY));
				foreach (PartsBase parts in _page.PartsList)
				{
					if (parts.Visible)
					{
						parts.Render(g);
					}
				}
			}
			finally
			{
				// Restored in finally so screen drawing after a failed print is not left in
				// printing mode.
				drawing.IsPrinting = false;
				drawing.PrinterDpiX = 0;
				drawing.PrinterDpiY = 0;
				g.Restore(state);
			}
			// The whole page is always printed as a single sheet.
			e.HasMorePages = false;
		}

		#endregion

		#region 色見本

		/// <summary>
		/// 現在の色見本を返します．最初はプロファイル「Config」の「PaletteInfo」（ARGB 値の文字列）から読み，なければ既定の色見本．
		/// </summary>
		public static Color[] GetPaletteInfo()
		{
			// Loaded once per process; each stored string is parsed with int.Parse as an ARGB
			// value, and without a stored value the default palette is used.
			if (_paletteInfo == null)
			{
				string[] argb = RegistryTool.GetProfileObject("Config", "PaletteInfo", null) as string[];
				_paletteInfo = argb == null ? GetDefaultPaletteInfo()
					: Array.ConvertAll(argb, delegate(string value) { return Color.FromArgb(int.Parse(value)); });
			}
			// A clone is returned so callers cannot change the cached palette.
			return (Color[])_paletteInfo.Clone();
		}

		/// <summary>
		/// 既定の色見本を返します．
		/// </summary>
		public static Color[] GetDefaultPaletteInfo()
		{
			// A clone, so the shared default palette never changes.
			return (Color[])_defaultPaletteInfo.Clone();
		}

		/// <summary>
		/// 色見本を編集し，OK なら表示中のパネルへ反映します．
		/// </summary>
		public void EditPalette()
		{
			using (ColorPaletteDialog dialog = new ColorPaletteDialog())
			{
				dialog.Colors = GetPaletteInfo();
				dialog.DefaultColors = GetDefaultPaletteInfo();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.SetPaletteInfo(dialog.Colors);
				}
			}
		}

		/// <summary>
		/// 色見本を保存し（プロファイルにも書く），作成済みのパネルへ伝えます．
		/// </summary>
		private void SetPaletteInfo(Color[] colors)
		{
			// A copy is stored and written as ARGB strings, so opaque black is saved as
			// "-16777216".
			_paletteInfo = (Color[])colors.Clone();
			RegistryTool.WriteProfileObject("Config", "PaletteInfo",
				Array.ConvertAll(_paletteInfo, delegate(Color color) { return color.ToArgb().ToString(); }));
			// Only panels already created are told; each gets its own copy from GetPaletteInfo.
			if (_typeAlignProperty != null) { _typeAlignProperty.UpdatePaletteInfo(GetPaletteInfo()); }
			if (_dateProperty != null) { _dateProperty.UpdatePaletteInfo(GetPaletteInfo()); }
			if (_textProperty != null) { _textProperty.UpdatePaletteInfo(GetPaletteInfo()); }
			if (_imageProperty != null) { _imageProperty.UpdatePaletteInfo(GetPaletteInfo()); }
			if (_groupProperty != null) { _groupProperty.UpdatePaletteInfo(GetPaletteInfo()); }
			if (_figureProperty != null) { _figureProperty.UpdatePaletteInfo(GetPaletteInfo()); }
		}

		#endregion

		#region ライセンス

		/// <summary>
		/// 製品版かどうか（メインフォームのライセンス確認の結果）
		/// </summary>
		public bool IsLicensedVersion
		{
			get { return _isLicensedVersion; }
			set { _isLicensedVersion = value; }
		}

		#endregion

		#region 状態通知

		protected void OnEditStateChanged()
		{
			if (this.EditStateChanged != null)
			{
				// The control itself is the sender, with empty event data.
				this.EditStateChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
