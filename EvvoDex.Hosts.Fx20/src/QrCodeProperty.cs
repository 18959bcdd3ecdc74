/*
 * A WinForms user control that edits a QR code part. Assigning Parts loads the part's code into
 * the text box and initializes the block panel. Edits in the text box are then written straight
 * back to the part. The _initializing flag keeps that write-back from firing while the controls
 * are being filled, and F1 help opens the topic for the selected tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Parts.Barcode;
using EvvoDex.CustomControl;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using Color = System.Drawing.Color;
using ConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;

namespace EvvoDex.Hosts.Fx20
{
    public partial class QrCodeProperty : UserControl
    {
        /// <summary>
        /// True only while InitializeProperty runs, so textBox_TextChanged ignores the text that
        /// InitializeQrPage sets itself.
        /// </summary>
        private bool _initializing = false;
        public RectD DeskBounds = new RectD(0, 0, 100, 100);
        private QrCode _parts = null;
        public QrCode Parts
        {
            get { return _parts; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Assigning reloads both tabs, so DeskBounds and PartsSize should be set before
                // Parts, since the block panel reads them then.
                _parts = value;
                this.InitializeProperty();
            }
        }

        private string _code = string.Empty;
        public string Code
        {
            get { return _code; }
        }

       
        public SizeD PartsSize = new SizeD(ConfigSettings.Parts.MaximumWidth, ConfigSettings.Parts.MaximumHeight);

        QrCodeInfo _qrcodeInfo = new QrCodeInfo();

        public QrCodeProperty()
        {
            
            InitializeComponent();
            // The block panel is built here, after InitializeComponent, and docked to fill the
            // block tab.
            _blockPanel = new BlockPanel();
            this.blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
        }

        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
            {
                throw new ArgumentNullException();
            }
            return (parts is QrCode);
        }

        public void InitializeProperty()
        {
            this._initializing = true;
            if (this._parts != null)
            {
                this.InitializeQrPage();
                _blockPanel.Initialize(_parts, DeskBounds, PartsSize);
            }
            this._initializing = false;
        }

        public void SetCaret()
        {
            tabControl1.SelectTab(qrPage);
            textBox.Focus();
            // Puts the caret after the last character so typing appends to the code.
            textBox.SelectionStart = textBox.Text.Length;
        }

        #region QRコードページに対する処理
    
        private void InitializeQrPage()
        {
            _code = Parts.Code;
            textBox.Text = _code;
            _qrcodeInfo = this.Parts.QrCodeInfo.Clone();
            
            
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            // Every text change copies the whole text to Parts.Code at once; there is no separate
            // apply step.
            _code = textBox.Text;
            Parts.Code = _code;
        }
        

        


      
        #endregion

        private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string htmlFile = string.Empty;
            // Index 0 is the QR tab and 1 the block tab, in the order InitializeComponent adds
            // them; any other index leaves htmlFile empty.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    htmlFile = "html/hidd_qrcode.htm";
                    break;
                case 1:
                    htmlFile = "html/hidd_block.htm";
                    break;
            }
            Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, htmlFile);

        }


    }
}
