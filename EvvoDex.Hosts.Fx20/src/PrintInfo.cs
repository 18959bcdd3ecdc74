/*
 * Holds a PrintDocument together with its page settings and the banner, range, cutting-guide and
 * copy options that the host sets before printing. GetDefaultPrinter loads the document's default
 * page settings through the PageSettings setter, which raises PageChanged. It then reports whether
 * the printer is usable. The paper getters read through PageSettings, so GetDefaultPrinter or the
 * setter must run first. Render converts margins and the printable area into the caller's unit and
 * draws that frame. Dispose releases the document and leaves it null.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using EvvoDex.Core.Common;

using Pen = EvvoDex.Core.Common.Pen;
using Pens = EvvoDex.Core.Common.Pens;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// プリント情報を扱います．
	/// </summary>
	public class PrintInfo : IDisposable
	{
		// プリントドキュメント
		private PrintDocument _printDocument;
		// ページ情報
		private PageSettings _pageSettings;
		// バナー印刷のサイズ調節モード用
		private int _sizeMode;
		// バナー印刷の配置位置指定用
		private int _arrangePos;
		// 拡大印刷区分
		private int _bannerPrint;
		// 「拡大率変更」による変更有無判定フラグ
		private bool _directionChanged;
		// バナー印刷サイズ
		private Size _bannerSize = new Size(1, 1);
		// 印刷範囲指定時の矩形選択枠
		private RectD _printRect = new RectD(0, 0, 0, 0);
		// カッティングガイド印刷指示
		private bool _cuttingGuidePrint;
		// 奇数ページ印刷指示
		private bool _oddPaperNoPrint;
		// 部数
		private int _copyNum = 1;

		/// <summary>
		/// PrintInfo クラスのインスタンスを初期化します．
		/// </summary>
		public PrintInfo()
		{
			// Only the document is created here; _pageSettings stays null until GetDefaultPrinter
			// or the setter assigns it.
			_printDocument = new PrintDocument();
		}

		#region IDisposable メンバ

		/// <summary>
		/// リソースを解放します．
		/// </summary>
		public void Dispose()
		{
			// The null check and the reset below make a second Dispose call do nothing.
			if (_printDocument != null)
			{
				_printDocument.Dispose();
				_printDocument = null;
			}
		}

		#endregion

		/// <summary>
		/// プリンタの状態をチェックします．
		/// </summary>
		/// <returns>有効な場合は <c>true</c>，そうでない場合は <c>false</c>．</returns>
		public bool GetDefaultPrinter()
		{
			try
			{
				// Assigning through the property raises PageChanged even when the validity check
				// below then returns false.
				PageSettings = _printDocument.DefaultPageSettings;

				// An invalid printer returns false silently; only a thrown InvalidPrinterException
				// shows the message box.
				if (!PageSettings.PrinterSettings.IsValid)
					return false;
			}
			catch (InvalidPrinterException ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				return false;
			}

			return true;
		}

		/// <summary>
		/// 印刷ドキュメントを取得します．
		/// </summary>
		public PrintDocument PrintDocument
		{
			get { return _printDocument; }
		}

		/// <summary>
		/// ページ情報を取得または設定します．
		/// </summary>
		public PageSettings PageSettings
		{
			get { return _pageSettings; }
			set
			{
				// Rejecting null means that, once set, the paper getters never read through a null
				// value.
				if (value == null)
					throw new ArgumentNullException();

				_pageSettings = value;
				OnPageChanged();
			}
		}

		/// <summary>
		/// 用紙の向きを取得します．
		/// </summary>
		public bool Landscape
		{
			get { return PageSettings.Landscape; }
		}

		/// <summary>
		/// 用紙幅（1/100 インチ）を取得します．
		/// </summary>
		public double PaperWidth
		{
			// This is the PaperSize width in hundredths of an inch; it is read as is, with no swap
			// when Landscape is true.
			get { return PageSettings.PaperSize.Width; }
		}

		/// <summary>
		/// 用紙高さ（1/100 インチ）を取得します．
		/// </summary>
		public double PaperHeight
		{
			get { return PageSettings.PaperSize.Height; }
		}

		/// <summary>
		/// 用紙種を取得します．
		/// </summary>
		public PaperKind PaperKind
		{
			get { return PageSettings.PaperSize.Kind; }
		}

		/// <summary>
		/// 用紙名を取得します．
		/// </summary>
		public string PaperName
		{
			get { return PageSettings.PaperSize.PaperName; }
		}

		// PageChanged イベント用。
		private EventHandler _pageChanged;

		/// <summary>
		/// PageSettings が変更されたときに発生します．
		/// </summary>
		public event EventHandler PageChanged
		{
			add
			{
				_pageChanged += value;
			}
			remove
			{
				_pageChanged -= value;
			}
		}

		/// <summary>
		/// PageChanged イベントを発生させます．
		/// </summary>
		public void OnPageChanged()
		{
			// Handlers are called only when at least one is attached, with this instance as
			// sender.
			if (_pageChanged != null) _pageChanged(this, new EventArgs());
		}

		/// <summary>
		/// 印刷可能領域の枠を描画先に書き出します．
		/// </summary>
		/// <param name="drawingObject">描画先</param>
		/// <param name="topLeft">描画する座標</param>
		/// <param name="paperUnit">用紙の単位</param>
		/// <param name="marginX">左端からの印刷可能最小距離</param>
		/// <param name="marginY">上端からの印刷可能最小距離</param>
		/// <param name="printableArea">印刷可能領域</param>
		public void Render(
			object drawingObject,
			PointD topLeft,
			UnitType paperUnit,
			double marginX, double marginY,
			SizeD printableArea)
		{
			Pen pen = Pens.PaleVioletRed;

			// 実線で描画する
			pen.DashStyle = DashStyle.Solid;

			// Margins and area are all converted with the same factor of 100 into paperUnit, so
			// they can be added to topLeft, which is already in that unit.
			marginX = UnitTypeConverter.ToValue(paperUnit, 100d, marginX);
			marginY = UnitTypeConverter.ToValue(paperUnit, 100d, marginY);

			double width = UnitTypeConverter.ToValue(paperUnit, 100d, printableArea.Width);
			double height = UnitTypeConverter.ToValue(paperUnit, 100d, printableArea.Height);

			// The frame starts at topLeft shifted by the margins, e.g. topLeft (10, 20) with
			// converted margins 3 and 4 gives a corner at (13, 24), sized to the printable area.
			RectD rect = new RectD(
				topLeft.X + marginX,
				topLeft.Y + marginY,
				width,
				height);

			Drawing obj = Drawing.Instance;

			// BeginDraw must come before DrawRectangle and EndDraw after it.
			obj.BeginDraw(drawingObject, paperUnit);
			obj.DrawRectangle(null, pen, rect);
			obj.EndDraw();
		}

		/// <summary>
		/// バナー印刷のサイズ調節モードを取得または設定します．
		/// </summary>
		public int SizeMode
		{
			get { return _sizeMode; }
			// Stored as given with no range check.
			set { _sizeMode = value; }
		}

		/// <summary>
		/// バナー印刷の配置位置指定を取得または設定します．
		/// </summary>
		public int ArrangePos
		{
			get { return _arrangePos; }
			set { _arrangePos = value; }
		}

		/// <summary>
		/// 拡大印刷区分を取得または設定します．
		/// </summary>
		public int BannerPrint
		{
			get { return _bannerPrint; }
			set { _bannerPrint = value; }
		}

		/// <summary>
		/// 「拡大率変更」による変更有無判定フラグを取得または設定します．
		/// </summary>
		public bool DirectionChanged
		{
			get { return _directionChanged; }
			set { _directionChanged = value; }
		}

		/// <summary>
		/// バナー印刷サイズを取得または設定します．
		/// </summary>
		public Size BannerSize
		{
			get { return _bannerSize; }
			// Starts at 1 by 1 and is stored without validation.
			set { _bannerSize = value; }
		}

		/// <summary>
		/// 印刷範囲指定時の矩形選択枠を取得または設定します．
		/// </summary>
		public RectD PrintRect
		{
			get { return _printRect; }
			// Starts as a zero rectangle at the origin.
			set { _printRect = value; }
		}

		/// <summary>
		/// カッティングガイド印刷指示を取得または設定します．
		/// </summary>
		public bool CuttingGuidePrint
		{
			get { return _cuttingGuidePrint; }
			set { _cuttingGuidePrint = value; }
		}

		/// <summary>
		/// 奇数ページ印刷を取得または設定します．
		/// </summary>
		public bool OddPaperNoPrint
		{
			get { return _oddPaperNoPrint; }
			set { _oddPaperNoPrint = value; }
		}

		/// <summary>
		/// 部数を取得または設定します．
		/// </summary>
		public int CopyNum
		{
			get { return _copyNum; }
			// Starts at 1; zero or negative values are stored without a check.
			set { _copyNum = value; }
		}
	}
}
