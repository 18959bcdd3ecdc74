/*
 * Lets the user edit the paper size and orientation of a FormData document through a list of
 * system and user papers, width and height boxes, orientation radios and a lookup of the default
 * printer's paper. InitializeProperty copies FormData into the controls and rebuilds the list, the
 * control handlers write the user's choices back into FormData, and its Changed event runs
 * InitializeProperty again. _initializing stops handlers from writing back while controls are
 * being filled, and _listSelecting stops a list selection from rebuilding the list it came from.
 * User papers can be registered, renamed and deleted and are saved through PaperInfo, while system
 * papers are read-only. FormData must be set before the handlers that read it or _paperInfo run,
 * since InitializeProperty creates _paperInfo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using EvvoDex.Core.Papers;
using EvvoDex.Core.Common;
using EvvoDex.Documents;
using Paper = EvvoDex.Core.Papers.Paper;

namespace EvvoDex.Hosts.Fx20
{
    public partial class PaperProperty : UserControl
    {
        /// <summary>
        /// True only while InitializeProperty fills the controls; the list, size and orientation
        /// handlers return early while it is set, so values copied from FormData are not written
        /// back into it.
        /// </summary>
        bool _initializing = false;
        /// <summary>
        /// Created on the first InitializeProperty and then kept; it supplies the list contents and
        /// the system/user boundary that the index arithmetic below relies on.
        /// </summary>
        PaperInfo _paperInfo;
        /// <summary>
        /// Set by the list handler before it assigns FormData.Paper; the next InitializeProperty
        /// skips rebuilding the list, so the user's selection survives, and then clears the flag.
        /// </summary>
        bool _listSelecting = false;

        /// <summary>
        /// Rectangle, 0,0,100,100 by default, that each InitializeProperty passes to
        /// Drawing.ToSpecifiedUnit with the millimetre unit.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);


        #region Constructors

        public PaperProperty()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The handler is kept in a field so the same delegate can be detached.
            this._formDataChanged = new EventHandler(_formData_Changed);

        }

        #endregion

        #region Properties

        FormData _formData;

        public FormData FormData
        {
            get
            {
                return _formData;
            }
            set
            {
                // Null is rejected, and assigning the instance already held does nothing, so the
                // handler is never attached twice.
                if (value == null) throw new ArgumentNullException();
                if (value != this._formData)
                {
                    if (this._formData != null)
                    {
                        // The stored delegate is detached from the old document so its changes no
                        // longer refresh this control.
                        this._formData.Changed -= this._formDataChanged;
                    }
                    this._formData = value;
                    this._formData.Changed += this._formDataChanged;
                    // Runs after the new document is stored, because InitializeProperty reads
                    // everything through the FormData property.
                    this.InitializeProperty();
                }
            }
        }

        private PrintInfo _printInfo;
        public PrintInfo PrintInfo
        {
            set
            {
                // The printer button is enabled only when GetDefaultPrinter returns true.
                _printInfo = value;
                // 使えるプリンタを持っているかチェック
                fromPrinter.Enabled = _printInfo.GetDefaultPrinter();
            }
        }

        EventHandler _formDataChanged;

        /// <summary>
        /// Every Changed event of the current document refreshes all controls, including changes
        /// made by this control's own handlers.
        /// </summary>
        void _formData_Changed(object sender, EventArgs e)
        {
            this.InitializeProperty();
        }

        //システム用紙の選択インデックス
        private int _selectedIndex = -1;

        //プリンタから取得した用紙サイズを1mm単位に丸めるかどうかを示す値を取得または設定します。
        public bool PageSizeRound
        {
            get
            {
                return _pageSizeRound;
            }
            set
            {
                // Read only by fromPrinter_Click when the printer paper is not a system paper;
                // true (the default) rounds to 1 mm, false to 0.1 mm.
                if (value != _pageSizeRound)
                {
                    _pageSizeRound = value;
                }
            }
        }
        //用紙サイズを丸めるかどうかを示す値を保持
        private bool _pageSizeRound = true;
        #endregion
        #region Events

        private EventHandler relocationChanged;
        public event EventHandler RelocationChanged
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // do not lose each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                relocationChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                relocationChanged -= value;
            }
        }

        //部品の再配置を行うかどうかを示すCheckBox
        private void partsRelocation_CheckedChanged(object sender, EventArgs e)
        {
            bool partsRelocationChecked = partsRelocation.Checked;
            if (relocationChanged != null)
            {
                // The sender argument is the boxed checked state rather than the check box, so
                // subscribers must cast sender to bool.
                relocationChanged(partsRelocationChecked, EventArgs.Empty);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// プロパティを初期化する
        /// </summary>
        protected void InitializeProperty()
        {
            // Set first so the events fired by the assignments below return early in their
            // handlers; cleared at the end of this method.
            _initializing = true;
            //部品の用紙をmmサイズに変更
            Drawing.ToSpecifiedUnit(UnitType.Millimeter, DeskBounds);
            //用紙の幅と高さが決まる
            int[] defaultRange = new int[]{50, 50, 2000, 20000};
            // Indices are [0] minimum width, [1] minimum height, [2] maximum width, [3] maximum
            // height, all in millimetres; by default 50–2000 mm wide and 50–20000 mm high.
            int[] range = (int[]) RegistryTool.GetProfileObject ("Config", "PaperSizeRange", defaultRange);
            // Minimum and Maximum are set before Value, because NumericUpDown throws if Value
            // falls outside the range. A stored paper size outside the range throws.
            paperSizeWidth.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(FormData.PaperUnit, UnitType.Millimeter, range[0]));
            // Each limit is converted from millimetres into the document's PaperUnit so the boxes
            // work in the document's unit.
            paperSizeWidth.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(FormData.PaperUnit, UnitType.Millimeter, range[2]));
            paperSizeHeight.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(FormData.PaperUnit, UnitType.Millimeter, range[1]));
            paperSizeHeight.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(FormData.PaperUnit, UnitType.Millimeter, range[3]));

            //用紙名がなければ任意指定
            paperSizeFree.Checked =
                string.IsNullOrEmpty(FormData.Paper.GroupName) &&
                string.IsNullOrEmpty(FormData.Paper.CompanyName) &&
                string.IsNullOrEmpty(FormData.Paper.ProductName);

            // The paperSizeFree assignment above can fire paperSizeFree_CheckedChanged, which has
            // no _initializing guard, so it enables or disables the size boxes and may clear the
            // list selection; the selection is set again below. Any unit other than Millimeter is
            // labelled inch.
            if (FormData.PaperUnit == UnitType.Millimeter)
            {
                unitWidth.Text = "mm";
                unitHeight.Text = "mm";
            }else{
                unitWidth.Text = "inch";
                unitHeight.Text = "inch";
            }
            // Set after Minimum and Maximum so the value is checked against the document's range.
            paperSizeWidth.Value = Convert.ToDecimal(FormData.Paper.Width);
            paperSizeHeight.Value =  Convert.ToDecimal(FormData.Paper.Height);

            // Both radios are set explicitly so the pair always matches FormData.Landscape.
            paperOrientationPortrait.Checked = !FormData.Landscape;
            paperOrientationLandscape.Checked = FormData.Landscape;

            //[任意指定]の状態に応じて、登録ボタンを変更
            registPaper.Enabled = paperSizeFree.Checked;

            // Kept across calls so the user paper list edited here stays the same object.
            if (_paperInfo == null)
            {
                _paperInfo = new PaperInfo();
            }

            // 選択が切り替わったときはリストアップを行わない。
            if (!_listSelecting)
            {
                int selindex = -1;
                int i = 0;

                // BeginUpdate and EndUpdate stop redrawing while the list is cleared and refilled.
                paperNameList.BeginUpdate();

                // システム用紙ひとつずつ
                paperNameList.Items.Clear();
                paperNameList.ClearSelected();
                // selindex ends as the index of the last paper whose ProductName equals the
                // document's; it stays -1 when no name matches, leaving nothing selected.
                foreach (Paper paper in _paperInfo.Papers)
                {
                    paperNameList.Items.Add(paper.ProductName);
                    if (paper.ProductName == FormData.Paper.ProductName)
                    {
                        selindex = i;
                    }
                    i++;
                }

                paperNameList.EndUpdate();

                // 現在の文書の用紙を選択する。
                paperNameList.SelectedIndex = selindex;
            }

            _listSelecting = false;

            registPaper.Text = "用紙登録";
            // Only entries at or past the system paper count are user papers and deletable; with
            // 10 system papers, index 12 enables the button, while 3 or -1 disable it.
            deletePaper.Enabled = (paperNameList.SelectedIndex >= _paperInfo.SystemPapers.Count);

            _initializing = false;

        }

        /// <summary>
        /// 用紙のコントロールを有効にする
        /// </summary>
        private void paperNameList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by InitializeProperty itself.
            if (_initializing)
            {
                return;
            }

            // Marks that the coming FormData.Paper assignment came from the list, so the refresh
            // it causes does not rebuild the list.
            _listSelecting = true;

            // With nothing selected, SelectedItem is null and Convert.ToString gives an empty
            // string; FormData.Paper changes only when a paper with that name is found.
            string productName = Convert.ToString(paperNameList.SelectedItem);
            foreach (Paper paper in _paperInfo.Papers)
            {
                if (paper.ProductName == productName)
                {
                    // The first paper with a matching name wins and is converted by
                    // PaperUnit.ToSelectedUnit before being assigned.
                    FormData.Paper = PaperUnit.ToSelectedUnit(paper);
                    break;
                }
            }

            bool regenabled = paperSizeFree.Checked;

            bool deleteenabled = false;
            // A system paper unticks free size, disabling the size boxes; a user paper keeps
            // register enabled as a rename and allows deletion.
            if (paperNameList.SelectedIndex >= 0)
            {
                if (paperNameList.SelectedIndex < _paperInfo.SystemPapers.Count)
                {
                    paperSizeFree.Checked = false;
                    registPaper.Text = "用紙登録";
                }
                else
                {
                    registPaper.Text = "用紙名変更";
                    regenabled = true;
                    deleteenabled = true;
                }
            }
            else
            {
                registPaper.Text = "用紙登録";
            }
            registPaper.Enabled = regenabled;
            deletePaper.Enabled = deleteenabled;
        }

        /// <summary>
        /// 紙サイズの[任意指定]のセレクトを有効にする
        /// </summary>
        private void paperSizeFree_CheckedChanged(object sender, EventArgs e)
        {
            // The size boxes can be edited only while free size is ticked.
            paperSizeWidth.Enabled = paperSizeFree.Checked;
            paperSizeHeight.Enabled = paperSizeFree.Checked;

            bool enableRegist = paperSizeFree.Checked;
            if (paperSizeFree.Checked)
            {
                // The selection is remembered so unticking can restore it; setting -1 fires the
                // list handler, which resets the button text.
                _selectedIndex = paperNameList.SelectedIndex;
                paperNameList.SelectedIndex = -1;
            }
            else
            {
                // 元に戻す
                if (paperNameList.SelectedIndex < 0)
                {
                    // Restores the paper selected before free size was ticked, or leaves none if
                    // that was -1.
                    paperNameList.SelectedIndex = _selectedIndex;
                }
                else if (paperNameList.SelectedIndex >= _paperInfo.SystemPapers.Count)
                {
                    // A user paper is still selected, so the button stays enabled for renaming.
                    enableRegist = true;
                }
            }
            registPaper.Enabled = enableRegist;
        }

        /// <summary>
        /// 用紙サイズが変わったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paperSizes_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Each edit builds a new nameless Paper that keeps the other dimension from FormData,
            // so the result counts as a custom size.
            Paper paper = null;
            // The sender decides which dimension comes from its box and which is kept from the
            // document.
            if (sender == paperSizeWidth)
            {
                paper = new Paper(FormData.PaperUnit, Convert.ToDouble(paperSizeWidth.Value), FormData.Paper.Height);
            }
            else if (sender == paperSizeHeight)
            {
                paper = new Paper(FormData.PaperUnit, FormData.Paper.Width, Convert.ToDouble(paperSizeHeight.Value));
            }
            if(paper != null) FormData.Paper = paper;
        }

        /// <summary>
        /// 用紙向きが変わったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paperOrientations_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) return;

            // Toggling one radio fires this for both; the landscape radio alone decides the value.
            FormData.Landscape = paperOrientationLandscape.Checked;
        }


        /// <summary>
        /// プリンタから用紙サイズを取得
        /// </summary>
        private void fromPrinter_Click(object sender, EventArgs e)
        {
            // System papers are matched by ProductName against the name of the printer's PaperKind
            // value.
            string paperKindName = _printInfo.PaperKind.ToString();
            //システム用紙へ定型用紙を登録してるか
            int psIndex = -1;
            for (int i = 0; i < _paperInfo.SystemPapers.Count; i++)
            {
                Paper paper = _paperInfo.SystemPapers[i];
                if (paper.ProductName == paperKindName)
                {
                    psIndex = i;
                    break;
                }
            }
            //定型なら
            if (psIndex != -1)
            {
                //用紙設定にするのはpaperNameList_SelectedIndexChangedで
                if (paperNameList.SelectedIndex != psIndex)
                {
                    // SetLandscape is used when the paper is about to change too; setting the
                    // index fires the list handler, which assigns FormData.Paper.
                    FormData.SetLandscape(_printInfo.Landscape);
                    paperNameList.SelectedIndex = psIndex;
                } else {
                    FormData.Landscape = _printInfo.Landscape;
                }
            }
            else //アンケート用紙やユーザー作成の用紙
            {
                // The arithmetic treats the printer size as hundredths of an inch: 827 gives
                // 827×25.4/100+0.5 = 210.558, truncated to 210 mm, or 210.1 mm when rounding to
                // 0.1 mm.
                double w = _printInfo.PaperWidth;
                double h = _printInfo.PaperHeight;
                if (!PageSizeRound)
                {
                    //用紙サイズを0.1mm単位に丸める
                    w = (int)((w * 25.4) / 10 + 0.5) / 10.0;
                    h = (int)((h * 25.4) / 10 + 0.5) / 10.0;
                } else {
                    //用紙サイズを1mm単位に丸める
                    w = (int)((w * 25.4) / 100 + 0.5);
                    h = (int)((h * 25.4) / 100 + 0.5);
                }
                int[] defaultRange = new int[]{50, 50, 2000, 20000};
                // The check uses the millimetre range, because w and h are in millimetres at this
                // point.
                int[] range = (int[]) RegistryTool.GetProfileObject ("Config", "PaperSizeRange", defaultRange);
                //用紙の幅と高さの取得した値が制限を超えた場合にメッセージを表示
                if (w < range[0] || range[2] < w ||
                    h < range[1] || range[3] < h)
                {
                    string message =
                        "プリンタで設定されている用紙は、幅：" + range[0].ToString() + "～" + range[2].ToString() + "mm、" +
                        "長さ：" + range[1].ToString() + "～" + range[3].ToString() + "mm の制限範囲外です。";
                    // An out-of-range printer paper leaves the document unchanged.
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Built in millimetres, then converted by PaperUnit.ToSelectedUnit to the
                // document's unit before comparing.
                Paper p = PaperUnit.ToSelectedUnit(new Paper(UnitType.Millimeter, w, h));
                // When the paper is the same only the orientation changes, through the Landscape
                // property.
                if (FormData.Paper != p) {
                    FormData.SetLandscape(_printInfo.Landscape);
                    FormData.Paper = p;
                } else {
                    FormData.Landscape = _printInfo.Landscape;
                }
            }
        }

        /// <summary>
        /// 用紙名変更、登録
        /// </summary>
        private void registPaper_Click(object sender, EventArgs e)
        {
            // 登録か？
            bool bRegist = true;
            // No selection means a new registration; a user paper selection means a rename.
            if (paperNameList.SelectedIndex >= 0)
            {
                if (paperNameList.SelectedIndex < _paperInfo.SystemPapers.Count)
                {
                    return;		// システム用紙は細工できません。
                }
                bRegist = false;
            }

            RegistPaper form = new RegistPaper();
            form.bRegist = bRegist;
            form.systemPapers = _paperInfo.SystemPapers;
            form.userPapers = _paperInfo.UserPapers;
            if (!bRegist)
            {
                // The dialog receives the current name so it can be edited.
                form.paperName = (string) paperNameList.Items[paperNameList.SelectedIndex];
            }

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (bRegist)
                {
                    // 新規登録
                    Paper paper = new Paper();
                    paper.GroupName = "ユーザー";
                    paper.CompanyName = "(任意)";
                    paper.ProductName = form.paperName;
                    paper.Unit = FormData.PaperUnit;
                    // The new paper takes its size from the boxes, which are in the document's
                    // unit.
                    paper.Width = Convert.ToDouble(paperSizeWidth.Value);
                    paper.Height = Convert.ToDouble(paperSizeHeight.Value);
                    bool find = false;
                    int index = 0;
                    if (_paperInfo.UserPapers != null)
                    {
                        // A user paper with the same name is replaced in place and the list is
                        // left as it is.
                        foreach (Paper p in _paperInfo.UserPapers)
                        {
                            if (p.ProductName == form.paperName)
                            {
                                find = true;
                                break;
                            }
                            index++;
                        }
                    }
                    if (!find)
                    {
                        // Appended to both UserPapers and the end of the list, keeping system
                        // papers first and user papers after them.
                        _paperInfo.UserPapers.Add(paper);
                        paperNameList.Items.Add(paper.ProductName);
                    }
                    else
                    {
                        _paperInfo.UserPapers[index] = paper;
                    }
                }
                else
                {
                    // 用紙名変更
                    int index = paperNameList.SelectedIndex - _paperInfo.SystemPapers.Count;
                    // The user index is the list index minus the system count: with 10 system
                    // papers, list index 12 is user paper 2.
                    _paperInfo.UserPapers[index].ProductName = form.paperName;
                    paperNameList.Items[paperNameList.SelectedIndex] = form.paperName;
                }
                // 保存
                _paperInfo.SaveUserPapers();
                // The user papers are saved before PaperInfo.Update is called.
                _paperInfo.Update();
            }
        }

        // 消去
        private void deletePaper_Click(object sender, EventArgs e)
        {
            // 消去
            if (paperNameList.SelectedIndex < _paperInfo.SystemPapers.Count)
            {
                // Also returns with no selection, since -1 is below the count.
                return;		// システム用紙は細工できません。
            }

            DialogResult dr = MessageBox.Show("選択されている用紙を削除します。よろしいですか？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }

            // The same arithmetic as renaming maps the list index to UserPapers.
            _paperInfo.UserPapers.RemoveAt(paperNameList.SelectedIndex - _paperInfo.SystemPapers.Count);

            paperNameList.BeginUpdate();
            int index = paperNameList.SelectedIndex;
            paperNameList.Items.RemoveAt(paperNameList.SelectedIndex);
            // Removing the last entry moves the selection up: with 5 entries, removing index 4
            // selects 3; an emptied list gives -1.
            if(index >= paperNameList.Items.Count) {
                index--;
            }
            // Fires the list handler, which applies the newly selected paper to the document.
            paperNameList.SelectedIndex = index;
            paperNameList.EndUpdate();

            _paperInfo.SaveUserPapers();
            _paperInfo.Update();
        }

        private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string keyword = string.Empty;
            int index =  this.tabControl1.SelectedIndex;
            if (index == 0)
            {
                // Only the first tab has a help topic; other tabs open the help file with an empty
                // keyword.
                keyword = "html/hidd_page.htm";
            }
            Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, keyword);
        }

        #endregion

    }
}
