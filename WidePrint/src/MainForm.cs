/*
 * The main window of a page-layout editor. It builds the menus, three toolbars and a status bar
 * around one EditControl, which does all document work, and sends every menu click, toolbar click
 * and zoom split-button choice to that control. Most toolbar buttons reuse the menu handlers
 * through PerformClick, so a command has one dispatch path. Shared handlers tell submenus apart by
 * comparing sender with the owning menu item. Six EditControl events flow back to update tool
 * checks, the cursor readout, zoom text and enabled states, and the File, Edit, View, Insert and
 * Layout menus refresh their checks and Enabled flags each time they open. Load shows a splash,
 * restores the window geometry that FormClosing stored under "Setteings", creates and wires the
 * editor, and sets its licensed flag by comparing a byte file in the startup folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;

using EvvoDex.Documents;
using EvvoDex.Hosts.Fx20;
using EvvoDex.Hosts.Fx20.Tools;

namespace WidePrint
{
    /// <summary>
    /// The designer fields below are created in InitializeComponent, but _editControl only exists
    /// from MainForm_Load until MainForm_FormClosed. Most handlers call _editControl without a null
    /// check, so they depend on Load having finished. A menu or toolbar event raised before Load,
    /// or after FormClosed has cleared the field, would throw a NullReferenceException.
    /// </summary>
    public class MainForm : Form
    {
        #region コンポーネント

        // コンポーネントのコンテナ
        private IContainer components;
        // コントロールパネルの埋め込み配置を制御するコンポーネント
        private ToolStripContainer toolStripContainer1;
        // メインメニューのツールストリップ
        private MenuStrip menuStrip1;
        // メインメニュー「ファイル」
        private ToolStripMenuItem menuFile;
        // メインメニュー「ファイル」=>「新規作成」
        private ToolStripMenuItem menuFileNew;
        // メインメニュー「ファイル」=>「開く」
        private ToolStripMenuItem menuFileOpen;
        // メインメニュー「ファイル」=>「上書き保存」
        private ToolStripMenuItem menuFileSave;
        // メインメニュー「ファイル」=>「名前を付けて保存」
        private ToolStripMenuItem menuFileSaveAs;
        // メインメニュー「ファイル」=>「印刷」
        private ToolStripMenuItem menuFilePrint;
        // メインメニュー「ファイル」=>「プリンタの設定」
        private ToolStripMenuItem menuFilePageSetup;
        // メインメニュー「ファイル」=>「終了」
        private ToolStripMenuItem menuFileExit;
        // メインメニュー「編集」
        private ToolStripMenuItem menuEdit;
        // メインメニュー「編集」=>「元に戻す」
        private ToolStripMenuItem menuEditUndo;
        // メインメニュー「編集」=>「やり直す」
        private ToolStripMenuItem menuEditRedo;
        // メインメニュー「編集」=>「切り取り」
        private ToolStripMenuItem menuEditCut;
        // メインメニュー「編集」=>「コピー」
        private ToolStripMenuItem menuEditCopy;
        // メインメニュー「編集」=>「貼り付け」
        private ToolStripMenuItem menuEditPaste;
        // メインメニュー「編集」=>「削除」
        private ToolStripMenuItem menuEditClear;
        // メインメニュー「編集」=>「すべて選択」
        private ToolStripMenuItem menuEditSelectAll;
        // メインメニュー「編集」=>「選択解除」
        private ToolStripMenuItem menuEditSelectCancel;
        // メインメニュー「表示」
        private ToolStripMenuItem menuView;
        // メインメニュー「表示」=>「ツールバー」
        private ToolStripMenuItem menuViewToolBar;
        // メインメニュー「表示」=>「ステータスバー」
        private ToolStripMenuItem menuViewStatusBar;
        // メインメニュー「表示」=>「ルーラー」
        private ToolStripMenuItem menuViewRuler;
        // メインメニュー「表示」=>「グリッド」
        private ToolStripMenuItem menuViewGrid;
        // メインメニュー「表示」（「グリッド」=>「表示する」）
        private ToolStripMenuItem menuViewGridVisible;
        // メインメニュー「表示」（「グリッド」=>「間隔」）
        private ToolStripMenuItem menuViewGridStep;
        // メインメニュー「表示」（「グリッド」=>「間隔」=>「５ｍｍ」）
        private ToolStripMenuItem menuViewGridStep05;
        // メインメニュー「表示」（「グリッド」=>「間隔」=>「１０ｍｍ」）
        private ToolStripMenuItem menuViewGridStep10;
        // メインメニュー「表示」（「グリッド」=>「間隔」=>「２０ｍｍ」）
        private ToolStripMenuItem menuViewGridStep20;
        // メインメニュー「表示」（「グリッド」=>「間隔」=>「５０ｍｍ」）
        private ToolStripMenuItem menuViewGridStep50;
        // メインメニュー「表示」=>「ガイドバー」
        private ToolStripMenuItem menuViewGuideBar;
        // メインメニュー「表示」（「ガイドバー」=>「追加」）
        private ToolStripMenuItem menuViewGuideAdd;
        // メインメニュー「表示」（「ガイドバー」=>「全削除」）
        private ToolStripMenuItem menuViewGuideDelete;
        // メインメニュー「表示」=>「表示倍率」
        private ToolStripMenuItem menuViewZoom;
        // メインメニュー「表示」（「ツールバー」=>「標準ツールバー」）
        private ToolStripMenuItem menuViewToolBarTop;
        // メインメニュー「表示」（「ツールバー」=>「編集ツールバー」）
        private ToolStripMenuItem menuViewToolBarLeft;
        // メインメニュー「表示」（「表示倍率」=>各倍率）
        private ToolStripMenuItem menuViewZoomRatio005;
        /// <summary>
        /// Each ratio item here, like its twin on the split button, carries its percentage as a Tag
        /// string, for example "10" for 10%. The handlers parse or compare that Tag, never the
        /// displayed Text, so mnemonic suffixes such as " (&amp;2)" do not affect the value.
        /// </summary>
        private ToolStripMenuItem menuViewZoomRatio010;
        private ToolStripMenuItem menuViewZoomRatio025;
        private ToolStripMenuItem menuViewZoomRatio050;
        private ToolStripMenuItem menuViewZoomRatio075;
        private ToolStripMenuItem menuViewZoomRatio100;
        private ToolStripMenuItem menuViewZoomRatio200;
        private ToolStripMenuItem menuViewZoomRatio300;
        // メインメニュー「挿入」
        private ToolStripMenuItem menuImport;
        // メインメニュー「挿入」=>「テキスト」
        private ToolStripMenuItem menuImportText;
        // メインメニュー「挿入」=>「イメージ」
        private ToolStripMenuItem menuImportImage;
        // メインメニュー「挿入」=>「図形」
        private ToolStripMenuItem menuImportFigure;
        // メインメニュー「挿入」（「図形」=>各図形）
        private ToolStripMenuItem menuImportFigureLine;
        /// <summary>
        /// Each of these figure items maps to one ToolEvent in menuImport_DropDownItemClicked. Each
        /// also has a twin button on toolStrip2 whose click is forwarded here with PerformClick. A
        /// new figure therefore needs the item, a branch in that handler and a button branch in
        /// toolStrip2_ItemClicked.
        /// </summary>
        private ToolStripMenuItem menuImportFigureRectangle;
        private ToolStripMenuItem menuImportFigureEllipse;
        private ToolStripMenuItem menuImportFigurePolygon;
        private ToolStripMenuItem menuImportFigureArc;
        private ToolStripMenuItem menuImportFigurePolyLine;
        private ToolStripMenuItem menuImportFigureFreeLine;
        private ToolStripMenuItem menuImportFigurePolyBezier;
        // メインメニュー「レイアウト」
        private ToolStripMenuItem menuLayout;
        // メインメニュー「レイアウト」=>「重ね順」
        private ToolStripMenuItem menuLayoutZOrder;
        // メインメニュー「レイアウト」=>「回転」
        private ToolStripMenuItem menuLayoutRotate;
        // メインメニュー「レイアウト」=>「反転」
        private ToolStripMenuItem menuLayoutFlip;
        // メインメニュー「レイアウト」=>「配置」
        private ToolStripMenuItem menuLayoutCenter;
        // メインメニュー「レイアウト」=>「位置合わせ」
        private ToolStripMenuItem menuLayoutMove;
        // メインメニュー「レイアウト」=>「ロック」
        private ToolStripMenuItem menuLayoutLock;
        // メインメニュー「レイアウト」=>「ロック解除」
        private ToolStripMenuItem menuLayoutUnlock;
        // メインメニュー「レイアウト」=>「グループ化」
        private ToolStripMenuItem menuLayoutGroup;
        // メインメニュー「レイアウト」=>「グループ化解除」
        private ToolStripMenuItem menuLayoutUngroup;
        // メインメニュー「レイアウト」=>「標準の比率」
        private ToolStripMenuItem menuLayoutInit;
        // メインメニュー「レイアウト」（「重ね順」=>各項目）
        private ToolStripMenuItem menuLayoutZOrderFront;
        /// <summary>
        /// The four z-order items are enabled from the matching CanZOrder tests each time the
        /// Layout menu opens. The layout toolbar holds buttons that call the same four editor
        /// methods directly.
        /// </summary>
        private ToolStripMenuItem menuLayoutZOrderForward;
        private ToolStripMenuItem menuLayoutZOrderBackward;
        private ToolStripMenuItem menuLayoutZOrderBack;
        // メインメニュー「レイアウト」（「回転」=>各項目）
        private ToolStripMenuItem menuLayoutRotateRight;
        /// <summary>
        /// Rotate right, rotate left and cancel rotation exist only in the Layout menu. The layout
        /// toolbar has no rotate buttons, so their Enabled state changes only when that menu opens.
        /// </summary>
        private ToolStripMenuItem menuLayoutRotateLeft;
        private ToolStripMenuItem menuLayoutRotateCancel;
        // メインメニュー「レイアウト」（「反転」=>各項目）
        private ToolStripMenuItem menuLayoutFlipX;
        /// <summary>
        /// Like the rotate items, the flip items have no toolbar button. They are enabled from
        /// CanFlipX and CanFlipY only on menu opening.
        /// </summary>
        private ToolStripMenuItem menuLayoutFlipY;
        // メインメニュー「レイアウト」（「配置」=>各項目）
        private ToolStripMenuItem menuLayoutCenterX;
        /// <summary>
        /// These two items share CenterX and CenterY with toolLayoutCenterX and toolLayoutCenterY.
        /// The menu items are refreshed on opening, while the buttons are refreshed on every
        /// EditStateChanged.
        /// </summary>
        private ToolStripMenuItem menuLayoutCenterY;
        // メインメニュー「レイアウト」（「位置合わせ」=>各項目）
        private ToolStripMenuItem menuLayoutMoveLeft;
        /// <summary>
        /// The eight 位置合わせ items each call one Move method on the editor and are enabled from the
        /// matching CanMove test when the Layout menu opens. None of them has a toolbar button.
        /// </summary>
        private ToolStripMenuItem menuLayoutMoveCenterX;
        private ToolStripMenuItem menuLayoutMoveRight;
        private ToolStripMenuItem menuLayoutMoveSpaceX;
        private ToolStripMenuItem menuLayoutMoveTop;
        private ToolStripMenuItem menuLayoutMoveCenterY;
        private ToolStripMenuItem menuLayoutMoveBottom;
        private ToolStripMenuItem menuLayoutMoveSpaceY;
        // メインメニュー「ヘルプ」
        private ToolStripMenuItem menuHelp;
        // メインメニュー「ヘルプ」=>「バージョン情報」
        private ToolStripMenuItem menuHelpAbout;

        // 標準ツールバー（toolStrip1）
        private ToolStrip toolStrip1;
        /// <summary>
        /// toolStrip1_ItemClicked forwards these buttons to the matching menu item's PerformClick.
        /// The exceptions are Enlarge and Reduce, which call the editor's zoom step methods
        /// directly.
        /// </summary>
        private ToolStripButton toolFileNew;
        private ToolStripButton toolFileOpen;
        private ToolStripButton toolFileSave;
        /// <summary>
        /// The print button's Enabled is taken from CanPrint once, near the end of MainForm_Load.
        /// Its click still goes through menuFilePrint, so that item's Enabled also gates it.
        /// </summary>
        private ToolStripButton toolFilePrint;
        /// <summary>
        /// The six edit buttons get Enabled from _editControl_EditStateChanged.
        /// _editControl_ViewFocusedOff turns off Cut, Copy, Paste and Clear but leaves Undo and
        /// Redo as they are.
        /// </summary>
        private ToolStripButton toolEditCut;
        private ToolStripButton toolEditCopy;
        private ToolStripButton toolEditPaste;
        private ToolStripButton toolEditUndo;
        private ToolStripButton toolEditRedo;
        private ToolStripButton toolEditClear;
        /// <summary>
        /// The whole-page button has no zoom logic of its own; it clicks menuViewZoomFitBoth, so
        /// the View handler sets the fit type.
        /// </summary>
        private ToolStripButton toolViewAll;
        /// <summary>
        /// Enlarge and Reduce pass a step of 1 to IncrementZoomRatio and DecrementZoomRatio. How
        /// far one step moves the ratio is decided inside EditControl, not here.
        /// </summary>
        private ToolStripButton toolViewEnlarge;
        private ToolStripButton toolViewReduce;

        // 編集ツールバー（toolStrip2）
        private ToolStrip toolStrip2;
        /// <summary>
        /// The edit toolbar acts as a radio group: _editControl_ToolEventChanged clears every
        /// button's check and then sets exactly one. toolSelect is the one shown for Select and for
        /// any tool without its own button.
        /// </summary>
        private ToolStripButton toolSelect;
        /// <summary>
        /// toolText is checked for both ToolEvent.Text and ToolEvent.TextEdit. The 挿入 menu copies
        /// this check into menuImportText each time that menu opens.
        /// </summary>
        private ToolStripButton toolText;
        /// <summary>
        /// toolImage is the only edit button whose check is also set in
        /// menuImport_DropDownItemClicked before SetTool runs. It is handed back to toolSelect when
        /// SetTool returns false.
        /// </summary>
        private ToolStripButton toolImage;
        private ToolStripButton toolLine;
        private ToolStripButton toolRect;
        private ToolStripButton toolEllipse;
        private ToolStripButton toolPolygon;
        private ToolStripButton toolArc;
        private ToolStripButton toolPolyLine;
        private ToolStripButton toolFreeLine;
        private ToolStripButton toolBezier;

        // ステータスバー
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// A fixed 150-pixel cell that shows the pointer position as " X , Y ". Both the editor's
        /// mouse-move event and its drag-over event write this text.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// After each ZoomRatioChanged, the button text shows the ratio with two decimals; under a
        /// culture with a period separator, 75 becomes "75.00 %". Its dropdown repeats the zoom
        /// menu's ratio list and fit items.
        /// </summary>
        private ToolStripSplitButton toolStripSplitButton1;

        // ズーム倍率ボタンの項目
        private ToolStripMenuItem toolViewRatio005;
        /// <summary>
        /// These ratio items carry the same Tags as the zoom menu. A click on one is turned into a
        /// click on the menu item whose Tag text is equal, so a Tag that differs between the two
        /// lists silently does nothing.
        /// </summary>
        private ToolStripMenuItem toolViewRatio010;
        private ToolStripMenuItem toolViewRatio025;
        private ToolStripMenuItem toolViewRatio050;
        private ToolStripMenuItem toolViewRatio075;
        private ToolStripMenuItem toolViewRatio100;
        private ToolStripMenuItem toolViewRatio200;
        private ToolStripMenuItem toolViewRatio300;
        /// <summary>
        /// The three fit items have no Tag. toolStripSplitButton1_DropDownItemClicked matches them
        /// by reference before it reads any Tag, and forwards each to the View menu's fit item.
        /// </summary>
        private ToolStripMenuItem toolViewFitWidth;
        private ToolStripMenuItem toolViewFitHeight;
        private ToolStripMenuItem toolViewFitBoth;

        // メインメニュー「設定」
        private ToolStripMenuItem menuSet;
        // メインメニュー「設定」=>「パレット」
        private ToolStripMenuItem menuPalette;
        // メインメニュー「表示」=>「用紙幅に合わせて表示」
        private ToolStripMenuItem menuViewZoomFitWidth;
        // メインメニュー「表示」=>「用紙高さに合わせて表示」
        private ToolStripMenuItem menuViewZoomFitHeight;
        // メインメニュー「表示」=>「用紙全体の表示」
        private ToolStripMenuItem menuViewZoomFitBoth;
        // メインメニュー「挿入」=>「曲線文字」
        private ToolStripMenuItem menuImportTypeAlign;
        // メインメニュー「ヘルプ」=>「トピックの検索」
        private ToolStripMenuItem menuHelpTopic;

        // レイアウトツールバー（toolStrip3）
        private ToolStrip toolStrip3;
        /// <summary>
        /// The layout toolbar buttons call the editor directly in toolStrip3_ItemClicked instead of
        /// clicking menu items, so the Layout menu's Enabled flags do not gate them. Their own
        /// Enabled comes from _editControl_EditStateChanged.
        /// </summary>
        private ToolStripButton toolLayoutZOrderFront;
        private ToolStripButton toolLayoutZOrderForward;
        private ToolStripButton toolLayoutZOrderBackward;
        private ToolStripButton toolLayoutZOrderBack;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolLayoutCenterX;
        private ToolStripButton toolLayoutCenterY;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// The group buttons follow CanGroup and CanUngroup on each EditStateChanged. The Ctrl+G
        /// and Ctrl+Shift+G shortcuts belong to menuLayoutGroup and menuLayoutUngroup, whose
        /// Enabled changes only when the Layout menu opens.
        /// </summary>
        private ToolStripButton toolLayoutGroup;
        private ToolStripButton toolLayoutUngroup;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Lock and Unlock buttons follow CanLock and CanUnlock on each EditStateChanged. The
        /// Ctrl+L and Ctrl+Shift+L shortcuts sit on the Layout menu items, which are refreshed on
        /// opening instead.
        /// </summary>
        private ToolStripButton toolLayoutLock;
        private ToolStripButton toolLayoutUnlock;

        // メインメニュー「表示」（「ツールバー」=>「レイアウトツールバー」）
        private ToolStripMenuItem menuViewToolBarTop2;
        /// <summary>
        /// The 400% and 600% items are declared apart from the other ratios but are added to the
        /// end of the same zoom dropdown. Their Tags "400" and "600" are parsed the same way.
        /// </summary>
        private ToolStripMenuItem menuViewZoomRatio400;
        private ToolStripMenuItem menuViewZoomRatio600;
        /// <summary>
        /// These sit on the split button after 300% and before the separator, in the same order as
        /// menuViewZoomRatio400 and menuViewZoomRatio600 in the zoom menu.
        /// </summary>
        private ToolStripMenuItem toolViewRatio400;
        private ToolStripMenuItem toolViewRatio600;
        // メインメニュー「挿入」=>「QRコード」
        private ToolStripMenuItem menuImportQrCode;
        // メインメニュー「設定」=>「環境設定」
        private ToolStripMenuItem menuEnvironment;
        // メインメニュー「挿入」=>「日付」
        private ToolStripMenuItem menuImportDate;

        // 編集コントロール
        private EditControl _editControl;

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path. base.Dispose then releases the
            // form and its child controls. After a normal close, MainForm_FormClosed has already
            // removed and disposed the editor before this runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// The Tags on the zoom and grid items are the numbers the handlers parse, and the split
        /// button's zoom Tags are matched against the menu's by text. Change both lists together.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStripSeparator toolStripSeparator01;
            ToolStripSeparator toolStripSeparator02;
            ToolStripSeparator toolStripSeparator03;
            ToolStripSeparator toolStripSeparator04;
            ToolStripSeparator toolStripSeparator05;
            ToolStripSeparator toolStripSeparator06;
            ToolStripSeparator toolStripSeparator07;
            ToolStripSeparator toolStripSeparator12;
            ToolStripSeparator toolStripSeparator13;
            ToolStripSeparator toolStripSeparator14;
            ToolStripSeparator toolStripSeparator15;
            ToolStripSeparator toolStripSeparator16;
            ToolStripSeparator toolStripSeparator17;
            ToolStripSeparator toolStripSeparator18;
            ToolStripSeparator toolStripSeparator19;
            ToolStripSeparator toolStripSeparator20;
            ToolStripSeparator toolStripSeparator21;
            ToolStripSeparator toolStripSeparator22;
            ToolStripSeparator toolStripSeparator23;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer1 = new ToolStripContainer();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripSplitButton1 = new ToolStripSplitButton();
            this.toolViewRatio005 = new ToolStripMenuItem();
            this.toolViewRatio010 = new ToolStripMenuItem();
            this.toolViewRatio025 = new ToolStripMenuItem();
            this.toolViewRatio050 = new ToolStripMenuItem();
            this.toolViewRatio075 = new ToolStripMenuItem();
            this.toolViewRatio100 = new ToolStripMenuItem();
            this.toolViewRatio200 = new ToolStripMenuItem();
            this.toolViewRatio300 = new ToolStripMenuItem();
            this.toolViewRatio400 = new ToolStripMenuItem();
            this.toolViewRatio600 = new ToolStripMenuItem();
            this.toolViewFitWidth = new ToolStripMenuItem();
            this.toolViewFitHeight = new ToolStripMenuItem();
            this.toolViewFitBoth = new ToolStripMenuItem();
            this.toolStrip2 = new ToolStrip();
            this.toolSelect = new ToolStripButton();
            this.toolText = new ToolStripButton();
            this.toolImage = new ToolStripButton();
            this.toolLine = new ToolStripButton();
            this.toolRect = new ToolStripButton();
            this.toolEllipse = new ToolStripButton();
            this.toolPolygon = new ToolStripButton();
            this.toolArc = new ToolStripButton();
            this.toolPolyLine = new ToolStripButton();
            this.toolFreeLine = new ToolStripButton();
            this.toolBezier = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.menuFile = new ToolStripMenuItem();
            this.menuFileNew = new ToolStripMenuItem();
            this.menuFileOpen = new ToolStripMenuItem();
            this.menuFileSave = new ToolStripMenuItem();
            this.menuFileSaveAs = new ToolStripMenuItem();
            this.menuFilePrint = new ToolStripMenuItem();
            this.menuFilePageSetup = new ToolStripMenuItem();
            this.menuFileExit = new ToolStripMenuItem();
            this.menuEdit = new ToolStripMenuItem();
            this.menuEditUndo = new ToolStripMenuItem();
            this.menuEditRedo = new ToolStripMenuItem();
            this.menuEditCut = new ToolStripMenuItem();
            this.menuEditCopy = new ToolStripMenuItem();
            this.menuEditPaste = new ToolStripMenuItem();
            this.menuEditClear = new ToolStripMenuItem();
            this.menuEditSelectAll = new ToolStripMenuItem();
            this.menuEditSelectCancel = new ToolStripMenuItem();
            this.menuView = new ToolStripMenuItem();
            this.menuViewZoom = new ToolStripMenuItem();
            this.menuViewZoomRatio005 = new ToolStripMenuItem();
            this.menuViewZoomRatio010 = new ToolStripMenuItem();
            this.menuViewZoomRatio025 = new ToolStripMenuItem();
            this.menuViewZoomRatio050 = new ToolStripMenuItem();
            this.menuViewZoomRatio075 = new ToolStripMenuItem();
            this.menuViewZoomRatio100 = new ToolStripMenuItem();
            this.menuViewZoomRatio200 = new ToolStripMenuItem();
            this.menuViewZoomRatio300 = new ToolStripMenuItem();
            this.menuViewZoomRatio400 = new ToolStripMenuItem();
            this.menuViewZoomRatio600 = new ToolStripMenuItem();
            this.menuViewZoomFitWidth = new ToolStripMenuItem();
            this.menuViewZoomFitHeight = new ToolStripMenuItem();
            this.menuViewZoomFitBoth = new ToolStripMenuItem();
            this.menuViewRuler = new ToolStripMenuItem();
            this.menuViewGrid = new ToolStripMenuItem();
            this.menuViewGridVisible = new ToolStripMenuItem();
            this.menuViewGridStep = new ToolStripMenuItem();
            this.menuViewGridStep05 = new ToolStripMenuItem();
            this.menuViewGridStep10 = new ToolStripMenuItem();
            this.menuViewGridStep20 = new ToolStripMenuItem();
            this.menuViewGridStep50 = new ToolStripMenuItem();
            this.menuViewGuideBar = new ToolStripMenuItem();
            this.menuViewGuideAdd = new ToolStripMenuItem();
            this.menuViewGuideDelete = new ToolStripMenuItem();
            this.menuViewToolBar = new ToolStripMenuItem();
            this.menuViewToolBarTop = new ToolStripMenuItem();
            this.menuViewToolBarTop2 = new ToolStripMenuItem();
            this.menuViewToolBarLeft = new ToolStripMenuItem();
            this.menuViewStatusBar = new ToolStripMenuItem();
            this.menuImport = new ToolStripMenuItem();
            this.menuImportText = new ToolStripMenuItem();
            this.menuImportImage = new ToolStripMenuItem();
            this.menuImportFigure = new ToolStripMenuItem();
            this.menuImportFigureLine = new ToolStripMenuItem();
            this.menuImportFigureRectangle = new ToolStripMenuItem();
            this.menuImportFigureEllipse = new ToolStripMenuItem();
            this.menuImportFigurePolygon = new ToolStripMenuItem();
            this.menuImportFigureArc = new ToolStripMenuItem();
            this.menuImportFigurePolyLine = new ToolStripMenuItem();
            this.menuImportFigureFreeLine = new ToolStripMenuItem();
            this.menuImportFigurePolyBezier = new ToolStripMenuItem();
            this.menuImportTypeAlign = new ToolStripMenuItem();
            this.menuImportQrCode = new ToolStripMenuItem();
            this.menuImportDate = new ToolStripMenuItem();
            this.menuLayout = new ToolStripMenuItem();
            this.menuLayoutZOrder = new ToolStripMenuItem();
            this.menuLayoutZOrderFront = new ToolStripMenuItem();
            this.menuLayoutZOrderForward = new ToolStripMenuItem();
            this.menuLayoutZOrderBackward = new ToolStripMenuItem();
            this.menuLayoutZOrderBack = new ToolStripMenuItem();
            this.menuLayoutRotate = new ToolStripMenuItem();
            this.menuLayoutRotateRight = new ToolStripMenuItem();
            this.menuLayoutRotateLeft = new ToolStripMenuItem();
            this.menuLayoutRotateCancel = new ToolStripMenuItem();
            this.menuLayoutFlip = new ToolStripMenuItem();
            this.menuLayoutFlipX = new ToolStripMenuItem();
            this.menuLayoutFlipY = new ToolStripMenuItem();
            this.menuLayoutCenter = new ToolStripMenuItem();
            this.menuLayoutCenterX = new ToolStripMenuItem();
            this.menuLayoutCenterY = new ToolStripMenuItem();
            this.menuLayoutMove = new ToolStripMenuItem();
            this.menuLayoutMoveLeft = new ToolStripMenuItem();
            this.menuLayoutMoveCenterX = new ToolStripMenuItem();
            this.menuLayoutMoveRight = new ToolStripMenuItem();
            this.menuLayoutMoveSpaceX = new ToolStripMenuItem();
            this.menuLayoutMoveTop = new ToolStripMenuItem();
            this.menuLayoutMoveCenterY = new ToolStripMenuItem();
            this.menuLayoutMoveBottom = new ToolStripMenuItem();
            this.menuLayoutMoveSpaceY = new ToolStripMenuItem();
            this.menuLayoutLock = new ToolStripMenuItem();
            this.menuLayoutUnlock = new ToolStripMenuItem();
            this.menuLayoutGroup = new ToolStripMenuItem();
            this.menuLayoutUngroup = new ToolStripMenuItem();
            this.menuLayoutInit = new ToolStripMenuItem();
            this.menuSet = new ToolStripMenuItem();
            this.menuPalette = new ToolStripMenuItem();
            this.menuEnvironment = new ToolStripMenuItem();
            this.menuHelp = new ToolStripMenuItem();
            this.menuHelpTopic = new ToolStripMenuItem();
            this.menuHelpAbout = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolFileNew = new ToolStripButton();
            this.toolFileOpen = new ToolStripButton();
            this.toolFileSave = new ToolStripButton();
            this.toolFilePrint = new ToolStripButton();
            this.toolEditUndo = new ToolStripButton();
            this.toolEditRedo = new ToolStripButton();
            this.toolEditCut = new ToolStripButton();
            this.toolEditCopy = new ToolStripButton();
            this.toolEditPaste = new ToolStripButton();
            this.toolEditClear = new ToolStripButton();
            this.toolViewAll = new ToolStripButton();
            this.toolViewEnlarge = new ToolStripButton();
            this.toolViewReduce = new ToolStripButton();
            this.toolStrip3 = new ToolStrip();
            this.toolLayoutZOrderFront = new ToolStripButton();
            this.toolLayoutZOrderForward = new ToolStripButton();
            this.toolLayoutZOrderBackward = new ToolStripButton();
            this.toolLayoutZOrderBack = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolLayoutCenterX = new ToolStripButton();
            this.toolLayoutCenterY = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolLayoutGroup = new ToolStripButton();
            this.toolLayoutUngroup = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolLayoutLock = new ToolStripButton();
            this.toolLayoutUnlock = new ToolStripButton();
            toolStripSeparator01 = new ToolStripSeparator();
            toolStripSeparator02 = new ToolStripSeparator();
            toolStripSeparator03 = new ToolStripSeparator();
            toolStripSeparator04 = new ToolStripSeparator();
            toolStripSeparator05 = new ToolStripSeparator();
            toolStripSeparator06 = new ToolStripSeparator();
            toolStripSeparator07 = new ToolStripSeparator();
            toolStripSeparator12 = new ToolStripSeparator();
            toolStripSeparator13 = new ToolStripSeparator();
            toolStripSeparator14 = new ToolStripSeparator();
            toolStripSeparator15 = new ToolStripSeparator();
            toolStripSeparator16 = new ToolStripSeparator();
            toolStripSeparator17 = new ToolStripSeparator();
            toolStripSeparator18 = new ToolStripSeparator();
            toolStripSeparator19 = new ToolStripSeparator();
            toolStripSeparator20 = new ToolStripSeparator();
            toolStripSeparator21 = new ToolStripSeparator();
            toolStripSeparator22 = new ToolStripSeparator();
            toolStripSeparator23 = new ToolStripSeparator();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator01
            // 
            toolStripSeparator01.Name = "toolStripSeparator01";
            toolStripSeparator01.Size = new Size(199, 6);
            // 
            // toolStripSeparator02
            // 
            toolStripSeparator02.Name = "toolStripSeparator02";
            toolStripSeparator02.Size = new Size(199, 6);
            // 
            // toolStripSeparator03
            // 
            toolStripSeparator03.Name = "toolStripSeparator03";
            toolStripSeparator03.Size = new Size(199, 6);
            // 
            // toolStripSeparator04
            // 
            toolStripSeparator04.Name = "toolStripSeparator04";
            toolStripSeparator04.Size = new Size(198, 6);
            // 
            // toolStripSeparator05
            // 
            toolStripSeparator05.Name = "toolStripSeparator05";
            toolStripSeparator05.Size = new Size(198, 6);
            // 
            // toolStripSeparator06
            // 
            toolStripSeparator06.Name = "toolStripSeparator06";
            toolStripSeparator06.Size = new Size(224, 6);
            // 
            // toolStripSeparator07
            // 
            toolStripSeparator07.Name = "toolStripSeparator07";
            toolStripSeparator07.Size = new Size(224, 6);
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new Size(261, 6);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new Size(261, 6);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new Size(261, 6);
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            toolStripSeparator15.Size = new Size(153, 6);
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = "toolStripSeparator16";
            toolStripSeparator16.Size = new Size(212, 6);
            // 
            // toolStripSeparator17
            // 
            toolStripSeparator17.Name = "toolStripSeparator17";
            toolStripSeparator17.Size = new Size(6, 39);
            // 
            // toolStripSeparator18
            // 
            toolStripSeparator18.Name = "toolStripSeparator18";
            toolStripSeparator18.Size = new Size(6, 39);
            // 
            // toolStripSeparator19
            // 
            toolStripSeparator19.Name = "toolStripSeparator19";
            toolStripSeparator19.Size = new Size(6, 39);
            // 
            // toolStripSeparator20
            // 
            toolStripSeparator20.Name = "toolStripSeparator20";
            toolStripSeparator20.Size = new Size(6, 39);
            // 
            // toolStripSeparator21
            // 
            toolStripSeparator21.Name = "toolStripSeparator21";
            toolStripSeparator21.Size = new Size(87, 6);
            // 
            // toolStripSeparator22
            // 
            toolStripSeparator22.Name = "toolStripSeparator22";
            toolStripSeparator22.Size = new Size(87, 6);
            // 
            // toolStripSeparator23
            // 
            toolStripSeparator23.Name = "toolStripSeparator23";
            toolStripSeparator23.Size = new Size(205, 6);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Size = new Size(903, 560);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStrip2);
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new Size(992, 686);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.toolStripStatusLabel2,
                this.toolStripSplitButton1});
            this.statusStrip1.Location = new Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(992, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(747, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(150, 17);
            this.toolStripStatusLabel2.Text = "カーソル位置";
            this.toolStripStatusLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.AutoSize = false;
            this.toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolViewRatio005,
                this.toolViewRatio010,
                this.toolViewRatio025,
                this.toolViewRatio050,
                this.toolViewRatio075,
                this.toolViewRatio100,
                this.toolViewRatio200,
                this.toolViewRatio300,
                this.toolViewRatio400,
                this.toolViewRatio600,
                toolStripSeparator23,
                this.toolViewFitWidth,
                this.toolViewFitHeight,
                this.toolViewFitBoth});
            this.toolStripSplitButton1.Image = ((Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new Size(80, 20);
            this.toolStripSplitButton1.Text = "表示倍率";
            this.toolStripSplitButton1.DropDownOpening += new EventHandler(this.toolStripSplitButton1_DropDownOpening);
            this.toolStripSplitButton1.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.toolStripSplitButton1_DropDownItemClicked);
            // 
            // toolViewRatio005
            // 
            this.toolViewRatio005.Name = "toolViewRatio005";
            this.toolViewRatio005.Size = new Size(208, 22);
            this.toolViewRatio005.Tag = "5";
            this.toolViewRatio005.Text = "  5%";
            // 
            // toolViewRatio010
            // 
            this.toolViewRatio010.Name = "toolViewRatio010";
            this.toolViewRatio010.Size = new Size(208, 22);
            this.toolViewRatio010.Tag = "10";
            this.toolViewRatio010.Text = " 10%";
            // 
            // toolViewRatio025
            // 
            this.toolViewRatio025.Name = "toolViewRatio025";
            this.toolViewRatio025.Size = new Size(208, 22);
            this.toolViewRatio025.Tag = "25";
            this.toolViewRatio025.Text = " 25%";
            // 
            // toolViewRatio050
            // 
            this.toolViewRatio050.Name = "toolViewRatio050";
            this.toolViewRatio050.Size = new Size(208, 22);
            this.toolViewRatio050.Tag = "50";
            this.toolViewRatio050.Text = " 50%";
            // 
            // toolViewRatio075
            // 
            this.toolViewRatio075.Name = "toolViewRatio075";
            this.toolViewRatio075.Size = new Size(208, 22);
            this.toolViewRatio075.Tag = "75";
            this.toolViewRatio075.Text = " 75%";
            // 
            // toolViewRatio100
            // 
            this.toolViewRatio100.Name = "toolViewRatio100";
            this.toolViewRatio100.Size = new Size(208, 22);
            this.toolViewRatio100.Tag = "100";
            this.toolViewRatio100.Text = "100%";
            // 
            // toolViewRatio200
            // 
            this.toolViewRatio200.Name = "toolViewRatio200";
            this.toolViewRatio200.Size = new Size(208, 22);
            this.toolViewRatio200.Tag = "200";
            this.toolViewRatio200.Text = "200%";
            // 
            // toolViewRatio300
            // 
            this.toolViewRatio300.Name = "toolViewRatio300";
            this.toolViewRatio300.Size = new Size(208, 22);
            this.toolViewRatio300.Tag = "300";
            this.toolViewRatio300.Text = "300%";
            // 
            // toolViewRatio400
            // 
            this.toolViewRatio400.Name = "toolViewRatio400";
            this.toolViewRatio400.Size = new Size(208, 22);
            this.toolViewRatio400.Tag = "400";
            this.toolViewRatio400.Text = "400%";
            // 
            // toolViewRatio600
            // 
            this.toolViewRatio600.Name = "toolViewRatio600";
            this.toolViewRatio600.Size = new Size(208, 22);
            this.toolViewRatio600.Tag = "600";
            this.toolViewRatio600.Text = "600%";
            // 
            // toolViewFitWidth
            // 
            this.toolViewFitWidth.Name = "toolViewFitWidth";
            this.toolViewFitWidth.Size = new Size(208, 22);
            this.toolViewFitWidth.Text = "用紙幅に合わせて表示";
            // 
            // toolViewFitHeight
            // 
            this.toolViewFitHeight.Name = "toolViewFitHeight";
            this.toolViewFitHeight.Size = new Size(208, 22);
            this.toolViewFitHeight.Text = "用紙高さに合わせて表示";
            // 
            // toolViewFitBoth
            // 
            this.toolViewFitBoth.Name = "toolViewFitBoth";
            this.toolViewFitBoth.Size = new Size(208, 22);
            this.toolViewFitBoth.Text = "用紙全体の表示";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = DockStyle.None;
            // Mono does not turn a strip in the left panel vertical; set the layout the left panel gives it on .NET.
            this.toolStrip2.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolSelect,
                toolStripSeparator21,
                this.toolText,
                this.toolImage,
                toolStripSeparator22,
                this.toolLine,
                this.toolRect,
                this.toolEllipse,
                this.toolPolygon,
                this.toolArc,
                this.toolPolyLine,
                this.toolFreeLine,
                this.toolBezier});
            this.toolStrip2.Location = new Point(0, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(89, 298);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip2_ItemClicked);
            // 
            // toolSelect
            // 
            this.toolSelect.Image = global::WidePrint.Properties.Resources.toolEditSelect;
            this.toolSelect.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolSelect.ImageTransparentColor = Color.Transparent;
            this.toolSelect.Name = "toolSelect";
            this.toolSelect.Size = new Size(87, 22);
            this.toolSelect.Text = "選択";
            // 
            // toolText
            // 
            this.toolText.Image = global::WidePrint.Properties.Resources.toolEditText;
            this.toolText.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolText.ImageTransparentColor = Color.Transparent;
            this.toolText.Name = "toolText";
            this.toolText.Size = new Size(87, 22);
            this.toolText.Text = "テキスト";
            // 
            // toolImage
            // 
            this.toolImage.Image = global::WidePrint.Properties.Resources.toolEditImage;
            this.toolImage.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolImage.ImageTransparentColor = Color.Transparent;
            this.toolImage.Name = "toolImage";
            this.toolImage.Size = new Size(87, 22);
            this.toolImage.Text = "イメージ";
            // 
            // toolLine
            // 
            this.toolLine.Image = global::WidePrint.Properties.Resources.toolEditLine;
            this.toolLine.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolLine.ImageTransparentColor = Color.Transparent;
            this.toolLine.Name = "toolLine";
            this.toolLine.Size = new Size(87, 22);
            this.toolLine.Text = "直線";
            // 
            // toolRect
            // 
            this.toolRect.Image = global::WidePrint.Properties.Resources.toolEditRectangle;
            this.toolRect.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolRect.ImageTransparentColor = Color.Transparent;
            this.toolRect.Name = "toolRect";
            this.toolRect.Size = new Size(87, 22);
            this.toolRect.Text = "矩形";
            // 
            // toolEllipse
            // 
            this.toolEllipse.Image = global::WidePrint.Properties.Resources.toolEditEllipse;
            this.toolEllipse.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolEllipse.ImageTransparentColor = Color.Magenta;
            this.toolEllipse.Name = "toolEllipse";
            this.toolEllipse.Size = new Size(87, 22);
            this.toolEllipse.Text = "円形";
            // 
            // toolPolygon
            // 
            this.toolPolygon.Image = global::WidePrint.Properties.Resources.toolEditPolygon;
            this.toolPolygon.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolPolygon.ImageTransparentColor = Color.Transparent;
            this.toolPolygon.Name = "toolPolygon";
            this.toolPolygon.Size = new Size(87, 22);
            this.toolPolygon.Text = "多角形";
            // 
            // toolArc
            // 
            this.toolArc.Image = global::WidePrint.Properties.Resources.toolEditArc;
            this.toolArc.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolArc.ImageTransparentColor = Color.Transparent;
            this.toolArc.Name = "toolArc";
            this.toolArc.Size = new Size(87, 22);
            this.toolArc.Text = "円弧";
            // 
            // toolPolyLine
            // 
            this.toolPolyLine.Image = global::WidePrint.Properties.Resources.toolEditPolyLine;
            this.toolPolyLine.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolPolyLine.ImageTransparentColor = Color.Transparent;
            this.toolPolyLine.Name = "toolPolyLine";
            this.toolPolyLine.Size = new Size(87, 22);
            this.toolPolyLine.Text = "連続直線";
            // 
            // toolFreeLine
            // 
            this.toolFreeLine.Image = global::WidePrint.Properties.Resources.toolEditFreeLine;
            this.toolFreeLine.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolFreeLine.ImageTransparentColor = Color.Transparent;
            this.toolFreeLine.Name = "toolFreeLine";
            this.toolFreeLine.Size = new Size(87, 22);
            this.toolFreeLine.Text = "自由曲線";
            // 
            // toolBezier
            // 
            this.toolBezier.Image = global::WidePrint.Properties.Resources.toolEditBezier;
            this.toolBezier.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolBezier.ImageTransparentColor = Color.Transparent;
            this.toolBezier.Name = "toolBezier";
            this.toolBezier.Size = new Size(87, 22);
            this.toolBezier.Text = "ベジェ曲線";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.menuFile,
                this.menuEdit,
                this.menuView,
                this.menuImport,
                this.menuLayout,
                this.menuSet,
                this.menuHelp});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(992, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuFileNew,
                this.menuFileOpen,
                toolStripSeparator01,
                this.menuFileSave,
                this.menuFileSaveAs,
                toolStripSeparator02,
                this.menuFilePrint,
                this.menuFilePageSetup,
                toolStripSeparator03,
                this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new Size(85, 22);
            this.menuFile.Text = "ファイル(&F)";
            this.menuFile.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuFile_DropDownItemClicked);
            this.menuFile.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuFileNew
            // 
            this.menuFileNew.Image = ((Image)(resources.GetObject("menuFileNew.Image")));
            this.menuFileNew.ImageTransparentColor = Color.Magenta;
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.ShortcutKeys = ((Keys)((Keys.Control | Keys.N)));
            this.menuFileNew.Size = new Size(202, 22);
            this.menuFileNew.Text = "新規作成(&N)";
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Image = ((Image)(resources.GetObject("menuFileOpen.Image")));
            this.menuFileOpen.ImageTransparentColor = Color.Magenta;
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
            this.menuFileOpen.Size = new Size(202, 22);
            this.menuFileOpen.Text = "開く(&O)...";
            // 
            // menuFileSave
            // 
            this.menuFileSave.Image = ((Image)(resources.GetObject("menuFileSave.Image")));
            this.menuFileSave.ImageTransparentColor = Color.Magenta;
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
            this.menuFileSave.Size = new Size(202, 22);
            this.menuFileSave.Text = "上書き保存(&S)";
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Size = new Size(202, 22);
            this.menuFileSaveAs.Text = "名前を付けて保存(&A)...";
            // 
            // menuFilePrint
            // 
            this.menuFilePrint.Image = ((Image)(resources.GetObject("menuFilePrint.Image")));
            this.menuFilePrint.ImageTransparentColor = Color.Magenta;
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.ShortcutKeys = ((Keys)((Keys.Control | Keys.P)));
            this.menuFilePrint.Size = new Size(202, 22);
            this.menuFilePrint.Text = "印刷(&P)...";
            // 
            // menuFilePageSetup
            // 
            this.menuFilePageSetup.ImageTransparentColor = Color.Magenta;
            this.menuFilePageSetup.Name = "menuFilePageSetup";
            this.menuFilePageSetup.Size = new Size(202, 22);
            this.menuFilePageSetup.Text = "プリンタの設定(&R)...";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new Size(202, 22);
            this.menuFileExit.Text = "終了(&X)";
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuEditUndo,
                this.menuEditRedo,
                toolStripSeparator04,
                this.menuEditCut,
                this.menuEditCopy,
                this.menuEditPaste,
                this.menuEditClear,
                toolStripSeparator05,
                this.menuEditSelectAll,
                this.menuEditSelectCancel});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new Size(61, 22);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuEdit_DropDownItemClicked);
            this.menuEdit.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Image = global::WidePrint.Properties.Resources.toolMainUndo;
            this.menuEditUndo.ImageTransparentColor = Color.Magenta;
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeys = ((Keys)((Keys.Control | Keys.Z)));
            this.menuEditUndo.Size = new Size(201, 22);
            this.menuEditUndo.Text = "元に戻す(&U)";
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.Image = global::WidePrint.Properties.Resources.toolMainRedo;
            this.menuEditRedo.ImageTransparentColor = Color.Magenta;
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeys = ((Keys)((Keys.Control | Keys.Y)));
            this.menuEditRedo.Size = new Size(201, 22);
            this.menuEditRedo.Text = "やり直す(&R)";
            // 
            // menuEditCut
            // 
            this.menuEditCut.Image = ((Image)(resources.GetObject("menuEditCut.Image")));
            this.menuEditCut.ImageTransparentColor = Color.Magenta;
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeys = ((Keys)((Keys.Control | Keys.X)));
            this.menuEditCut.Size = new Size(201, 22);
            this.menuEditCut.Text = "切り取り(&T)";
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Image = ((Image)(resources.GetObject("menuEditCopy.Image")));
            this.menuEditCopy.ImageTransparentColor = Color.Magenta;
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeys = ((Keys)((Keys.Control | Keys.C)));
            this.menuEditCopy.Size = new Size(201, 22);
            this.menuEditCopy.Text = "コピー(&C)";
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Image = ((Image)(resources.GetObject("menuEditPaste.Image")));
            this.menuEditPaste.ImageTransparentColor = Color.Magenta;
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeys = ((Keys)((Keys.Control | Keys.V)));
            this.menuEditPaste.Size = new Size(201, 22);
            this.menuEditPaste.Text = "貼り付け(&P)";
            // 
            // menuEditClear
            // 
            this.menuEditClear.Image = global::WidePrint.Properties.Resources.toolMainDelete;
            this.menuEditClear.ImageTransparentColor = Color.White;
            this.menuEditClear.Name = "menuEditClear";
            this.menuEditClear.ShortcutKeyDisplayString = "Delete";
            this.menuEditClear.Size = new Size(201, 22);
            this.menuEditClear.Text = "削除(&D)";
            // 
            // menuEditSelectAll
            // 
            this.menuEditSelectAll.Name = "menuEditSelectAll";
            this.menuEditSelectAll.ShortcutKeys = ((Keys)((Keys.Control | Keys.A)));
            this.menuEditSelectAll.Size = new Size(201, 22);
            this.menuEditSelectAll.Text = "すべて選択(&A)";
            // 
            // menuEditSelectCancel
            // 
            this.menuEditSelectCancel.Name = "menuEditSelectCancel";
            this.menuEditSelectCancel.Size = new Size(201, 22);
            this.menuEditSelectCancel.Text = "選択解除(&L)";
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewZoom,
                this.menuViewZoomFitWidth,
                this.menuViewZoomFitHeight,
                this.menuViewZoomFitBoth,
                toolStripSeparator06,
                this.menuViewRuler,
                this.menuViewGrid,
                this.menuViewGuideBar,
                toolStripSeparator07,
                this.menuViewToolBar,
                this.menuViewStatusBar});
            this.menuView.Name = "menuView";
            this.menuView.Size = new Size(62, 22);
            this.menuView.Text = "表示(&V)";
            this.menuView.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            this.menuView.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuViewZoom
            // 
            this.menuViewZoom.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewZoomRatio005,
                this.menuViewZoomRatio010,
                this.menuViewZoomRatio025,
                this.menuViewZoomRatio050,
                this.menuViewZoomRatio075,
                this.menuViewZoomRatio100,
                this.menuViewZoomRatio200,
                this.menuViewZoomRatio300,
                this.menuViewZoomRatio400,
                this.menuViewZoomRatio600});
            this.menuViewZoom.Name = "menuViewZoom";
            this.menuViewZoom.Size = new Size(227, 22);
            this.menuViewZoom.Text = "表示倍率(&Z)";
            this.menuViewZoom.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            // 
            // menuViewZoomRatio005
            // 
            this.menuViewZoomRatio005.Name = "menuViewZoomRatio005";
            this.menuViewZoomRatio005.Size = new Size(131, 22);
            this.menuViewZoomRatio005.Tag = "5";
            this.menuViewZoomRatio005.Text = "  5% (&1)";
            // 
            // menuViewZoomRatio010
            // 
            this.menuViewZoomRatio010.Name = "menuViewZoomRatio010";
            this.menuViewZoomRatio010.Size = new Size(131, 22);
            this.menuViewZoomRatio010.Tag = "10";
            this.menuViewZoomRatio010.Text = " 10% (&2)";
            // 
            // menuViewZoomRatio025
            // 
            this.menuViewZoomRatio025.Name = "menuViewZoomRatio025";
            this.menuViewZoomRatio025.Size = new Size(131, 22);
            this.menuViewZoomRatio025.Tag = "25";
            this.menuViewZoomRatio025.Text = " 25% (&3)";
            // 
            // menuViewZoomRatio050
            // 
            this.menuViewZoomRatio050.Name = "menuViewZoomRatio050";
            this.menuViewZoomRatio050.Size = new Size(131, 22);
            this.menuViewZoomRatio050.Tag = "50";
            this.menuViewZoomRatio050.Text = " 50% (&4)";
            // 
            // menuViewZoomRatio075
            // 
            this.menuViewZoomRatio075.Name = "menuViewZoomRatio075";
            this.menuViewZoomRatio075.Size = new Size(131, 22);
            this.menuViewZoomRatio075.Tag = "75";
            this.menuViewZoomRatio075.Text = " 75% (&5)";
            // 
            // menuViewZoomRatio100
            // 
            this.menuViewZoomRatio100.Name = "menuViewZoomRatio100";
            this.menuViewZoomRatio100.Size = new Size(131, 22);
            this.menuViewZoomRatio100.Tag = "100";
            this.menuViewZoomRatio100.Text = "100% (&6)";
            // 
            // menuViewZoomRatio200
            // 
            this.menuViewZoomRatio200.Name = "menuViewZoomRatio200";
            this.menuViewZoomRatio200.Size = new Size(131, 22);
            this.menuViewZoomRatio200.Tag = "200";
            this.menuViewZoomRatio200.Text = "200% (&7)";
            // 
            // menuViewZoomRatio300
            // 
            this.menuViewZoomRatio300.Name = "menuViewZoomRatio300";
            this.menuViewZoomRatio300.Size = new Size(131, 22);
            this.menuViewZoomRatio300.Tag = "300";
            this.menuViewZoomRatio300.Text = "300% (&8)";
            // 
            // menuViewZoomRatio400
            // 
            this.menuViewZoomRatio400.Name = "menuViewZoomRatio400";
            this.menuViewZoomRatio400.Size = new Size(131, 22);
            this.menuViewZoomRatio400.Tag = "400";
            this.menuViewZoomRatio400.Text = "400% (&9)";
            // 
            // menuViewZoomRatio600
            // 
            this.menuViewZoomRatio600.Name = "menuViewZoomRatio600";
            this.menuViewZoomRatio600.Size = new Size(131, 22);
            this.menuViewZoomRatio600.Tag = "600";
            this.menuViewZoomRatio600.Text = "600% (&A)";
            // 
            // menuViewZoomFitWidth
            // 
            this.menuViewZoomFitWidth.Name = "menuViewZoomFitWidth";
            this.menuViewZoomFitWidth.Size = new Size(227, 22);
            this.menuViewZoomFitWidth.Text = "用紙幅に合わせて表示(&W)";
            // 
            // menuViewZoomFitHeight
            // 
            this.menuViewZoomFitHeight.Name = "menuViewZoomFitHeight";
            this.menuViewZoomFitHeight.Size = new Size(227, 22);
            this.menuViewZoomFitHeight.Text = "用紙高さに合わせて表示(&H)";
            // 
            // menuViewZoomFitBoth
            // 
            this.menuViewZoomFitBoth.ImageTransparentColor = Color.Magenta;
            this.menuViewZoomFitBoth.Name = "menuViewZoomFitBoth";
            this.menuViewZoomFitBoth.Size = new Size(227, 22);
            this.menuViewZoomFitBoth.Text = "用紙全体の表示(&A)";
            // 
            // menuViewRuler
            // 
            this.menuViewRuler.Name = "menuViewRuler";
            this.menuViewRuler.Size = new Size(227, 22);
            this.menuViewRuler.Text = "ルーラー(&R)";
            // 
            // menuViewGrid
            // 
            this.menuViewGrid.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewGridVisible,
                this.menuViewGridStep});
            this.menuViewGrid.Name = "menuViewGrid";
            this.menuViewGrid.Size = new Size(227, 22);
            this.menuViewGrid.Text = "グリッド(&D)";
            this.menuViewGrid.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            // 
            // menuViewGridVisible
            // 
            this.menuViewGridVisible.Name = "menuViewGridVisible";
            this.menuViewGridVisible.Size = new Size(142, 22);
            this.menuViewGridVisible.Text = "表示する(&V)";
            // 
            // menuViewGridStep
            // 
            this.menuViewGridStep.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewGridStep05,
                this.menuViewGridStep10,
                this.menuViewGridStep20,
                this.menuViewGridStep50});
            this.menuViewGridStep.Name = "menuViewGridStep";
            this.menuViewGridStep.Size = new Size(142, 22);
            this.menuViewGridStep.Text = "間隔(&S)";
            this.menuViewGridStep.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            // 
            // menuViewGridStep05
            // 
            this.menuViewGridStep05.Name = "menuViewGridStep05";
            this.menuViewGridStep05.Size = new Size(139, 22);
            this.menuViewGridStep05.Tag = "5";
            this.menuViewGridStep05.Text = " 5 mm (&1)";
            // 
            // menuViewGridStep10
            // 
            this.menuViewGridStep10.Name = "menuViewGridStep10";
            this.menuViewGridStep10.Size = new Size(139, 22);
            this.menuViewGridStep10.Tag = "10";
            this.menuViewGridStep10.Text = "10 mm (&2)";
            // 
            // menuViewGridStep20
            // 
            this.menuViewGridStep20.Name = "menuViewGridStep20";
            this.menuViewGridStep20.Size = new Size(139, 22);
            this.menuViewGridStep20.Tag = "20";
            this.menuViewGridStep20.Text = "20 mm (&3)";
            // 
            // menuViewGridStep50
            // 
            this.menuViewGridStep50.Name = "menuViewGridStep50";
            this.menuViewGridStep50.Size = new Size(139, 22);
            this.menuViewGridStep50.Tag = "50";
            this.menuViewGridStep50.Text = "50 mm (&4)";
            // 
            // menuViewGuideBar
            // 
            this.menuViewGuideBar.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewGuideAdd,
                this.menuViewGuideDelete});
            this.menuViewGuideBar.Name = "menuViewGuideBar";
            this.menuViewGuideBar.Size = new Size(227, 22);
            this.menuViewGuideBar.Text = "ガイドバー(&G)";
            this.menuViewGuideBar.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            // 
            // menuViewGuideAdd
            // 
            this.menuViewGuideAdd.Name = "menuViewGuideAdd";
            this.menuViewGuideAdd.Size = new Size(131, 22);
            this.menuViewGuideAdd.Text = "追加(&A)";
            // 
            // menuViewGuideDelete
            // 
            this.menuViewGuideDelete.Name = "menuViewGuideDelete";
            this.menuViewGuideDelete.Size = new Size(131, 22);
            this.menuViewGuideDelete.Text = "全削除(&D)";
            // 
            // menuViewToolBar
            // 
            this.menuViewToolBar.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuViewToolBarTop,
                this.menuViewToolBarTop2,
                this.menuViewToolBarLeft});
            this.menuViewToolBar.Name = "menuViewToolBar";
            this.menuViewToolBar.Size = new Size(227, 22);
            this.menuViewToolBar.Text = "ツールバー(&T)";
            this.menuViewToolBar.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuView_DropDownItemClicked);
            // 
            // menuViewToolBarTop
            // 
            this.menuViewToolBarTop.Name = "menuViewToolBarTop";
            this.menuViewToolBarTop.Size = new Size(213, 22);
            this.menuViewToolBarTop.Text = "標準ツールバー(&T)";
            // 
            // menuViewToolBarTop2
            // 
            this.menuViewToolBarTop2.Name = "menuViewToolBarTop2";
            this.menuViewToolBarTop2.Size = new Size(213, 22);
            this.menuViewToolBarTop2.Text = "レイアウトツールバー(&L)";
            // 
            // menuViewToolBarLeft
            // 
            this.menuViewToolBarLeft.Name = "menuViewToolBarLeft";
            this.menuViewToolBarLeft.Size = new Size(213, 22);
            this.menuViewToolBarLeft.Text = "編集ツールバー(&E)";
            // 
            // menuViewStatusBar
            // 
            this.menuViewStatusBar.Name = "menuViewStatusBar";
            this.menuViewStatusBar.Size = new Size(227, 22);
            this.menuViewStatusBar.Text = "ステータスバー(&B)";
            // 
            // menuImport
            // 
            this.menuImport.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuImportText,
                this.menuImportImage,
                this.menuImportFigure,
                this.menuImportTypeAlign,
                this.menuImportQrCode,
                this.menuImportDate});
            this.menuImport.Name = "menuImport";
            this.menuImport.Size = new Size(59, 22);
            this.menuImport.Text = "挿入(&I)";
            this.menuImport.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuImport_DropDownItemClicked);
            this.menuImport.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuImportText
            // 
            this.menuImportText.Image = global::WidePrint.Properties.Resources.toolEditText;
            this.menuImportText.Name = "menuImportText";
            this.menuImportText.Size = new Size(152, 22);
            this.menuImportText.Text = "テキスト(&T)";
            // 
            // menuImportImage
            // 
            this.menuImportImage.Image = global::WidePrint.Properties.Resources.toolEditImage;
            this.menuImportImage.Name = "menuImportImage";
            this.menuImportImage.Size = new Size(152, 22);
            this.menuImportImage.Text = "イメージ(&I)...";
            // 
            // menuImportFigure
            // 
            this.menuImportFigure.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuImportFigureLine,
                this.menuImportFigureRectangle,
                this.menuImportFigureEllipse,
                this.menuImportFigurePolygon,
                this.menuImportFigureArc,
                this.menuImportFigurePolyLine,
                this.menuImportFigureFreeLine,
                this.menuImportFigurePolyBezier});
            this.menuImportFigure.Name = "menuImportFigure";
            this.menuImportFigure.Size = new Size(152, 22);
            this.menuImportFigure.Text = "図形(&F)";
            this.menuImportFigure.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuImport_DropDownItemClicked);
            // 
            // menuImportFigureLine
            // 
            this.menuImportFigureLine.Image = global::WidePrint.Properties.Resources.toolEditLine;
            this.menuImportFigureLine.Name = "menuImportFigureLine";
            this.menuImportFigureLine.Size = new Size(136, 22);
            this.menuImportFigureLine.Text = "直線";
            // 
            // menuImportFigureRectangle
            // 
            this.menuImportFigureRectangle.Image = global::WidePrint.Properties.Resources.toolEditRectangle;
            this.menuImportFigureRectangle.Name = "menuImportFigureRectangle";
            this.menuImportFigureRectangle.Size = new Size(136, 22);
            this.menuImportFigureRectangle.Text = "矩形";
            // 
            // menuImportFigureEllipse
            // 
            this.menuImportFigureEllipse.Image = global::WidePrint.Properties.Resources.toolEditEllipse;
            this.menuImportFigureEllipse.Name = "menuImportFigureEllipse";
            this.menuImportFigureEllipse.Size = new Size(136, 22);
            this.menuImportFigureEllipse.Text = "円形";
            // 
            // menuImportFigurePolygon
            // 
            this.menuImportFigurePolygon.Image = global::WidePrint.Properties.Resources.toolEditPolygon;
            this.menuImportFigurePolygon.Name = "menuImportFigurePolygon";
            this.menuImportFigurePolygon.Size = new Size(136, 22);
            this.menuImportFigurePolygon.Text = "多角形";
            // 
            // menuImportFigureArc
            // 
            this.menuImportFigureArc.Image = global::WidePrint.Properties.Resources.toolEditArc;
            this.menuImportFigureArc.Name = "menuImportFigureArc";
            this.menuImportFigureArc.Size = new Size(136, 22);
            this.menuImportFigureArc.Text = "円弧";
            // 
            // menuImportFigurePolyLine
            // 
            this.menuImportFigurePolyLine.Image = global::WidePrint.Properties.Resources.toolEditPolyLine;
            this.menuImportFigurePolyLine.Name = "menuImportFigurePolyLine";
            this.menuImportFigurePolyLine.Size = new Size(136, 22);
            this.menuImportFigurePolyLine.Text = "連続直線";
            // 
            // menuImportFigureFreeLine
            // 
            this.menuImportFigureFreeLine.Image = global::WidePrint.Properties.Resources.toolEditFreeLine;
            this.menuImportFigureFreeLine.Name = "menuImportFigureFreeLine";
            this.menuImportFigureFreeLine.Size = new Size(136, 22);
            this.menuImportFigureFreeLine.Text = "自由曲線";
            // 
            // menuImportFigurePolyBezier
            // 
            this.menuImportFigurePolyBezier.Image = global::WidePrint.Properties.Resources.toolEditBezier;
            this.menuImportFigurePolyBezier.Name = "menuImportFigurePolyBezier";
            this.menuImportFigurePolyBezier.Size = new Size(136, 22);
            this.menuImportFigurePolyBezier.Text = "ベジェ曲線";
            // 
            // menuImportTypeAlign
            // 
            this.menuImportTypeAlign.Name = "menuImportTypeAlign";
            this.menuImportTypeAlign.Size = new Size(152, 22);
            this.menuImportTypeAlign.Text = "曲線文字(&Y)";
            // 
            // menuImportQrCode
            // 
            this.menuImportQrCode.Name = "menuImportQrCode";
            this.menuImportQrCode.Size = new Size(152, 22);
            this.menuImportQrCode.Text = "QRコード(&Q)";
            // 
            // menuImportDate
            // 
            this.menuImportDate.Enabled = false;
            this.menuImportDate.Name = "menuImportDate";
            this.menuImportDate.Size = new Size(152, 22);
            this.menuImportDate.Text = "日付(&D)";
            this.menuImportDate.Visible = false;
            // 
            // menuLayout
            // 
            this.menuLayout.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutZOrder,
                this.menuLayoutRotate,
                this.menuLayoutFlip,
                this.menuLayoutCenter,
                this.menuLayoutMove,
                toolStripSeparator12,
                this.menuLayoutLock,
                this.menuLayoutUnlock,
                toolStripSeparator13,
                this.menuLayoutGroup,
                this.menuLayoutUngroup,
                toolStripSeparator14,
                this.menuLayoutInit});
            this.menuLayout.Name = "menuLayout";
            this.menuLayout.Size = new Size(97, 22);
            this.menuLayout.Text = "レイアウト(&L)";
            this.menuLayout.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            this.menuLayout.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuLayoutZOrder
            // 
            this.menuLayoutZOrder.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutZOrderFront,
                this.menuLayoutZOrderForward,
                this.menuLayoutZOrderBackward,
                this.menuLayoutZOrderBack});
            this.menuLayoutZOrder.Name = "menuLayoutZOrder";
            this.menuLayoutZOrder.Size = new Size(264, 22);
            this.menuLayoutZOrder.Text = "重ね順(&Z)";
            this.menuLayoutZOrder.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            // 
            // menuLayoutZOrderFront
            // 
            this.menuLayoutZOrderFront.Image = global::WidePrint.Properties.Resources.toolLayoutFront;
            this.menuLayoutZOrderFront.ImageTransparentColor = Color.Magenta;
            this.menuLayoutZOrderFront.Name = "menuLayoutZOrderFront";
            this.menuLayoutZOrderFront.Size = new Size(142, 22);
            this.menuLayoutZOrderFront.Text = "最前面へ(&R)";
            // 
            // menuLayoutZOrderForward
            // 
            this.menuLayoutZOrderForward.Image = global::WidePrint.Properties.Resources.toolLayoutForword;
            this.menuLayoutZOrderForward.ImageTransparentColor = Color.Magenta;
            this.menuLayoutZOrderForward.Name = "menuLayoutZOrderForward";
            this.menuLayoutZOrderForward.Size = new Size(142, 22);
            this.menuLayoutZOrderForward.Text = "前面へ(&F)";
            // 
            // menuLayoutZOrderBackward
            // 
            this.menuLayoutZOrderBackward.Image = global::WidePrint.Properties.Resources.toolLayoutBackword;
            this.menuLayoutZOrderBackward.ImageTransparentColor = Color.Magenta;
            this.menuLayoutZOrderBackward.Name = "menuLayoutZOrderBackward";
            this.menuLayoutZOrderBackward.Size = new Size(142, 22);
            this.menuLayoutZOrderBackward.Text = "背面へ(&B)";
            // 
            // menuLayoutZOrderBack
            // 
            this.menuLayoutZOrderBack.Image = global::WidePrint.Properties.Resources.toolLayoutBack;
            this.menuLayoutZOrderBack.ImageTransparentColor = Color.Magenta;
            this.menuLayoutZOrderBack.Name = "menuLayoutZOrderBack";
            this.menuLayoutZOrderBack.Size = new Size(142, 22);
            this.menuLayoutZOrderBack.Text = "最背面へ(&A)";
            // 
            // menuLayoutRotate
            // 
            this.menuLayoutRotate.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutRotateRight,
                this.menuLayoutRotateLeft,
                toolStripSeparator15,
                this.menuLayoutRotateCancel});
            this.menuLayoutRotate.Name = "menuLayoutRotate";
            this.menuLayoutRotate.Size = new Size(264, 22);
            this.menuLayoutRotate.Text = "回転(&R)";
            this.menuLayoutRotate.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            // 
            // menuLayoutRotateRight
            // 
            this.menuLayoutRotateRight.Name = "menuLayoutRotateRight";
            this.menuLayoutRotateRight.Size = new Size(156, 22);
            this.menuLayoutRotateRight.Text = "右90度回転(&R)";
            // 
            // menuLayoutRotateLeft
            // 
            this.menuLayoutRotateLeft.Name = "menuLayoutRotateLeft";
            this.menuLayoutRotateLeft.Size = new Size(156, 22);
            this.menuLayoutRotateLeft.Text = "左90度回転(&L)";
            // 
            // menuLayoutRotateCancel
            // 
            this.menuLayoutRotateCancel.Name = "menuLayoutRotateCancel";
            this.menuLayoutRotateCancel.Size = new Size(156, 22);
            this.menuLayoutRotateCancel.Text = "回転の解除(&C)";
            // 
            // menuLayoutFlip
            // 
            this.menuLayoutFlip.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutFlipX,
                this.menuLayoutFlipY});
            this.menuLayoutFlip.Name = "menuLayoutFlip";
            this.menuLayoutFlip.Size = new Size(264, 22);
            this.menuLayoutFlip.Text = "反転(&F)";
            this.menuLayoutFlip.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            // 
            // menuLayoutFlipX
            // 
            this.menuLayoutFlipX.Name = "menuLayoutFlipX";
            this.menuLayoutFlipX.Size = new Size(143, 22);
            this.menuLayoutFlipX.Text = "水平反転(&H)";
            // 
            // menuLayoutFlipY
            // 
            this.menuLayoutFlipY.Name = "menuLayoutFlipY";
            this.menuLayoutFlipY.Size = new Size(143, 22);
            this.menuLayoutFlipY.Text = "垂直反転(&V)";
            // 
            // menuLayoutCenter
            // 
            this.menuLayoutCenter.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutCenterX,
                this.menuLayoutCenterY});
            this.menuLayoutCenter.Name = "menuLayoutCenter";
            this.menuLayoutCenter.Size = new Size(264, 22);
            this.menuLayoutCenter.Text = "配置(&C)";
            this.menuLayoutCenter.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            // 
            // menuLayoutCenterX
            // 
            this.menuLayoutCenterX.Image = global::WidePrint.Properties.Resources.toolLayoutCenterX;
            this.menuLayoutCenterX.ImageTransparentColor = Color.Magenta;
            this.menuLayoutCenterX.Name = "menuLayoutCenterX";
            this.menuLayoutCenterX.Size = new Size(228, 22);
            this.menuLayoutCenterX.Text = "用紙の左右中央に揃える(&C)";
            // 
            // menuLayoutCenterY
            // 
            this.menuLayoutCenterY.Image = global::WidePrint.Properties.Resources.toolLayoutCenterY;
            this.menuLayoutCenterY.ImageTransparentColor = Color.Magenta;
            this.menuLayoutCenterY.Name = "menuLayoutCenterY";
            this.menuLayoutCenterY.Size = new Size(228, 22);
            this.menuLayoutCenterY.Text = "用紙の上下中央に揃える(&M)";
            // 
            // menuLayoutMove
            // 
            this.menuLayoutMove.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuLayoutMoveLeft,
                this.menuLayoutMoveCenterX,
                this.menuLayoutMoveRight,
                this.menuLayoutMoveSpaceX,
                toolStripSeparator16,
                this.menuLayoutMoveTop,
                this.menuLayoutMoveCenterY,
                this.menuLayoutMoveBottom,
                this.menuLayoutMoveSpaceY});
            this.menuLayoutMove.Name = "menuLayoutMove";
            this.menuLayoutMove.Size = new Size(264, 22);
            this.menuLayoutMove.Text = "位置合わせ(&M)";
            this.menuLayoutMove.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuLayout_DropDownItemClicked);
            // 
            // menuLayoutMoveLeft
            // 
            this.menuLayoutMoveLeft.Name = "menuLayoutMoveLeft";
            this.menuLayoutMoveLeft.Size = new Size(215, 22);
            this.menuLayoutMoveLeft.Text = "左端で揃える(&L)";
            // 
            // menuLayoutMoveCenterX
            // 
            this.menuLayoutMoveCenterX.Name = "menuLayoutMoveCenterX";
            this.menuLayoutMoveCenterX.Size = new Size(215, 22);
            this.menuLayoutMoveCenterX.Text = "左右中央で揃える(&C)";
            // 
            // menuLayoutMoveRight
            // 
            this.menuLayoutMoveRight.Name = "menuLayoutMoveRight";
            this.menuLayoutMoveRight.Size = new Size(215, 22);
            this.menuLayoutMoveRight.Text = "右端で揃える(&R)";
            // 
            // menuLayoutMoveSpaceX
            // 
            this.menuLayoutMoveSpaceX.Name = "menuLayoutMoveSpaceX";
            this.menuLayoutMoveSpaceX.Size = new Size(215, 22);
            this.menuLayoutMoveSpaceX.Text = "左右に等間隔で揃える(&H)";
            // 
            // menuLayoutMoveTop
            // 
            this.menuLayoutMoveTop.Name = "menuLayoutMoveTop";
            this.menuLayoutMoveTop.Size = new Size(215, 22);
            this.menuLayoutMoveTop.Text = "上端で揃える(&T)";
            // 
            // menuLayoutMoveCenterY
            // 
            this.menuLayoutMoveCenterY.Name = "menuLayoutMoveCenterY";
            this.menuLayoutMoveCenterY.Size = new Size(215, 22);
            this.menuLayoutMoveCenterY.Text = "上下中央で揃える(&M)";
            // 
            // menuLayoutMoveBottom
            // 
            this.menuLayoutMoveBottom.Name = "menuLayoutMoveBottom";
            this.menuLayoutMoveBottom.Size = new Size(215, 22);
            this.menuLayoutMoveBottom.Text = "下端で揃える(&B)";
            // 
            // menuLayoutMoveSpaceY
            // 
            this.menuLayoutMoveSpaceY.Name = "menuLayoutMoveSpaceY";
            this.menuLayoutMoveSpaceY.Size = new Size(215, 22);
            this.menuLayoutMoveSpaceY.Text = "上下に等間隔で揃える(&V)";
            // 
            // menuLayoutLock
            // 
            this.menuLayoutLock.Image = global::WidePrint.Properties.Resources.toolLayoutLock;
            this.menuLayoutLock.ImageTransparentColor = Color.White;
            this.menuLayoutLock.Name = "menuLayoutLock";
            this.menuLayoutLock.ShortcutKeys = ((Keys)((Keys.Control | Keys.L)));
            this.menuLayoutLock.Size = new Size(264, 22);
            this.menuLayoutLock.Text = "ロック(&L)";
            // 
            // menuLayoutUnlock
            // 
            this.menuLayoutUnlock.Image = global::WidePrint.Properties.Resources.toolLayoutUnLock;
            this.menuLayoutUnlock.ImageTransparentColor = Color.White;
            this.menuLayoutUnlock.Name = "menuLayoutUnlock";
            this.menuLayoutUnlock.ShortcutKeys = ((Keys)(((Keys.Control | Keys.Shift) | Keys.L)));
            this.menuLayoutUnlock.Size = new Size(264, 22);
            this.menuLayoutUnlock.Text = "ロック解除(&K)";
            // 
            // menuLayoutGroup
            // 
            this.menuLayoutGroup.Image = global::WidePrint.Properties.Resources.toolLayoutGroup;
            this.menuLayoutGroup.ImageTransparentColor = Color.Magenta;
            this.menuLayoutGroup.Name = "menuLayoutGroup";
            this.menuLayoutGroup.ShortcutKeys = ((Keys)((Keys.Control | Keys.G)));
            this.menuLayoutGroup.Size = new Size(264, 22);
            this.menuLayoutGroup.Text = "グループ化(&G)";
            // 
            // menuLayoutUngroup
            // 
            this.menuLayoutUngroup.Image = global::WidePrint.Properties.Resources.toolLayoutUnGroup;
            this.menuLayoutUngroup.ImageTransparentColor = Color.Magenta;
            this.menuLayoutUngroup.Name = "menuLayoutUngroup";
            this.menuLayoutUngroup.ShortcutKeys = ((Keys)(((Keys.Control | Keys.Shift) | Keys.G)));
            this.menuLayoutUngroup.Size = new Size(264, 22);
            this.menuLayoutUngroup.Text = "グループ化解除(&U)";
            // 
            // menuLayoutInit
            // 
            this.menuLayoutInit.Name = "menuLayoutInit";
            this.menuLayoutInit.Size = new Size(264, 22);
            this.menuLayoutInit.Text = "標準の比率(&I)";
            // 
            // menuSet
            // 
            this.menuSet.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuPalette,
                this.menuEnvironment});
            this.menuSet.Name = "menuSet";
            this.menuSet.Size = new Size(62, 22);
            this.menuSet.Text = "設定(&S)";
            this.menuSet.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuSet_DropDownItemClicked);
            this.menuSet.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuPalette
            // 
            this.menuPalette.Name = "menuPalette";
            this.menuPalette.Size = new Size(153, 22);
            this.menuPalette.Text = "パレット(&P)...";
            // 
            // menuEnvironment
            // 
            this.menuEnvironment.Name = "menuEnvironment";
            this.menuEnvironment.Size = new Size(153, 22);
            this.menuEnvironment.Text = "環境設定(&E)...";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuHelpTopic,
                this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new Size(75, 22);
            this.menuHelp.Text = "ヘルプ(&H)";
            this.menuHelp.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.menuHelp_DropDownItemClicked);
            this.menuHelp.DropDownOpening += new EventHandler(this.menuStrip1_DropDownOpening);
            // 
            // menuHelpTopic
            // 
            this.menuHelpTopic.Name = "menuHelpTopic";
            this.menuHelpTopic.Size = new Size(191, 22);
            this.menuHelpTopic.Text = "トピックの検索(&H)...";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new Size(191, 22);
            this.menuHelpAbout.Text = "バージョン情報(&A)...";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolFileNew,
                this.toolFileOpen,
                this.toolFileSave,
                toolStripSeparator17,
                this.toolFilePrint,
                toolStripSeparator18,
                this.toolEditUndo,
                this.toolEditRedo,
                toolStripSeparator19,
                this.toolEditCut,
                this.toolEditCopy,
                this.toolEditPaste,
                this.toolEditClear,
                toolStripSeparator20,
                this.toolViewAll,
                this.toolViewEnlarge,
                this.toolViewReduce});
            this.toolStrip1.Location = new Point(3, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(722, 39);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolFileNew
            // 
            this.toolFileNew.AutoSize = false;
            this.toolFileNew.Image = ((Image)(resources.GetObject("toolFileNew.Image")));
            this.toolFileNew.ImageTransparentColor = Color.Magenta;
            this.toolFileNew.Name = "toolFileNew";
            this.toolFileNew.Size = new Size(52, 36);
            this.toolFileNew.Text = "新規";
            this.toolFileNew.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolFileOpen
            // 
            this.toolFileOpen.AutoSize = false;
            this.toolFileOpen.Image = ((Image)(resources.GetObject("toolFileOpen.Image")));
            this.toolFileOpen.ImageTransparentColor = Color.Magenta;
            this.toolFileOpen.Name = "toolFileOpen";
            this.toolFileOpen.Size = new Size(52, 36);
            this.toolFileOpen.Text = "開く";
            this.toolFileOpen.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolFileSave
            // 
            this.toolFileSave.AutoSize = false;
            this.toolFileSave.Image = ((Image)(resources.GetObject("toolFileSave.Image")));
            this.toolFileSave.ImageTransparentColor = Color.Magenta;
            this.toolFileSave.Name = "toolFileSave";
            this.toolFileSave.Size = new Size(52, 36);
            this.toolFileSave.Text = "保存";
            this.toolFileSave.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolFilePrint
            // 
            this.toolFilePrint.AutoSize = false;
            this.toolFilePrint.Image = ((Image)(resources.GetObject("toolFilePrint.Image")));
            this.toolFilePrint.ImageTransparentColor = Color.Magenta;
            this.toolFilePrint.Name = "toolFilePrint";
            this.toolFilePrint.Size = new Size(52, 36);
            this.toolFilePrint.Text = "印刷";
            this.toolFilePrint.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditUndo
            // 
            this.toolEditUndo.AutoSize = false;
            this.toolEditUndo.Image = global::WidePrint.Properties.Resources.toolMainUndo;
            this.toolEditUndo.ImageTransparentColor = Color.Magenta;
            this.toolEditUndo.Name = "toolEditUndo";
            this.toolEditUndo.Size = new Size(54, 36);
            this.toolEditUndo.Text = "元に戻す";
            this.toolEditUndo.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditRedo
            // 
            this.toolEditRedo.AutoSize = false;
            this.toolEditRedo.Image = global::WidePrint.Properties.Resources.toolMainRedo;
            this.toolEditRedo.ImageTransparentColor = Color.Magenta;
            this.toolEditRedo.Name = "toolEditRedo";
            this.toolEditRedo.Size = new Size(54, 36);
            this.toolEditRedo.Text = "やり直す";
            this.toolEditRedo.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditCut
            // 
            this.toolEditCut.AutoSize = false;
            this.toolEditCut.Image = ((Image)(resources.GetObject("toolEditCut.Image")));
            this.toolEditCut.ImageTransparentColor = Color.Magenta;
            this.toolEditCut.Name = "toolEditCut";
            this.toolEditCut.Size = new Size(54, 36);
            this.toolEditCut.Text = "切り取り";
            this.toolEditCut.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditCopy
            // 
            this.toolEditCopy.AutoSize = false;
            this.toolEditCopy.Image = ((Image)(resources.GetObject("toolEditCopy.Image")));
            this.toolEditCopy.ImageTransparentColor = Color.Magenta;
            this.toolEditCopy.Name = "toolEditCopy";
            this.toolEditCopy.Size = new Size(52, 36);
            this.toolEditCopy.Text = "コピー";
            this.toolEditCopy.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditPaste
            // 
            this.toolEditPaste.AutoSize = false;
            this.toolEditPaste.Image = ((Image)(resources.GetObject("toolEditPaste.Image")));
            this.toolEditPaste.ImageTransparentColor = Color.Magenta;
            this.toolEditPaste.Name = "toolEditPaste";
            this.toolEditPaste.Size = new Size(54, 36);
            this.toolEditPaste.Text = "貼り付け";
            this.toolEditPaste.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolEditClear
            // 
            this.toolEditClear.AutoSize = false;
            this.toolEditClear.Image = global::WidePrint.Properties.Resources.toolMainDelete;
            this.toolEditClear.ImageTransparentColor = Color.White;
            this.toolEditClear.Name = "toolEditClear";
            this.toolEditClear.Size = new Size(52, 36);
            this.toolEditClear.Text = "削除";
            this.toolEditClear.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolViewAll
            // 
            this.toolViewAll.AutoSize = false;
            this.toolViewAll.Image = global::WidePrint.Properties.Resources.toolMainViewAll;
            this.toolViewAll.ImageTransparentColor = Color.Magenta;
            this.toolViewAll.Name = "toolViewAll";
            this.toolViewAll.Size = new Size(54, 36);
            this.toolViewAll.Text = "全体表示";
            this.toolViewAll.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolViewEnlarge
            // 
            this.toolViewEnlarge.AutoSize = false;
            this.toolViewEnlarge.Image = global::WidePrint.Properties.Resources.toolMainEnlarge;
            this.toolViewEnlarge.ImageTransparentColor = Color.Magenta;
            this.toolViewEnlarge.Name = "toolViewEnlarge";
            this.toolViewEnlarge.Size = new Size(52, 36);
            this.toolViewEnlarge.Text = "拡大";
            this.toolViewEnlarge.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolViewReduce
            // 
            this.toolViewReduce.AutoSize = false;
            this.toolViewReduce.Image = global::WidePrint.Properties.Resources.toolMainReduce;
            this.toolViewReduce.ImageTransparentColor = Color.Magenta;
            this.toolViewReduce.Name = "toolViewReduce";
            this.toolViewReduce.Size = new Size(52, 36);
            this.toolViewReduce.Text = "縮小";
            this.toolViewReduce.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = DockStyle.None;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
                this.toolLayoutZOrderFront,
                this.toolLayoutZOrderForward,
                this.toolLayoutZOrderBackward,
                this.toolLayoutZOrderBack,
                this.toolStripSeparator1,
                this.toolLayoutCenterX,
                this.toolLayoutCenterY,
                this.toolStripSeparator2,
                this.toolLayoutGroup,
                this.toolLayoutUngroup,
                this.toolStripSeparator3,
                this.toolLayoutLock,
                this.toolLayoutUnlock});
            this.toolStrip3.Location = new Point(3, 65);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(610, 39);
            this.toolStrip3.TabIndex = 2;
            this.toolStrip3.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip3_ItemClicked);
            // 
            // toolLayoutZOrderFront
            // 
            this.toolLayoutZOrderFront.AutoSize = false;
            this.toolLayoutZOrderFront.Image = global::WidePrint.Properties.Resources.toolLayoutFront;
            this.toolLayoutZOrderFront.ImageTransparentColor = Color.Magenta;
            this.toolLayoutZOrderFront.Name = "toolLayoutZOrderFront";
            this.toolLayoutZOrderFront.Size = new Size(54, 36);
            this.toolLayoutZOrderFront.Text = "最前面へ";
            this.toolLayoutZOrderFront.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutZOrderFront.ToolTipText = "最前面へ";
            // 
            // toolLayoutZOrderForward
            // 
            this.toolLayoutZOrderForward.AutoSize = false;
            this.toolLayoutZOrderForward.Image = global::WidePrint.Properties.Resources.toolLayoutForword;
            this.toolLayoutZOrderForward.ImageTransparentColor = Color.Magenta;
            this.toolLayoutZOrderForward.Name = "toolLayoutZOrderForward";
            this.toolLayoutZOrderForward.Size = new Size(52, 36);
            this.toolLayoutZOrderForward.Text = "前面へ";
            this.toolLayoutZOrderForward.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutZOrderForward.ToolTipText = "前面へ";
            // 
            // toolLayoutZOrderBackward
            // 
            this.toolLayoutZOrderBackward.AutoSize = false;
            this.toolLayoutZOrderBackward.Image = global::WidePrint.Properties.Resources.toolLayoutBackword;
            this.toolLayoutZOrderBackward.ImageTransparentColor = Color.Magenta;
            this.toolLayoutZOrderBackward.Name = "toolLayoutZOrderBackward";
            this.toolLayoutZOrderBackward.Size = new Size(52, 36);
            this.toolLayoutZOrderBackward.Text = "背面へ";
            this.toolLayoutZOrderBackward.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolLayoutZOrderBack
            // 
            this.toolLayoutZOrderBack.AutoSize = false;
            this.toolLayoutZOrderBack.Image = global::WidePrint.Properties.Resources.toolLayoutBack;
            this.toolLayoutZOrderBack.ImageTransparentColor = Color.Magenta;
            this.toolLayoutZOrderBack.Name = "toolLayoutZOrderBack";
            this.toolLayoutZOrderBack.Size = new Size(54, 36);
            this.toolLayoutZOrderBack.Text = "最背面へ";
            this.toolLayoutZOrderBack.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutZOrderBack.ToolTipText = "最背面へ";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 39);
            // 
            // toolLayoutCenterX
            // 
            this.toolLayoutCenterX.AutoSize = false;
            this.toolLayoutCenterX.Image = global::WidePrint.Properties.Resources.toolLayoutCenterX;
            this.toolLayoutCenterX.ImageTransparentColor = Color.Magenta;
            this.toolLayoutCenterX.Name = "toolLayoutCenterX";
            this.toolLayoutCenterX.Size = new Size(54, 36);
            this.toolLayoutCenterX.Text = "左右中央";
            this.toolLayoutCenterX.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutCenterX.ToolTipText = "用紙の左右中央に揃える";
            // 
            // toolLayoutCenterY
            // 
            this.toolLayoutCenterY.AutoSize = false;
            this.toolLayoutCenterY.Image = global::WidePrint.Properties.Resources.toolLayoutCenterY;
            this.toolLayoutCenterY.ImageTransparentColor = Color.Magenta;
            this.toolLayoutCenterY.Name = "toolLayoutCenterY";
            this.toolLayoutCenterY.Size = new Size(54, 36);
            this.toolLayoutCenterY.Text = "上下中央";
            this.toolLayoutCenterY.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutCenterY.ToolTipText = "用紙の上下中央に揃える";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 39);
            // 
            // toolLayoutGroup
            // 
            this.toolLayoutGroup.AutoSize = false;
            this.toolLayoutGroup.Image = global::WidePrint.Properties.Resources.toolLayoutGroup;
            this.toolLayoutGroup.ImageTransparentColor = Color.Magenta;
            this.toolLayoutGroup.Name = "toolLayoutGroup";
            this.toolLayoutGroup.Size = new Size(65, 36);
            this.toolLayoutGroup.Text = "グループ化";
            this.toolLayoutGroup.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutGroup.ToolTipText = "グループ化";
            // 
            // toolLayoutUngroup
            // 
            this.toolLayoutUngroup.AutoSize = false;
            this.toolLayoutUngroup.Image = global::WidePrint.Properties.Resources.toolLayoutUnGroup;
            this.toolLayoutUngroup.ImageTransparentColor = Color.Magenta;
            this.toolLayoutUngroup.Name = "toolLayoutUngroup";
            this.toolLayoutUngroup.Size = new Size(78, 36);
            this.toolLayoutUngroup.Text = "グループ解除";
            this.toolLayoutUngroup.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutUngroup.ToolTipText = "グループ化解除";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 39);
            // 
            // toolLayoutLock
            // 
            this.toolLayoutLock.AutoSize = false;
            this.toolLayoutLock.Image = global::WidePrint.Properties.Resources.toolLayoutLock;
            this.toolLayoutLock.ImageTransparentColor = Color.Transparent;
            this.toolLayoutLock.Name = "toolLayoutLock";
            this.toolLayoutLock.Size = new Size(52, 36);
            this.toolLayoutLock.Text = "ロック";
            this.toolLayoutLock.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutLock.ToolTipText = "ロック";
            // 
            // toolLayoutUnlock
            // 
            this.toolLayoutUnlock.AutoSize = false;
            this.toolLayoutUnlock.Image = global::WidePrint.Properties.Resources.toolLayoutUnLock;
            this.toolLayoutUnlock.ImageTransparentColor = Color.Transparent;
            this.toolLayoutUnlock.Name = "toolLayoutUnlock";
            this.toolLayoutUnlock.Size = new Size(65, 36);
            this.toolLayoutUnlock.Text = "ロック解除";
            this.toolLayoutUnlock.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolLayoutUnlock.ToolTipText = "ロック解除";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(992, 686);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "ワイドぷりんと NEO";
            this.Load += new EventHandler(this.MainForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.MainForm_HelpRequested);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Builds the controls only. The EditControl, window geometry and license flag are set up
        /// later in MainForm_Load, so _editControl stays null until the form loads.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        #region 記述要素

        /// <summary>
        /// Runs on the UI thread before the window first appears, in this order: splash, geometry,
        /// editor, print button, license flag. The last two steps use _editControl, so they must
        /// stay after the editor is created.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The splash stays up for 200 passes of a 10 ms sleep, at least 2 seconds in all.
            // DoEvents keeps the message loop running so the splash repaints during the wait; this
            // also lets other queued messages for this form be handled.
            SplashScreen sform = new SplashScreen();
            // Refresh paints the splash at once, so it is visible before the first pass of the
            // wait loop.
            sform.Show();
            sform.Refresh();
            // Load runs before the form is shown, so the main window stays hidden for the whole
            // loop and appears only after Load returns.
            for (int iLoop = 0; iLoop < 200; iLoop++)
            {
                sform.ProgressMsg = "準備中････";
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The splash is closed and disposed before the geometry is applied, so it is already
            // gone when Activate raises the main window.
            sform.Close();
            sform.Dispose();

            // Once the splash is closed, Activate brings the main window back to the foreground.
            Activate();
            // メインアプリケーションのレジストリから，ウィンドウのサイズ，位置を取得して
            // 前回起動時のウィンドウのサイズ，位置を復元する．
            int width;
            int height;
            int locx;
            int locy;
            // The value is read as a string array holding X, Y, width and height in that order, as
            // MainForm_FormClosing writes it. A missing value, or one of another type, gives null
            // and the default geometry. The section name "Setteings" must stay spelled exactly as
            // in MainForm_FormClosing, or the saved values are not found.
            String[] str = RegistryTool.GetProfileObject("Setteings", "WindowPos", null) as String[];
            // stw stays Normal on the default path. The minimized check below can therefore only
            // fire for a stored state.
            FormWindowState stw = FormWindowState.Normal;
            if (str == null)
            {
                // The default geometry is 90% of the primary screen, centred. On a 1920×1080
                // screen that gives 1728×972 at (96, 54).
                int w = Screen.PrimaryScreen.Bounds.Width;
                int h = Screen.PrimaryScreen.Bounds.Height;
                // The casts truncate. On a 1366-pixel-wide screen, 1229.4 becomes 1229, and locx
                // is (1366 - 1229) / 2 = 68 by integer division.
                width = (int)(w * 0.9);
                height = (int)(h * 0.9);
                locx = (w - width) / 2;
                locy = (h - height) / 2;
            }
            else
            {
                // Expects at least four entries that parse as integers; Convert.ToInt32 and the
                // indexing throw otherwise.
                locx = Convert.ToInt32(str[0]);
                locy = Convert.ToInt32(str[1]);
                width = Convert.ToInt32(str[2]);
                height = Convert.ToInt32(str[3]);
                // The state is read only when a position was stored; it was written as an int and
                // is unboxed back into the enum. Only Minimized is acted on below, and WindowState
                // itself is never set here. A form closed maximized therefore reopens in the
                // normal state, with the size it had at closing.
                stw = (FormWindowState)RegistryTool.GetProfileObject("Setteings", "WindowState", FormWindowState.Normal);
            }

            // A window closed while minimized reports an off-screen location (Windows uses
            // -32000). Its saved position and size are therefore discarded in favour of the
            // centred default.
            if (stw == FormWindowState.Minimized)
            {
                // The same 90% centred geometry as the no-value path, recomputed from the current
                // primary screen, so a window closed minimized reopens as on a first start.
                int w = Screen.PrimaryScreen.Bounds.Width;
                int h = Screen.PrimaryScreen.Bounds.Height;
                width = (int)(w * 0.9);
                height = (int)(h * 0.9);
                locx = (w - width) / 2;
                locy = (h - height) / 2;
            }

            // These values take effect because StartPosition is Manual in InitializeComponent.
            // Otherwise Windows would pick the location.
            Size = new Size(width, height);
            // Size is assigned before Location. Apart from the minimized case above, the stored
            // point and size are used exactly as read.
            Location = new Point(locx, locy);

            // 編集コントロールをコントロールパネルに配置する．
            menuStrip1.Dock = DockStyle.Top;
            
            // 編集コントロールの設定
            if (_editControl == null)
            {
                // The editor is created only once. The null check keeps a repeated Load from
                // adding a second one to the panel.
                _editControl = new EditControl();

                // If the new control reports IsDisposed, the form closes without attaching
                // handlers or adding the control. The remaining Load steps, including the license
                // check, are then skipped by the return.
                if ((_editControl == null) || (_editControl.IsDisposed))
                {
                    _editControl = null;
                    Close();
                    return;
                }

                // Fill makes the editor take the whole ContentPanel between the toolstrip panels,
                // so it resizes with the window.
                _editControl.Dock = DockStyle.Fill;
                // The six handlers are attached before the control joins the panel and are never
                // detached. MainForm_FormClosed disposes the control instead.
                _editControl.ToolEventChanged += _editControl_ToolEventChanged;
                _editControl.ViewMouseMove += _editControl_ViewMouseMove;
                _editControl.ZoomRatioChanged += _editControl_ZoomRatioChanged;
                // ZoomRatioChanged and EditStateChanged keep the split-button text and the toolbar
                // enabled states current between menu openings. ToolEventChanged keeps the edit
                // toolbar's checks current.
                _editControl.EditStateChanged += _editControl_EditStateChanged;
                _editControl.ViewMouseDragOver += _editControl_ViewMouseDragOver;
                _editControl.ViewFocusedOff += _editControl_ViewFocusedOff;
                // The content panel now holds the control, so closing must remove it there before
                // disposing it, as MainForm_FormClosed does.
                toolStripContainer1.ContentPanel.Controls.Add(_editControl);
            }

            // The print toolbar button's Enabled is set only here, not on later state changes. The
            // File menu items are refreshed each time that menu opens.
            toolFilePrint.Enabled = _editControl.CanPrint();

            // ライセンス形態の確認と保存ファイルの存在＆内容の整合性チェック
            _editControl.IsLicensedVersion = IsLicensed();
        }

        /// <summary>
        /// フォームを閉じる前の処理
        /// </summary>
        /// <param name="e">System.Windows.Forms.FormClosingEventArgs</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CheckDocumentSave decides whether closing may go on. When it returns false, the
            // close is cancelled and the window geometry is not written.
            if (_editControl.CheckDocumentSave())
            {
                // ウィンドウの位置，サイズ，状態をレジストリへ保存
                String[] str = { Location.X.ToString(), 
                                 Location.Y.ToString(), 
                                 Size.Width.ToString(), 
                                 Size.Height.ToString() };
                // The section and key names must match those MainForm_Load reads. Location and
                // Size are taken as they are at this moment, including the off-screen values of a
                // minimized window, which Load discards.
                RegistryTool.WriteProfileObject("Setteings", "WindowPos", str);
                // For a maximized window, the Location and Size read above are its maximized
                // bounds rather than RestoreBounds. Those bounds are what the next Load applies in
                // the normal state.
                FormWindowState st = WindowState;
                // Stored as an int; MainForm_Load casts it back to FormWindowState.
                RegistryTool.WriteProfileObject("Setteings", "WindowState", (int)st);
            }
            else
            {
                // Cancelling keeps the form open, and FormClosed does not run. The editor stays
                // alive and the registry keeps its earlier values.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// メインフォーム終了通知処理
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したシステム</param>
        /// <param name="e">System.Windows.Forms.FormClosedEventArgs</param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The control is removed from the panel before it is disposed, so the panel no longer
            // holds a disposed child.
            toolStripContainer1.ContentPanel.Controls.Clear();
            // The null and IsDisposed checks cover a Load that closed the form before the editor
            // existed, and a control that was already disposed elsewhere.
            if (_editControl != null)
            {
                if (!_editControl.IsDisposed)
                {
                    _editControl.Dispose();
                }
                // Clearing the field drops the form's last reference to the control. Any later
                // handler that reaches _editControl would then throw.
                _editControl = null;
            }
        }




        // メインメニュー=>「ファイル」

        /// <summary>
        /// メインメニュー「ファイル」=>「ドロップダウン項目処理」
        /// <para>キーボードショートカットメニュー</para>
        /// <para>「Ctrl+N」，</para>
        /// <para>「Ctrl+O」，</para>
        /// <para>「Ctrl+S，</para>
        /// <para>「Ctrl+P」.</para>
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「ファイル」=>「ドロップダウン項目処理」で
        /// <para>（ファイルの新規作成処理，</para>
        /// <para>（ファイルを開く処理，</para>
        /// <para>（ファイルの上書き処理，</para>
        /// <para>（ファイルを名前を付けて保存する処理，</para>
        /// <para>（ファイルを印刷処理，</para>
        /// <para>（アプリケーション終了処理）</para></param>
        private void menuFile_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「ファイル」のドロップダウン項目処理
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            // Separators and other non-menu items give null here and are ignored.
            if (item != null)
            {
                // メインメニュー「ファイル」のドロップダウン項目のクリック
                // イベント後，ドロップダウンを閉じる
                if (sender == this.menuFile)
                {
                    // The dropdown closes before the command runs, so dialogs opened by FileOpen,
                    // FileSaveAs, Print or PageSetup do not appear above an open menu.
                    menuFile.HideDropDown();

                    // Items are compared by reference, so changing an item's Text or Name has no
                    // effect on dispatch. A new File item needs its own branch here.
                    if (item == menuFileNew)
                    {
                        _editControl.FileNew();
                    }
                    else if (item == menuFileOpen)
                    {
                        _editControl.FileOpen();
                    }
                    else if (item == menuFileSave)
                    {
                        _editControl.FileSave();
                    }
                    else if (item == menuFileSaveAs)
                    {
                        _editControl.FileSaveAs();
                    }
                    else if (item == menuFilePrint)
                    {
                        _editControl.Print();
                    }
                    else if (item == menuFilePageSetup)
                    {
                        _editControl.PageSetup();
                    }
                    else if (item == menuFileExit)
                    {
                        // ドキュメントの保存処理
                        if (!(_editControl.CheckDocumentSave())) return;

                        // Undo／Redoバッファーを開放する．
                        _editControl.ResetUndoRedo();

                        // 編集コントロールのドキュメント保存フラグを更新する．
                        _editControl.SetModified(false);
                        // Close runs MainForm_FormClosing, which calls CheckDocumentSave a second
                        // time. By then SetModified(false) has already been applied.
                        Close();
                    }
                }
            }
        }




        // メインメニュー=>「編集」

        /// <summary>
        /// メインメニュー「編集」=>「ドロップダウン項目処理」
        /// <para>キーボードショートカットメニュー</para>
        /// <para>「Ctrl+Z」（元に戻す，</para>
        /// <para>「Ctrl+Y」（やり直し）</para>
        /// <para>「Ctrl+X」（切り取り，</para>
        /// <para>「Ctrl+C」（コピー，</para>
        /// <para>「Ctrl+V」（貼り付け，</para>
        /// <para>「Ctrl+A」（すべて選択，）．</para>
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「編集」=>「ドロップダウン項目処理」で
        /// <para>（元に戻す処理，</para>
        /// <para>（やり直す処理，</para>
        /// <para>（切り取る処理，</para>
        /// <para>（コピーする処理，</para>
        /// <para>（貼り付ける処理，</para>
        /// <para>（選択されているオブジェクトを削除する処理，</para>
        /// <para>（全オブジェクトを選択する処理，</para>
        /// <para>（選択を解除する処理）</para></param>
        private void menuEdit_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「編集」のドロップダウン項目処理
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // メインメニュー「編集」のドロップダウン項目のクリック
                // イベント後，ドロップダウンを閉じる
                if (sender == this.menuEdit)
                {
                    menuEdit.HideDropDown();

                    // Shortcut keys such as Ctrl+Z arrive here as clicks on their item, so
                    // keyboard and mouse take the same branch.
                    if (item == menuEditUndo)
                    {
                        _editControl.Undo();
                    }
                    else if (item == menuEditRedo)
                    {
                        _editControl.Redo();
                    }
                    else if (item == menuEditCut)
                    {
                        _editControl.Cut();
                    }
                    else if (item == menuEditCopy)
                    {
                        _editControl.Copy();
                    }
                    else if (item == menuEditPaste)
                    {
                        _editControl.Paste();
                    }
                    else if (item == menuEditClear)
                    {
                        // menuEditClear only displays "Delete" through ShortcutKeyDisplayString
                        // and has no ShortcutKeys value. The Delete key therefore does not reach
                        // this branch through the menu.
                        _editControl.Delete();
                    }
                    else if (item == menuEditSelectAll)
                    {
                        _editControl.SelectAll();
                    }
                    else if (item == menuEditSelectCancel)
                    {
                        _editControl.SelectCancel();
                    }
                }
            }
        }





        // メインメニュー=>「表示」

        /// <summary>
        /// メインメニュー「表示」=>「ドロップダウン項目処理」
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「表示」=>「ドロップダウン項目処理」で
        /// <para>（ズーム倍率の設定，</para>
        /// <para>（用紙幅に合わせて表示処理，</para>
        /// <para>（用紙全体の表示処理，</para>
        /// <para>（用紙高さに合わせて表示処理，</para>
        /// <para>（ルーラーの表示ON/OFF処理，</para>
        /// <para>（グリッドの表示ON/OFF処理，</para>
        /// <para>（グリッドの間隔設定，</para>
        /// <para>（ガイドバーにガイド線の追加処理，</para>
        /// <para>（ガイドバーのガイド線を全て削除する処理，</para>
        /// <para>（標準ツールバーの表示ON/OFF処理，</para>
        /// <para>（編集ツールバーの表示ON/OFF処理，</para>
        /// <para>（レイアウトツールバーの表示ON/OFF処理，</para>
        /// <para>（ステータスバーの表示ON/OFF処理，</para>
        /// </param>
        private void menuView_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「表示」のドロップダウン項目処理
 
            // ドロップダウン項目の識別
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            // The dropdown is hidden before sender is tested because this one handler is attached
            // to menuView and to five of its submenus. Every click it receives closes the whole
            // View menu.
            if (item != null)
            {
                // メインメニュー「表示」のドロップダウン項目のクリック
                // イベント後，ドロップダウンを閉じる
                menuView.HideDropDown();

                // メインメニュー「表示」=>「ズーム倍率」のドロップダウン項目処理
                // 項目のタグからズーム倍率を取得する
                if (sender == this.menuViewZoom)
                {
                    // Every zoom item carries a Tag holding a whole percentage from "5" to "600".
                    // item.Tag must not be null, or ToString throws. For example, "75" becomes a
                    // ZoomRatio of 75.0.
                    String sval = item.Tag.ToString();
                    if (!string.IsNullOrEmpty(sval))
                    {
                        // ZoomRatio uses the same percent units as the Tag, so no scaling is
                        // applied.
                        _editControl.ZoomRatio = Convert.ToDouble(sval);
                    }
                }
                // メインメニュー「表示」のドロップダウン項目処理
                else if (sender == this.menuView)
                {
                    // メインメニュー「表示」=>「用紙幅に合わせて表示」を選択
                    if (item == menuViewZoomFitWidth)
                    {
                        // Setting ZoomType hands the ratio choice to the editor. On the next
                        // opening the matching fit item is checked and every ratio item is
                        // cleared.
                        _editControl.ZoomType = ZoomType.FitWidth;
                    }

                    // メインメニュー「表示」=>「用紙高さに合わせて表示」を選択
                    else if (item == menuViewZoomFitHeight)
                    {
                        _editControl.ZoomType = ZoomType.FitHeight;
                    }

                    // メインメニュー「表示」=>「用紙全体の表示」を選択
                    else if (item == menuViewZoomFitBoth)
                    {
                        // The split button's 用紙全体の表示 item and the 全体表示 toolbar button both reach
                        // this branch through PerformClick.
                        _editControl.ZoomType = ZoomType.FitBoth;
                    }

                    // メインメニュー「表示」=>「ステータスバー」を選択
                    // アプリケーションのステータスバー表示・不表示の切替
                    else if (item == menuViewStatusBar)
                    {
                        // The bar checks are not set here. menuStrip1_DropDownOpening copies each
                        // bar's Visible into its item on the next opening.
                        statusStrip1.Visible = !statusStrip1.Visible;
                    }

                    // メインメニュー「表示」=>「ルーラー」を選択
                    // 編集コントロールのルーラー表示・不表示の切替
                    else if (item == menuViewRuler)
                    {
                        // The toggle reads the editor's current value, so the check shown on the
                        // next opening always follows the editor, not a flag kept on this form.
                        _editControl.RulerVisible = !_editControl.RulerVisible;
                    }
                }

                else if (sender == this.menuViewToolBar)
                {
                    // メインメニュー「表示」>「ツールバー」
                    // => ドロップダウン項目「標準ツールバー」を選択
                    // アプリケーションのツールバー表示・不表示の切替
                    if (item == menuViewToolBarTop)
                    {
                        // Each toolbar item flips its strip's Visible. Nothing here saves these
                        // choices, so every strip starts with the Visible value
                        // InitializeComponent leaves it.
                        toolStrip1.Visible = !toolStrip1.Visible;
                    }

                    // メインメニュー「表示」>「ツールバー」
                    // => ドロップダウン項目「編集ツールバー」を選択
                    // アプリケーションのツールバー表示・不表示の切替
                    else if (item == menuViewToolBarLeft)
                    {
                        // Visible and LeftToolStripPanelVisible are each flipped from their own
                        // current value. They stay in step only while nothing else changes either
                        // one.
                        toolStrip2.Visible = !toolStrip2.Visible;
                        // Mono does not map the left panel again once a layout emptied it; it holds only this strip, so it is hidden and shown with it.
                        toolStripContainer1.LeftToolStripPanelVisible = !toolStripContainer1.LeftToolStripPanelVisible;
                    }

                    // メインメニュー「表示」>「ツールバー」
                    // => ドロップダウン項目「レイアウトツールバー」を選択
                    // アプリケーションのツールバー表示・不表示の切替
                    else if (item == menuViewToolBarTop2)
                    {
                        toolStrip3.Visible = !toolStrip3.Visible;
                    }
                }

                // メインメニュー「表示」>「グリッド」のドロップダウン項目処理
                else if (sender == this.menuViewGrid)
                {
                    // メインメニュー「表示」>「グリッド」
                    // => ドロップダウン項目「表示する」を選択
                    // 編集コントロールのグリッド表示・不表示の切替
                    if (item == menuViewGridVisible)
                    {
                        // Hiding the grid also disables the 間隔 submenu the next time the View menu
                        // opens, while GridStep itself keeps its value.
                        _editControl.GridVisible = !_editControl.GridVisible;
                    }
                }

                // メインメニュー「表示」>「グリッド」>「間隔」のドロップダウン項目処理
                else if (sender == this.menuViewGridStep)
                {
                    // 項目のタグからグリッド間隔を取得する
                    String sval = item.Tag.ToString();
                    // For example, the item tagged "20" sets GridStep to 20.0. On the next
                    // opening, that step is formatted back to "20" to decide which item shows a
                    // check.
                    if (!string.IsNullOrEmpty(sval))
                    {
                        // Grid steps come from the Tags "5", "10", "20" and "50", the millimetre
                        // values shown in the item texts.
                        _editControl.GridStep = Convert.ToDouble(sval);
                    }
                }

                // メインメニュー「表示」>「ガイドバー」のドロップダウン項目処理
                else if (sender == this.menuViewGuideBar)
                {
                    // メインメニュー「表示」>「ガイドバー」
                    // => ドロップダウン項目「追加」を選択
                    // 編集コントロールのガイドバーにガイドラインの追加
                    if (item == menuViewGuideAdd)
                    {
                        _editControl.GuideAdd();
                    }

                    // メインメニュー「表示」>「ガイドバー」
                    // => ドロップダウン項目「全削除」を選択
                    // 編集コントロールのガイドラインの削除
                    else if (item == menuViewGuideDelete)
                    {
                        // 全削除 is enabled on opening only while IsGuideBar is true, so this branch
                        // runs only when the editor reported a guide bar at that moment.
                        _editControl.GuideDelete();
                    }
                }
            }
        }




        // メインメニュー=>「挿入」

        /// <summary>
        /// メインメニュー「挿入」=>「ドロップダウン項目処理」
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「挿入」=>「ドロップダウン項目処理」で
        /// 選択されたツールを編集コントロールに通知する</param>
        private void menuImport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「挿入」のドロップダウン項目処理
 
            // ドロップダウン項目の識別
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // par stays null on every menu path, while the toolbar's Select button passes the
                // toolbar itself. ev stays Select for any item not matched below.
                object par = null;
                ToolEvent ev = ToolEvent.Select;
                // メインメニュー「挿入」のドロップダウン項目処理
                if (sender == this.menuImport)
                {
                    // メインメニュー「挿入」のドロップダウン項目のクリック
                    // イベント後，ドロップダウンを閉じる
                    menuImport.HideDropDown();

                    // Each branch below only chooses ev; the single SetTool call at the end sends
                    // it. The image branch is the exception and returns after its own call.
                    if (item == menuImportText)
                    {
                        ev = ToolEvent.Text;
                    }
                    else if (item == menuImportImage)
                    {
                        // The image button is checked before SetTool runs. If SetTool returns
                        // false, the check moves back to the select button.
                        foreach (ToolStripItem il in toolStrip2.Items)
                        {
                            // The cast skips separators, so after this loop only toolImage among
                            // the edit buttons is checked, even before the editor reports a tool
                            // change.
                            ToolStripButton st = il as ToolStripButton;
                            if (st != null)
                            {
                                st.Checked = st.Equals(toolImage);
                            }
                        }

                        ev = ToolEvent.Image;
                        // Only the image path looks at SetTool's result. The shared call at the
                        // end ignores it for every other tool.
                        if (!_editControl.SetTool(par, ev))
                        {
                            toolImage.Checked = false;
                            toolSelect.Checked = true;
                        }
                        // Returning here skips the shared SetTool call at the end, which would
                        // otherwise start the image tool a second time.
                        return;
                    }
                    else if (item == menuImportTypeAlign)
                    {
                        ev = ToolEvent.TypeAlign;
                    }
                    else if (item == menuImportQrCode)
                    {
                        ev = ToolEvent.QrCode;
                    }
                    else if (item == menuImportDate)
                    {
                        ev = ToolEvent.Date;
                    }
                }

                // メインメニュー「挿入」=>「図形」のドロップダウン項目処理
                else if (sender == this.menuImportFigure)
                {
                    // メインメニュー「挿入」=>「図形」のドロップダウン項目のクリック
                    // イベント後，ドロップダウンを閉じる
                    menuImport.HideDropDown();

                    if (item == menuImportFigureLine)
                    {
                        ev = ToolEvent.Line;
                    }
                    else if (item == menuImportFigureRectangle)
                    {
                        ev = ToolEvent.Rectangle;
                    }
                    else if (item == menuImportFigureEllipse)
                    {
                        ev = ToolEvent.Ellipse;
                    }
                    else if (item == menuImportFigurePolygon)
                    {
                        ev = ToolEvent.Polygon;
                    }
                    else if (item == menuImportFigureArc)
                    {
                        ev = ToolEvent.Arc;
                    }
                    else if (item == menuImportFigurePolyLine)
                    {
                        ev = ToolEvent.PolyLine;
                    }
                    else if (item == menuImportFigureFreeLine)
                    {
                        ev = ToolEvent.FreeLine;
                    }
                    else if (item == menuImportFigurePolyBezier)
                    {
                        ev = ToolEvent.Bezier;
                    }
                }

                // ドロップダウン項目情報から編集コントロールへ通知
                _editControl.SetTool(par, ev);
            }
        }




        // メインメニュー=>「レイアウト」

        /// <summary>
        /// メインメニュー「レイアウト」=>「ドロップダウン項目処理」
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「レイアウト」=>「ドロップダウン項目処理」で
        /// <para>（オブジェクトを最前面に移動，</para>
        /// <para>（オブジェクトを１つ前面に移動，</para>
        /// <para>（オブジェクトを１つ背面に移動，</para>
        /// <para>（オブジェクトを最背面に移動，</para>
        /// <para>（オブジェクトを右回り９０度回転，</para>
        /// <para>（オブジェクトを左回り９０度回転，</para>
        /// <para>（オブジェクトの回転を解除，</para>
        /// <para>（オブジェクトを水平に反転，</para>
        /// <para>（オブジェクトを垂直に反転，</para>
        /// <para>（オブジェクトを用紙の左右中央揃え，</para>
        /// <para>（オブジェクトを用紙の上下中央揃え，</para>
        /// <para>（オブジェクトを左揃え，</para>
        /// <para>（オブジェクトを左右の中央揃え，</para>
        /// <para>（オブジェクトを右揃え，</para>
        /// <para>（オブジェクトを水平方向の等間隔揃え，</para>
        /// <para>（オブジェクトを上揃え，</para>
        /// <para>（オブジェクトを上下の中央揃え，</para>
        /// <para>（オブジェクトを下揃え，</para>
        /// <para>（オブジェクトを垂直方向の等間隔揃え，</para>
        /// <para>（オブジェクトをロックする処理，</para>
        /// <para>（オブジェクトのロックを解除する処理，</para>
        /// <para>（オブジェクトをグループ化処理，</para>
        /// <para>（オブジェクトをグループ化解除処理，</para>
        /// <para>（オブジェクトを標準の比率に戻す処理</para>
        /// </param>
        private void menuLayout_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「レイアウト」のドロップダウン項目処理
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // メインメニュー「レイアウト」のドロップダウン項目処理
                if (sender == this.menuLayout)
                {
                    // メインメニュー「レイアウト」=> ドロップダウン「ロック」命令処理
                    menuLayout.HideDropDown();

                    // Lock, Unlock, Group and Ungroup are also on the layout toolbar, which calls
                    // these same editor methods without going through this handler.
                    if (item == menuLayoutLock)
                    {
                        _editControl.Lock();
                    }
                    
                    // メインメニュー「レイアウト」=> ドロップダウン「ロック解除」命令処理
                    else if (item == menuLayoutUnlock)
                    {
                        _editControl.Unlock();
                    }

                    // メインメニュー「レイアウト」=> ドロップダウン「グループ化」命令処理
                    else if (item == menuLayoutGroup)
                    {
                        _editControl.Grouping();
                    }

                    // メインメニュー「レイアウト」=> ドロップダウン「グループ化解除」命令処理
                    else if (item == menuLayoutUngroup)
                    {
                        _editControl.Ungrouping();
                    }

                    // メインメニュー「レイアウト」=> ドロップダウン「標準の比率」命令処理
                    else if (item == menuLayoutInit)
                    {
                        _editControl.LayoutInit();
                    }
                }

                // メインメニュー「レイアウト」=>「重ね順」のドロップダウン項目処理
                else if (sender == this.menuLayoutZOrder)
                {
                    // メインメニュー「レイアウト」=>「重ね順」=> ドロップダウン「最前面へ」命令処理
                    menuLayout.HideDropDown();
                    // A disabled item raises no click. The CanZOrder tests applied on opening
                    // therefore decide whether this branch can run from the menu.
                    if (item == menuLayoutZOrderFront)
                    {
                        _editControl.ZOrderFront();
                    }

                    // メインメニュー「レイアウト」=>「重ね順」=> ドロップダウン「前面へ」命令処理
                    else if (item == menuLayoutZOrderForward)
                    {
                        _editControl.ZOrderForward();
                    }

                    // メインメニュー「レイアウト」=>「重ね順」=> ドロップダウン「背面へ」命令処理
                    else if (item == menuLayoutZOrderBackward)
                    {
                        _editControl.ZOrderBackward();
                    }

                    // メインメニュー「レイアウト」=>「重ね順」=> ドロップダウン「最背面へ」命令処理
                    else if (item == menuLayoutZOrderBack)
                    {
                        _editControl.ZOrderBack();
                    }
                }

                // メインメニュー「レイアウト」=>「回転」のドロップダウン項目処理
                else if (sender == this.menuLayoutRotate)
                {
                    // メインメニュー「レイアウト」回転の（右回り９０度）回転命令処理
                    menuLayout.HideDropDown();
                    if (item == menuLayoutRotateRight)
                    {
                        _editControl.RotateRight();
                    }

                    // メインメニュー「レイアウト」回転の（左回り９０度）回転命令処理
                    else if (item == menuLayoutRotateLeft)
                    {
                        _editControl.RotateLeft();
                    }

                    // メインメニュー「レイアウト」回転の（回転の解除）命令処理
                    else if (item == menuLayoutRotateCancel)
                    {
                        _editControl.RotateCancel();
                    }
                }

                // メインメニュー「レイアウト」「反転」のドロップダウン項目処理
                else if (sender == this.menuLayoutFlip)
                {
                    // メインメニュー「レイアウト」反転の（水平反転）命令処理
                    menuLayout.HideDropDown();
                    if (item == menuLayoutFlipX)
                    {
                        _editControl.FlipX();
                    }

                    // メインメニュー「レイアウト」反転の（垂直反転）命令処理
                    else if (item == menuLayoutFlipY)
                    {
                        _editControl.FlipY();
                    }
                }

                // メインメニュー「レイアウト」「配置」のドロップダウン項目処理
                else if (sender == this.menuLayoutCenter)
                {
                    // メインメニュー「レイアウト」配置の（用紙の左右中央揃え）命令処理
                    menuLayout.HideDropDown();
                    // These are the same CenterX and CenterY calls made by the two centring
                    // buttons on toolStrip3.
                    if (item == menuLayoutCenterX)
                    {
                        _editControl.CenterX();
                    }

                    // メインメニュー「レイアウト」配置の（用紙の上下中央揃え）命令処理
                    else if (item == menuLayoutCenterY)
                    {
                        _editControl.CenterY();
                    }
                }

                // メインメニュー「レイアウト」「位置合わせ」のドロップダウン項目処理
                else if (sender == this.menuLayoutMove)
                {
                    // Each submenu branch hides menuLayout, the top-level dropdown, which closes
                    // the open submenu along with it.
                    menuLayout.HideDropDown();
                    // メインメニュー「レイアウト」（位置合わせ）の（左揃え）命令処理
                    // 編集コントロールの左揃え処理
                    if (item == menuLayoutMoveLeft)
                    {
                        _editControl.MoveLeft();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の（左右中央揃え）命令処理
                    // 編集コントロールの左右中央揃え処理
                    else if (item == menuLayoutMoveCenterX)
                    {
                        _editControl.MoveCenterX();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の（右端に揃え）命令処理
                    // 編集コントロールの右端に揃え処理
                    else if (item == menuLayoutMoveRight)
                    {
                        _editControl.MoveRight();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の
                    // （水平方向に等間隔で揃え）命令処理
                    // 編集コントロールの水平方向に等間隔で揃え処理
                    else if (item == menuLayoutMoveSpaceX)
                    {
                        _editControl.MoveSpaceX();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の（上端に揃え）命令処理
                    // 編集コントロールの上端に揃え処理
                    else if (item == menuLayoutMoveTop)
                    {
                        _editControl.MoveTop();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の
                    // （上下中央で揃え）命令処理
                    // 編集コントロールの上下中央で揃え処理
                    else if (item == menuLayoutMoveCenterY)
                    {
                        _editControl.MoveCenterY();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の（下端に揃え）命令処理
                    // 編集コントロールの下端に揃え処理
                    else if (item == menuLayoutMoveBottom)
                    {
                        _editControl.MoveBottom();
                    }

                    // メインメニュー「レイアウト」（位置合わせ）の
                    // （垂直方向に等間隔で揃え）命令処理
                    // 編集コントロールの垂直方向に等間隔で揃え処理
                    else if (item == menuLayoutMoveSpaceY)
                    {
                        _editControl.MoveSpaceY();
                    }
                }
            }
        }




        // メインメニュー=>「設定」

        /// <summary>
        /// メインメニュー「設定」=>「ドロップダウン項目処理」
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「設定」=>「ドロップダウン項目処理」で
        /// <para>（パレットを編集する処理，</para>
        /// <para>（環境設定ダイアログを表示する処理，</para></param>
        private void menuSet_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「設定」のドロップダウン項目処理
 
            // ドロップダウン項目の識別
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // メインメニュー「設定」のドロップダウン項目のクリック
                // イベント後，ドロップダウンを閉じる
                if (sender == this.menuSet)
                {
                    menuSet.HideDropDown();

                    //メインメニュー「設定」に含まれるパレット命令
                    if (item == menuPalette)
                    {
                        // The palette edit is handled entirely inside the editor; nothing on this
                        // form changes afterwards.
                        _editControl.EditPalette();
                    }

                    // メインメニュー「設定」から環境設定ダイアログの起動
                    else if (item == menuEnvironment)
                    {
                        // ShowDialog blocks until the dialog closes, and its DialogResult is not
                        // used here.
                        EnvironmentDialog dlg = new EnvironmentDialog();
                        dlg.ShowDialog();
                    }
                }
            }
        }




        // メインメニュー=>「ヘルプ」

        /// <summary>
        /// メインメニュー「ヘルプ」=>「ドロップダウン項目処理」
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出したメニュー項目</param>
        /// <param name="e">メインメニュー「ヘルプ」=>「ドロップダウン項目処理」で
        /// <para>（バージョン情報ダイアログを表示する命令処理，</para>
        /// <para>（ヘルプのトピックを表示する命令処理，</para>
        /// </param>
        private void menuHelp_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // メインメニュー「ヘルプ」のドロップダウン項目処理
 
            // ドロップダウン項目の識別
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // メインメニュー「ヘルプ」のドロップダウン項目のクリック
                // イベント後，ドロップダウンを閉じる
                if (sender == this.menuHelp)
                {
                    menuHelp.HideDropDown();

                    // メインメニュー「バージョン情報」ダイアログを開いて表示
                    if (item == menuHelpAbout)
                    {
                        // The About box is shown modally, and its result is ignored.
                        AboutBox aboutBox = new AboutBox();
                        aboutBox.ShowDialog();
                    }

                    // メインメニュー「トピックの検索」ヘルプファイルを表示
                    else if (item == menuHelpTopic)
                    {
                        // Opens the same help file and table of contents as the F1 handler,
                        // MainForm_HelpRequested.
                        Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.TableOfContents);
                    }
                }
            }
        }




        // メインメニュー=>「ファイル」，「編集」，「表示」，「挿入」，「レイアウト」

        /// <summary>
        /// メインメニューが開く直前の発生要素
        /// </summary>
        /// <param name="sender">このイベントメソッドを呼び出した
        /// <para>（メインメニューの「ファイル」，</para>
        /// <para>（メインメニューの「編集」，</para>
        /// <para>（メインメニューの「表示」，</para>
        /// <para>（メインメニューの「挿入」，</para>
        /// <para>（メインメニューの「レイアウト」，</para>
        /// <para>（メインメニューの「設定」，</para>
        /// <para>（メインメニューの「ヘルプ」，</para></param>
        /// <param name="e">メインメニューが開く直前の発生要素</param>
        private void menuStrip1_DropDownOpening(object sender, EventArgs e)
        {
            // メインメニュー「ファイル」が開かれる場合の処理
            if (sender == this.menuFile)
            {
                // メインメニュー「印刷」を印刷可能ならば有効にする．
                menuFilePrint.Enabled = _editControl.CanPrint();

                // メインメニュー「プリンタの設定」を印刷可能ならば有効にする．
                menuFilePageSetup.Enabled = _editControl.CanPrint();
            }

            // メインメニュー「編集」が開かれる場合の処理
            else if (sender == this.menuEdit)
            {
                // メインメニュー「元に戻す」の有効・無効
                menuEditUndo.Enabled = _editControl.CanUndo();

                // メインメニュー「やり直し」の有効・無効
                menuEditRedo.Enabled = _editControl.CanRedo();

                // メインメニュー「切り取り」の有効・無効
                menuEditCut.Enabled = _editControl.CanCut();

                // メインメニュー「コピー」の有効・無効
                menuEditCopy.Enabled = _editControl.CanCopy();

                // メインメニュー「貼り付け」の有効・無効
                menuEditPaste.Enabled = _editControl.CanPaste();

                // メインメニュー「削除」の有効・無効
                menuEditClear.Enabled = _editControl.CanDelete();

                // メインメニュー「すべて選択」の有効・無効
                menuEditSelectAll.Enabled = _editControl.CanSelectAll();

                // メインメニュー「選択解除」の有効・無効
                menuEditSelectCancel.Enabled = _editControl.CanSelectCancel();
            }

            // メインメニュー「表示」が開かれる場合の処理
            else if (sender == this.menuView)
            {
                // メインメニュー「表示」>「ツールバー」，「ステータスバー」
                // 表示状態をチェックに反映
                menuViewToolBarTop.Checked = toolStrip1.Visible;
                // Each check copies the strip's current Visible, which reflects any toggle made
                // earlier in menuView_DropDownItemClicked.
                menuViewToolBarLeft.Checked = toolStrip2.Visible;
                menuViewToolBarTop2.Checked = toolStrip3.Visible;
                menuViewStatusBar.Checked = statusStrip1.Visible;

                // 編集コントロールのルーラー表示状態をチェックに反映
                menuViewRuler.Checked = _editControl.RulerVisible;

                // メインメニュー「表示」=>「グリッド」
                // グリッドの表示状態をチェックに反映
                menuViewGridVisible.Checked = _editControl.GridVisible;
                // The 間隔 submenu is usable only while the grid is shown.
                menuViewGridStep.Enabled = _editControl.GridVisible;

                // メインメニュー「表示」=>「ガイドバー」=>「全削除」の有効・無効
                menuViewGuideDelete.Enabled = _editControl.IsGuideBar;

                double grdstep = _editControl.GridStep;
                // Convert.ToString formats the step with the current culture, so 10.0 becomes "10"
                // and matches the Tag "10". A step outside the list matches no item and leaves all
                // four unchecked.
                String grdsval = Convert.ToString(grdstep);
                foreach (ToolStripItem il in menuViewGridStep.DropDownItems)
                {
                    ToolStripMenuItem st = il as ToolStripMenuItem;
                    if (st != null)
                    {
                        if (st.Tag != null)
                        {
                            String sval = st.Tag.ToString();
                            if (!string.IsNullOrEmpty(sval))
                            {
                                // Items with an empty Tag are unchecked; an item without a Tag
                                // keeps its old state.
                                st.Checked = sval.Equals(grdsval);
                            }
                            else
                            {
                                st.Checked = false;
                            }
                        }
                    }
                }

                // The zoom type decides which group shows a check. ZoomType.None means an explicit
                // ratio, and any other type means one of the fit modes.
                ZoomType ztyp = _editControl.ZoomType;
                double zoom = _editControl.ZoomRatio;

                // メインメニュー「表示」=>「表示倍率」の各項目のチェックを解除
                foreach (ToolStripItem il in menuViewZoom.DropDownItems)
                {
                    ToolStripMenuItem st = il as ToolStripMenuItem;
                    if (st != null)
                    {
                        // All ratio checks are cleared first, so at most one stays checked after
                        // the match below.
                        st.Checked = false;
                    }
                }

                // 倍率指定の場合は該当する倍率の項目にチェックを付ける
                if (ztyp == ZoomType.None)
                {
                    // Formatting 100.0 gives "100", which matches the Tag "100". A ratio outside
                    // the list, such as 87.5 after stepping or fitting, checks no item at all.
                    string ssval = Convert.ToString(zoom);

                    foreach (ToolStripItem il in menuViewZoom.DropDownItems)
                    {
                        ToolStripMenuItem st = il as ToolStripMenuItem;
                        if (st != null)
                        {
                            if (st.Tag != null)
                            {
                                String sval = st.Tag.ToString();
                                if (!string.IsNullOrEmpty(sval))
                                {
                                    st.Checked = sval.Equals(ssval);
                                }
                            }
                        }
                    }

                    // メインメニュー「表示」=>「用紙幅に合わせて表示」
                    menuViewZoomFitWidth.Checked = false;

                    // メインメニュー「表示」=>「用紙高さに合わせて表示」
                    menuViewZoomFitHeight.Checked = false;

                    // メインメニュー「表示」=>「用紙全体の表示」
                    menuViewZoomFitBoth.Checked = false;
                }

                else
                {
                    // メインメニュー「表示」=>「用紙幅に合わせて表示」
                    menuViewZoomFitWidth.Checked = ztyp == ZoomType.FitWidth;

                    // メインメニュー「表示」=>「用紙高さに合わせて表示」
                    menuViewZoomFitHeight.Checked = ztyp == ZoomType.FitHeight;

                    // メインメニュー「表示」=>「用紙全体の表示」
                    menuViewZoomFitBoth.Checked = ztyp == ZoomType.FitBoth;

                    // メインメニュー「表示」=>「表示倍率」の各項目のチェックを解除
                    foreach (ToolStripItem il in menuViewZoom.DropDownItems)
                    {
                        // This repeats the clearing done before the branch, so in a fit mode no
                        // ratio item keeps a check.
                        ToolStripMenuItem st = il as ToolStripMenuItem;
                        if (st != null)
                        {
                            if (st.Tag != null)
                            {
                                st.Checked = false;
                            }
                        }
                    }
                }
            }

            // メインメニュー「挿入」が開かれる場合の処理
            else if (sender == this.menuImport)
            {
                // The 挿入 menu mirrors the edit toolbar buttons, whose checks
                // _editControl_ToolEventChanged keeps current. Items without a button (曲線文字,
                // QRコード, 日付) are never checked here.
                menuImportText.Checked = toolText.Checked;
                // menuImportImage copies toolImage, whose check the image branch of
                // menuImport_DropDownItemClicked can set even when SetTool then fails and moves it
                // back.
                menuImportImage.Checked = toolImage.Checked;
                menuImportFigureLine.Checked = toolLine.Checked;
                menuImportFigureRectangle.Checked = toolRect.Checked;
                menuImportFigureEllipse.Checked = toolEllipse.Checked;
                menuImportFigurePolygon.Checked = toolPolygon.Checked;
                menuImportFigureArc.Checked = toolArc.Checked;
                menuImportFigurePolyLine.Checked = toolPolyLine.Checked;
                menuImportFigureFreeLine.Checked = toolFreeLine.Checked;
                menuImportFigurePolyBezier.Checked = toolBezier.Checked;
            }

            // メインメニュー「レイアウト」が開かれる場合の処理
            else if (sender == this.menuLayout)
            {
                // メインメニュー「レイアウト」=>「重ね順」の有効・無効
                menuLayoutZOrderFront.Enabled = _editControl.CanZOrderFront();

                // メインメニュー「レイアウト」=>「重ね順」の有効・無効
                menuLayoutZOrderForward.Enabled = _editControl.CanZOrderForward();

                // メインメニュー「レイアウト」=>「重ね順」の有効・無効
                menuLayoutZOrderBackward.Enabled = _editControl.CanZOrderBackward();

                // メインメニュー「レイアウト」=>「重ね順」の有効・無効
                menuLayoutZOrderBack.Enabled = _editControl.CanZOrderBack();

                // メインメニュー「レイアウト」=>「回転」の有効・無効
                menuLayoutRotateRight.Enabled = _editControl.CanRotateRight();

                // メインメニュー「レイアウト」=>「回転」の有効・無効
                menuLayoutRotateLeft.Enabled = _editControl.CanRotateLeft();

                // メインメニュー「レイアウト」=>「回転」の有効・無効
                menuLayoutRotateCancel.Enabled = _editControl.CanRotateCancel();

                // メインメニュー「レイアウト」=>「反転」の有効・無効
                menuLayoutFlipX.Enabled = _editControl.CanFlipX();

                // メインメニュー「レイアウト」=>「反転」の有効・無効
                menuLayoutFlipY.Enabled = _editControl.CanFlipY();

                // メインメニュー「レイアウト」=>「配置」の有効・無効
                menuLayoutCenterX.Enabled = _editControl.CanCenterX();

                // メインメニュー「レイアウト」=>「配置」の有効・無効
                menuLayoutCenterY.Enabled = _editControl.CanCenterY();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveLeft.Enabled = _editControl.CanMoveLeft();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveCenterX.Enabled = _editControl.CanMoveCenterX();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveRight.Enabled = _editControl.CanMoveRight();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveSpaceX.Enabled = _editControl.CanMoveSpaceX();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveTop.Enabled = _editControl.CanMoveTop();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveCenterY.Enabled = _editControl.CanMoveCenterY();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveBottom.Enabled = _editControl.CanMoveBottom();

                // メインメニュー「レイアウト」=>「位置合わせ」の有効・無効
                menuLayoutMoveSpaceY.Enabled = _editControl.CanMoveSpaceY();

                // メインメニュー「レイアウト」=>「ロック」の有効・無効
                menuLayoutLock.Enabled = _editControl.CanLock();

                // メインメニュー「レイアウト」=>「ロック解除」の有効・無効
                menuLayoutUnlock.Enabled = _editControl.CanUnlock();

                // メインメニュー「レイアウト」=>「グループ化」の有効・無効
                menuLayoutGroup.Enabled = _editControl.CanGroup();

                // メインメニュー「レイアウト」=>「グループ化解除」の有効・無効
                menuLayoutUngroup.Enabled = _editControl.CanUngroup();

                // メインメニュー「レイアウト」=>「標準の比率」の有効・無効
                menuLayoutInit.Enabled = _editControl.CanLayoutInit();
            }
        }




        // 標準ツールバーの選択処理

        /// <summary>
        /// toolStrip1_ItemClicked(ツールストリップのアイテムクリック発生要素)
        /// <para>（標準ツールバーのアイコンをクリックした場合の発生要素</para>
        /// </summary>
        /// <param name="sender">クリックしたアイテムがある標準ツールバー</param>
        /// <param name="e">アイテムクリックの引数</param>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // 標準ツールバーのアイテムを選択した場合の処理
 
            // 項目の識別
            ToolStripButton item = e.ClickedItem as ToolStripButton;
            if (item != null)
            {
                if (item == toolFileNew)
                {
                    // Toolbar buttons reuse the menu handlers through PerformClick, which does
                    // nothing while the menu item is disabled. The Edit items are refreshed by
                    // _editControl_EditStateChanged and on menu opening; the File items are
                    // refreshed only on menu opening.
                    menuFileNew.PerformClick();
                }
                else if (item == toolFileOpen)
                {
                    menuFileOpen.PerformClick();
                }
                else if (item == toolFileSave)
                {
                    menuFileSave.PerformClick();
                }
                else if (item == toolFilePrint)
                {
                    menuFilePrint.PerformClick();
                }
                else if (item == toolEditUndo)
                {
                    menuEditUndo.PerformClick();
                }
                else if (item == toolEditRedo)
                {
                    menuEditRedo.PerformClick();
                }
                else if (item == toolEditCut)
                {
                    menuEditCut.PerformClick();
                }
                else if (item == toolEditCopy)
                {
                    menuEditCopy.PerformClick();
                }
                else if (item == toolEditPaste)
                {
                    menuEditPaste.PerformClick();
                }
                else if (item == toolEditClear)
                {
                    menuEditClear.PerformClick();
                }
                else if (item == toolViewAll)
                {
                    // The whole-page button runs the same command as 用紙全体の表示 (FitBoth).
                    menuViewZoomFitBoth.PerformClick();
                }
                else if (item == toolViewEnlarge)
                {
                    // Zoom stepping bypasses the menus. The editor decides the new ratio, and a
                    // ratio off the fixed list leaves every ratio item unchecked on the next
                    // opening.
                    _editControl.IncrementZoomRatio(1);
                }
                else if (item == toolViewReduce)
                {
                    _editControl.DecrementZoomRatio(1);
                }
            }
        }




        // 編集ツールバーの選択処理

        /// <summary>
        /// toolStrip2_ItemClicked(ツールストリップのアイテムクリック発生要素)
        /// <para>（編集ツールのアイコンをクリックした場合の発生要素</para>
        /// </summary>
        /// <param name="sender">クリックしたアイテムがある編集ツールバー</param>
        /// <param name="e">アイテムクリックの引数</param>
        private void toolStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // 編集ツールバーのアイテムを選択した場合の処理
 
            // 項目の識別
            ToolStripButton item = e.ClickedItem as ToolStripButton;
            if (item != null)
            {
                // 編集コントロールに選択ツールを通知する命令処理
                if (item == toolSelect)
                {
                    // Unlike the menu path, which passes null, the Select button passes the
                    // toolbar as par.
                    _editControl.SetTool(sender, ToolEvent.Select);
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolText)
                {
                    // Drawing buttons go through the 挿入 menu items, so both entry points share one
                    // handler. The button checks themselves are set by
                    // _editControl_ToolEventChanged.
                    menuImportText.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolImage)
                {
                    // The image button reaches the menu's image branch, which sets the button
                    // checks itself and falls back to Select when SetTool returns false.
                    menuImportImage.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolLine)
                {
                    menuImportFigureLine.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolRect)
                {
                    menuImportFigureRectangle.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolEllipse)
                {
                    menuImportFigureEllipse.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolPolygon)
                {
                    menuImportFigurePolygon.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolArc)
                {
                    menuImportFigureArc.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolPolyLine)
                {
                    menuImportFigurePolyLine.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolFreeLine)
                {
                    menuImportFigureFreeLine.PerformClick();
                }

                // 編集コントロールにツールが選択された事を通知する命令処理
                else if (item == toolBezier)
                {
                    menuImportFigurePolyBezier.PerformClick();
                }
            }
        }




        // レイアウトツールバーの選択処理

        /// <summary>
        /// toolStrip3_ItemClicked(ツールストリップのアイテムクリック発生要素)
        /// <para>（レイアウトツールのアイコンをクリックした場合の発生要素</para>
        /// </summary>
        /// <param name="sender">クリックしたアイテムがあるレイアウトツールバー</param>
        /// <param name="e">アイテムクリックの引数</param>
        private void toolStrip3_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // レイアウトツールバーのアイテムを選択した場合の処理
 
            // 項目の識別
            ToolStripButton item = e.ClickedItem as ToolStripButton;
            if (item != null)
            {
                // 編集コントロールのオブジェクトのＺ順を変更する処理
                if (item == toolLayoutZOrderFront)
                {
                    // Each layout button maps to one editor call, the same one the corresponding
                    // Layout menu item makes.
                    _editControl.ZOrderFront();
                }

                // 編集コントロールのオブジェクトのＺ順を変更する処理
                else if (item == toolLayoutZOrderForward)
                {
                    _editControl.ZOrderForward();
                }

                // 編集コントロールのオブジェクトのＺ順を変更する処理
                else if (item == toolLayoutZOrderBackward)
                {
                    _editControl.ZOrderBackward();
                }

                // 編集コントロールのオブジェクトのＺ順を変更する処理
                else if (item == toolLayoutZOrderBack)
                {
                    _editControl.ZOrderBack();
                }

                // 編集コントロールのオブジェクトを用紙の左右中央に揃える処理
                else if (item == toolLayoutCenterX)
                {
                    _editControl.CenterX();
                }

                // 編集コントロールのオブジェクトを用紙の上下中央に揃える処理
                else if (item == toolLayoutCenterY)
                {
                    _editControl.CenterY();
                }

                // 編集コントロールのオブジェクトをグループ化処理
                else if (item == toolLayoutGroup)
                {
                    _editControl.Grouping();
                }

                // 編集コントロールのオブジェクトのグループを解除処理
                else if (item == toolLayoutUngroup)
                {
                    _editControl.Ungrouping();
                }

                // 編集コントロールのオブジェクトのロック処理
                else if (item == toolLayoutLock)
                {
                    _editControl.Lock();
                }

                // 編集コントロールのオブジェクトのロックを解除処理
                else if (item == toolLayoutUnlock)
                {
                    _editControl.Unlock();
                }
            }
        }




        // ズーム倍率ボタンの選択処理

        /// <summary>
        /// toolStripSplitButton1_DropDownItemClicked(ズーム倍率の項目クリック発生要素)
        /// </summary>
        /// <param name="sender">ズーム倍率ボタン</param>
        /// <param name="e">クリックされた倍率の項目</param>
        private void toolStripSplitButton1_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // ズーム倍率ボタン(toolStripSplitButton1)
            // の項目が選択された場合の命令判別処理
 
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            // Separators give null here. The fit items have no Tag, which is why they are matched
            // before any Tag is read.
            if ((item != null) && (sender == toolStripSplitButton1))
            {
                // 「用紙幅に合わせて表示」命令処理
                if (item == toolViewFitWidth)
                {
                    // Fit choices run the View menu's fit items, so ZoomType is set in one place
                    // for menu, toolbar and split button.
                    menuViewZoomFitWidth.PerformClick();
                }

                // 「用紙高さに合わせて表示」命令処理
                else if (item == toolViewFitHeight)
                {
                    menuViewZoomFitHeight.PerformClick();
                }

                // 「用紙全体の表示」命令処理
                else if (item == toolViewFitBoth)
                {
                    menuViewZoomFitBoth.PerformClick();
                }

                else
                {
                    // Only the ratio items reach this point, and each of them has a Tag.
                    string sval = item.Tag.ToString();
                    if (!string.IsNullOrEmpty(sval))
                    {
                        // 同じ倍率のメインメニュー「表示倍率」項目を実行
                        foreach (ToolStripItem il in menuViewZoom.DropDownItems)
                        {
                            // The lookup compares Tag text, so the split button's Tags must equal
                            // the menu's exactly ("5", not "05") for a click to find its menu
                            // item.
                            if ((il.Tag != null) && (sval == il.Tag.ToString()))
                            {
                                // PerformClick on the menu item raises menuViewZoom's
                                // DropDownItemClicked, so menuView_DropDownItemClicked parses the
                                // same Tag and sets ZoomRatio.
                                il.PerformClick();
                                // The loop stops at the first equal Tag. With a duplicated Tag,
                                // only the earlier menu item would ever be clicked.
                                break;
                            }
                        }
                    }
                }
            }
        }




        // ズーム倍率ボタンのドロップダウンを開く処理

        /// <summary>
        /// toolStripSplitButton1_DropDownOpening(ズーム倍率のドロップダウンを開く発生要素)
        /// <para>現在の表示倍率に応じて項目のチェックを設定する</para>
        /// </summary>
        /// <param name="sender">ズーム倍率ボタン</param>
        /// <param name="e">イベント引数</param>
        private void toolStripSplitButton1_DropDownOpening(object sender, EventArgs e)
        {
            // 現在のズーム設定
            ZoomType ztyp = _editControl.ZoomType;
            double zoom = _editControl.ZoomRatio;

            // 全項目のチェックを初期化
            foreach (ToolStripItem itl in toolStripSplitButton1.DropDownItems)
            {
                ToolStripMenuItem sti = itl as ToolStripMenuItem;
                if (sti != null)
                {
                    // The fit items are cleared here too, so only the branch below decides which
                    // single item ends up checked.
                    sti.Checked = false;
                }
            }

            // 表示倍率の選択表示
            if (ztyp == ZoomType.None)
            {
                // Same text match as the menu version. The split button's Tags must stay equal to
                // the menu's for both lists to agree.
                string ssval = Convert.ToString(zoom);
                foreach (ToolStripItem il in toolStripSplitButton1.DropDownItems)
                {
                    ToolStripMenuItem st = il as ToolStripMenuItem;
                    if (st != null)
                    {
                        if (st.Tag != null)
                        {
                            String sval = st.Tag.ToString();
                            if (!string.IsNullOrEmpty(sval))
                            {
                                st.Checked = sval.Equals(ssval);
                            }
                        }
                    }
                }
            }

            // 用紙に合わせた表示の選択表示
            else
            {
                // Each fit item is checked only for its own type. All ratio items stay cleared
                // from the loop above.
                toolViewFitWidth.Checked = ztyp == ZoomType.FitWidth;
                toolViewFitHeight.Checked = ztyp == ZoomType.FitHeight;
                toolViewFitBoth.Checked = ztyp == ZoomType.FitBoth;
            }
        }




        // 編集コントロールのツール選択情報通知受信処理

        /// <summary>
        /// _editControl_ToolEventChanged(編集コントロールのツール変更発生要素)
        /// </summary>
        /// <param name="sender">変更後の編集ツール（ToolEvent）</param>
        /// <param name="e">イベント引数</param>
        private void _editControl_ToolEventChanged(object sender, EventArgs e)
        {
            // 通知データの型の判定
            if (sender.GetType().Equals(typeof(ToolEvent)))
            {
                // ツールボタン初期化
                foreach (ToolStripItem il in toolStrip2.Items)
                {
                    ToolStripButton st = il as ToolStripButton;
                    if (st != null)
                    {
                        // All buttons are cleared first so that exactly one is checked after the
                        // switch. Separators fail the cast and are skipped.
                        st.Checked = false;
                    }
                }

                // 編集コントロールからの通知を識別してツールストリップのアイテム
                // アイコンのCheckedプロパティを通知状態に応じて決定する．
                ToolEvent ev = (ToolEvent)sender;
                // The event passes the boxed ToolEvent itself as sender, not a control. The type
                // check above ignores any other sender.
                switch (ev)
                {
                        // 編集ツールの文書入力
                    case ToolEvent.Text:
                    // TextEdit shares the text button with Text.
                    case ToolEvent.TextEdit:
                        toolText.Checked = true;
                        break;

                        // 編集ツールのイメージ
                    case ToolEvent.Image:
                        // The same check is also set in the menu's image branch before SetTool
                        // runs, so both paths leave the toolbar in the same state.
                        toolImage.Checked = true;
                        break;

                        // 編集ツールの線形形状
                    case ToolEvent.Line:
                        toolLine.Checked = true;
                        break;

                        // 編集ツールの矩形形状
                    case ToolEvent.Rectangle:
                        toolRect.Checked = true;
                        break;

                        // 編集ツールの楕円形状
                    case ToolEvent.Ellipse:
                        toolEllipse.Checked = true;
                        break;

                        // 編集ツールの多角形形状
                    case ToolEvent.Polygon:
                        toolPolygon.Checked = true;
                        break;

                        // 編集ツールの円弧形状
                    case ToolEvent.Arc:
                        toolArc.Checked = true;
                        break;

                        // 編集ツールの折れ線形状
                    case ToolEvent.PolyLine:
                        toolPolyLine.Checked = true;
                        break;

                        // 編集ツールの自由曲線形状
                    case ToolEvent.FreeLine:
                        toolFreeLine.Checked = true;
                        break;

                        // 編集ツールのベジェ曲線形状
                    case ToolEvent.Bezier:
                        toolBezier.Checked = true;
                        break;

                        // 選択ツール，および曲線文字・QRコード・日付などボタンの無いツール
                    case ToolEvent.Select:
                    // TypeAlign, QrCode, Date and any other value have no button of their own and
                    // show as Select.
                    default:
                        toolSelect.Checked = true;
                        break;
                }
            }
        }




        // 編集コントロールのマウス移動通知受信処理

        /// <summary>
        /// _editControl_ViewMouseMove(編集コントロールのマウス移動通知発生処理)
        /// </summary>
        /// <param name="sender">編集コントロール</param>
        /// <param name="e">編集コントロールのマウスポインタの座標</param>
        private void _editControl_ViewMouseMove(object sender, MouseEventArgs e)
        {
            // ステータスストリップの座標領域の表示
            toolStripStatusLabel2.Text = string.Format(" {0} , {1} ", e.X, e.Y);
        }




        // 編集コントロールのドラッグオーバー受信処理要素

        /// <summary>
        /// _editControl_ViewMouseDragOver(編集コントロールのドラッグオーバー発生処理)
        /// </summary>
        /// <param name="sender">編集コントロール</param>
        /// <param name="e">編集コントロールのマウスポインタの座標</param>
        private void _editControl_ViewMouseDragOver(object sender, DragEventArgs e)
        {
            // 表示状態を更新
            toolStripStatusLabel2.Text = string.Format(" {0} , {1} ", e.X, e.Y);
        }




        // 編集コントロールのズーム変更通知受信処理要素

        /// <summary>
        /// _editControl_ZoomRatioChanged(編集コントロールのズーム値変更発生処理)
        /// <para>ズーム倍率ボタンの倍率表示を更新する</para>
        /// </summary>
        /// <param name="sender">編集コントロール</param>
        /// <param name="e">イベント引数</param>
        private void _editControl_ZoomRatioChanged(object sender, EventArgs e)
        {
            // 表示状態を更新
            toolStripSplitButton1.Text = string.Format("{0:f2} %", _editControl.ZoomRatio);
        }



        /// <summary>
        /// _editControl_EditStateChanged(編集コントロールの編集状態変更発生処理)
        /// <para>ツールボタンとメニューの有効・無効を更新する</para>
        /// </summary>
        /// <param name="sender">編集コントロール</param>
        /// <param name="e">イベント引数</param>
        private void _editControl_EditStateChanged(object sender, EventArgs e)
        {
            // 編集状態の変更
            toolEditUndo.Enabled = _editControl.CanUndo();
            toolEditRedo.Enabled = _editControl.CanRedo();
            toolEditCut.Enabled = _editControl.CanCut();
            toolEditCopy.Enabled = _editControl.CanCopy();
            toolEditPaste.Enabled = _editControl.CanPaste();
            toolEditClear.Enabled = _editControl.CanDelete();

            // The layout buttons use the same Can tests the Layout menu applies on opening. The
            // Layout menu items themselves are not updated here.
            toolLayoutZOrderFront.Enabled = _editControl.CanZOrderFront();
            toolLayoutZOrderBack.Enabled = _editControl.CanZOrderBack();
            toolLayoutZOrderForward.Enabled = _editControl.CanZOrderForward();
            toolLayoutZOrderBackward.Enabled = _editControl.CanZOrderBackward();
            toolLayoutCenterX.Enabled = _editControl.CanCenterX();
            toolLayoutCenterY.Enabled = _editControl.CanCenterY();
            toolLayoutGroup.Enabled = _editControl.CanGroup();
            toolLayoutUngroup.Enabled = _editControl.CanUngroup();
            toolLayoutLock.Enabled = _editControl.CanLock();
            toolLayoutUnlock.Enabled = _editControl.CanUnlock();

            // The Edit menu items are kept current here as well as on opening. Toolbar
            // PerformClick calls thus follow the editor's state even before the Edit menu has been
            // opened.
            menuEditUndo.Enabled = _editControl.CanUndo();
            menuEditRedo.Enabled = _editControl.CanRedo();
            menuEditCut.Enabled = _editControl.CanCut();
            menuEditCopy.Enabled = _editControl.CanCopy();
            menuEditPaste.Enabled = _editControl.CanPaste();
            // SelectAll and SelectCancel are not touched here. Their Enabled changes only when the
            // Edit menu opens.
            menuEditClear.Enabled = _editControl.CanDelete();
        }




        // ヘルプ要求の処理

        /// <summary>
        /// MainForm_HelpRequested(メインウィンドウのヘルプ要求発生要素)
        /// </summary>
        /// <param name="sender">メインウィンドウ</param>
        /// <param name="hlpevent">ヘルプ要求の引数</param>
        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // ヘルプファイルの目次を表示
            Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.TableOfContents);
        } 

        

        // 編集コントロールのフォーカスオフ通知受信処理要素

        /// <summary>
        /// _editControl_ViewFocusedOff()
        /// 編集コントロールのフォーカスオフ通知発生要素
        /// <para>編集コントロールからフォーカスが外れたら編集ツールボタンを無効にする</para></summary>
        /// <param name="sender">編集コントロール</param>
        /// <param name="e">イベント引数</param>
        private void _editControl_ViewFocusedOff(object sender, EventArgs e)
        {
            // 編集ツールボタンを非活性
            toolEditCut.Enabled = false;
            // Only the toolbar buttons are switched off here. The Edit menu items keep their
            // Enabled values, so their shortcut keys still follow the last reported state. The
            // next EditStateChanged sets the buttons from the editor again.
            toolEditCopy.Enabled = false;
            toolEditPaste.Enabled = false;
            // Undo and Redo are left unchanged; only the three clipboard buttons and the delete
            // button go off.
            toolEditClear.Enabled = false;
        }

        #endregion

        #region ライセンス形態の確認と保存ファイルの存在＆内容の整合性チェック

        /// <summary>
        /// ライセンス形態の確認と保存ファイルの存在＆内容の整合性チェック
        /// </summary>
        private bool IsLicensed()
        {
            // "WidePrintのライセンス形態のキー情報データ".
            byte[] LicenseKey = new byte[256];

            // 試用版形態のキー情報データ
            byte[] TrialKey = new byte[256];

            // プロファイルリソースからキー情報の作成状態を取得する．
            String key = RegistryTool.GetProfileObject("Config", 
                "LicenseKey", null) as String;
            // Both key files are written only when the profile value Config/LicenseKey exists and
            // is a non-empty string. A missing value, or one stored as another type, skips the
            // write.
            if (!(String.IsNullOrEmpty(key)))
            {
                // The return value is not used, so a failed write does not change the result of
                // the check that follows.
                MakeLicenseKeyFile(LicenseKey, TrialKey);
            }

            // ret starts false, so every path that leaves early reports the trial version.
            bool ret = false;
            // StartupPath is the folder of the running executable, and the file name is appended
            // after the platform's separator.
            String cpath = System.Windows.Forms.Application.StartupPath;
            cpath = cpath + Path.DirectorySeparatorChar;
            // The file checked is WidePrintNeo.dat in the startup folder. That name differs from
            // WidePrintNeoL.dat and WidePrintNeoT.dat, the two files MakeLicenseKeyFile writes
            // into the same folder.
            cpath = cpath + "WidePrintNeo.dat";
            // With no file present, the method goes straight to returning false.
            if (File.Exists(cpath))
            {
                // The file is opened read-only with FileShare.None, so no other handle can open it
                // while it is being read.
                using (FileStream fs = new FileStream(cpath, FileMode.Open,
                    FileAccess.Read, FileShare.None, 8, FileOptions.None))
                {
                    byte[] obj = null;
                    try
                    {
                        // "WidePrintNeo.dat”ファイルのデータを読み込む
                        BinaryFormatter bf = new BinaryFormatter();
                        // The binder must be set before Deserialize runs. Without it, types named
                        // in the stream would be resolved and loaded as usual.
                        bf.Binder = new NoTypeBinder();
                        // The "as" cast yields null for any root object that is not a byte array.
                        // The null check below turns that into a trial start.
                        obj = bf.Deserialize(fs) as byte[];
                    }
                    catch(SerializationException exe)
                    {
                        // Only SerializationException is caught here. Any other exception from
                        // Deserialize or from reading the stream propagates out of IsLicensed and
                        // out of MainForm_Load.
                        System.Console.WriteLine("Failed to deserialize. Reason: "
                            + exe.Message);
                        // Returning from inside try still runs the finally block, so the stream is
                        // closed before the method leaves. A file that fails to deserialize counts
                        // as unlicensed.
                        return ret;
                    }
                    finally
                    {
                        // The using block disposes fs again after this explicit Close; the second
                        // close has no further effect.
                        fs.Close();
                    }

                    // 保存したバイナリデータが壊れている場合ならば
                    // 試用版として起動する．
                    if ((obj == null) || (obj.Length != 256))
                    {
                        // Exactly 256 bytes are required because the loop below indexes both this
                        // array and LicenseKey from 0 to 255. A shorter array would otherwise
                        // throw, and a longer one would pass on its first 256 bytes alone.
                        return ret;
                    }

                    // "WidePrintNeo.dat”ファイルのデータをチェック
                    ret = true;
                    // The result stays true only when all 256 bytes equal LicenseKey at the same
                    // index. The first mismatch sets false and ends the loop.
                    for (int ix = 0; ix < 256; ix++)
                    {
                        // For example, if the stored array first differs from LicenseKey at index
                        // 5, the loop stops there with ret false and never compares bytes 6 to
                        // 255.
                        if (obj[ix] != LicenseKey[ix])
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }
            
            // Returns false when the file is absent, cannot be read as a byte array, has the wrong
            // length or differs from LicenseKey anywhere. Returns true only after a full match.
            return (ret);
        }

        /// <summary>
        /// ライセンスファイルの逆シリアル化で型の解決を許可しないバインダー
        /// </summary>
        private sealed class NoTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Every type lookup the formatter routes through this binder throws
            /// SerializationException. A license file whose content needs a named type therefore
            /// fails to load instead of creating objects, and IsLicensed catches that exception and
            /// reports the trial version.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The message carries the rejected type name. IsLicensed writes that message to
                // the console before returning false.
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }
        #endregion

        #region ライセンスキー情報ファイルの作成
        /// <summary>
        /// ライセンスキー情報ファイルの作成
        /// </summary>
        private bool MakeLicenseKeyFile(byte[] licenseKey, byte[] trialKey)
        {
            // ret becomes false if either Serialize throws SerializationException. The second file
            // is still attempted after the first one fails.
            bool ret = true;
            // Both files go into the executable's folder. An exception raised outside the try
            // blocks, such as from opening the FileStream, leaves this method instead of setting
            // ret.
            String cpath = System.Windows.Forms.Application.StartupPath;
            cpath = cpath + Path.DirectorySeparatorChar;
            String cFileName;

            // ライセンス版形態情報ファイルの作成
            cFileName = cpath + "WidePrintNeoL.dat";
            // FileMode.Create replaces any existing file of this name, so each call overwrites the
            // previous key data.
            using (FileStream fs = new FileStream(cFileName, FileMode.Create, 
                FileAccess.Write, FileShare.None, 8, FileOptions.None))
            {
                try
                {
                    // バイナリ化したキーデータを指定ファイルへ保存する．
                    BinaryFormatter bf = new BinaryFormatter();
                    // The whole array is written as one BinaryFormatter object. This is the same
                    // shape IsLicensed reads back and checks for a length of 256.
                    bf.Serialize(fs, licenseKey);
                }
                catch (SerializationException)
                {
                    ret = false;
                }
                finally
                {
                    fs.Close();
                }
            }

            // 試用版形態情報ファイルの作成
            cFileName = cpath + "WidePrintNeoT.dat";
            // Same write as above for the trial key, into its own file.
            using (FileStream fs = new FileStream(cFileName, FileMode.Create, 
                FileAccess.Write, FileShare.None, 8, FileOptions.None))
            {
                try
                {
                    // バイナリ化したキーデータを指定ファイルへ保存する
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, trialKey);
                }
                catch (SerializationException)
                {
                    ret = false;
                }
                finally
                {
                    fs.Close();
                }
            }

            // True means both Serialize calls finished without a SerializationException.
            return (ret);
        }
        #endregion

    }
}
