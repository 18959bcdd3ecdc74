/*
 * A WinForms user control that shows one part's position, size, skew, rotation, transparency, flip
 * and target flags in spinners and checkboxes, and writes every user change straight back to that
 * part. Initialize loads ranges and values from the part while `_initializing` is set, so the
 * value and flip handlers ignore those programmatic assignments. The position spinners show the
 * top-left of the part's rotated bounding box, while the part stores unrotated bounds, so the
 * handlers convert between the two with MathLib rotations about the rectangle centre. LimitBounds
 * and GetPartsMaxLocation keep the part inside `_deskBounds`, which only Initialize sets.
 */
using System;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Parts.Barcode;
using EvvoDex.Pstyle.Parts.Text;
using EvvoDex.Core.Parts.Group;
using System.Windows.Forms;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using MathLib = EvvoDex.Core.Common.MathLib;

namespace EvvoDex.Hosts.Fx20
{
    public partial class BlockPanel : UserControl
    {
        #region フィールド宣言
        /// <summary>
        /// Unit in which all bounds are read from and written to the part; read once when the
        /// control is constructed.
        /// </summary>
        private readonly UnitType _defaultUnit = Drawing.Instance.OutputUnit;
        /// <summary>
        /// True only while Initialize runs; blockInfo_ValueChanged and blockFlip_CheckedChanged
        /// return early while it is set.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// The part being edited, assigned by Initialize; every handler reads and writes it.
        /// </summary>
        private PartsBase _parts;
        /// <summary>
        /// Desk area in `_defaultUnit`; its Right and Bottom bound the part's position. It stays
        /// Empty until Initialize runs.
        /// </summary>
        private RectD _deskBounds = RectD.Empty;
        #endregion
        #region コンストラクタ

        public BlockPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// `bounds` is the desk area and is converted to `_defaultUnit`, whereas `partSize` is used
        /// unconverted as the width and height maxima. In each spinner, Minimum and Maximum are set
        /// before Value, because an out-of-range Value would throw.
        /// </summary>
        public void Initialize(PartsBase parts, RectD bounds, SizeD partSize)
        {
            _initializing = true;
            _parts = parts;

            // Must be stored in `_deskBounds` before GetPartsMaxLocation is called, since that
            // method reads it.
            RectD displayBounds = Drawing.ToSpecifiedUnit(_defaultUnit, bounds);
            _deskBounds = displayBounds;
            locationX.Minimum = Convert.ToDecimal(displayBounds.Left);
            locationY.Minimum = Convert.ToDecimal(displayBounds.Top);
            // Example: with a desk right edge of 210 and a 50x20 part rotated 90 degrees, the
            // bounding box is 20 wide, so the maximum X is 210 - 20 = 190.
            PointD maxLoc = GetPartsMaxLocation(_parts.GetPartsBounds(_defaultUnit), _parts.RotationAngle);
            locationX.Maximum = Convert.ToDecimal(maxLoc.X);
            locationY.Maximum = Convert.ToDecimal(maxLoc.Y);

            sizeWidth.Minimum = Convert.ToDecimal(0);
            sizeWidth.Maximum = Convert.ToDecimal(partSize.Width);
            sizeHeight.Minimum = Convert.ToDecimal(0);
            sizeHeight.Maximum = Convert.ToDecimal(partSize.Height);

            RectD partBounds = _parts.GetPartsBounds(_defaultUnit);

            // The spinners show the rotated bounding box's top-left, the same quantity that the
            // locationX/locationY handlers compare against.
            RectD rotated = partBounds;
            if(_parts.RotationAngle != 0)
                rotated = MathLib.GetBounds(MathLib.RotateRect(partBounds, partBounds.Center, _parts.RotationAngle));

            // Clamped into the spinners' range, because assigning a Value below a NumericUpDown's
            // Minimum or above its Maximum throws.
            double loc = rotated.X;
            if(loc > maxLoc.X) loc = maxLoc.X;
            if(loc < displayBounds.Left) loc = displayBounds.Left;
            double fix = rotated.Y;
            if(fix > maxLoc.Y) fix = maxLoc.Y;
            if(fix < displayBounds.Top) fix = displayBounds.Top;
            locationX.Value = Convert.ToDecimal(loc);
            locationY.Value = Convert.ToDecimal(fix);
            //回転を考慮した場合、サイズ指定時バグが出る
            sizeWidth.Value = Convert.ToDecimal(partBounds.Width);
            sizeHeight.Value = Convert.ToDecimal(partBounds.Height);
            //傾斜角度
            skewAngleX.Minimum = Convert.ToDecimal(ConfigSettings.Transform.MinimumSkewAngle);
            skewAngleX.Maximum = Convert.ToDecimal(ConfigSettings.Transform.MaximumSkewAngle);
            skewAngleX.Value = Convert.ToDecimal(_parts.SkewAngleX);
            skewAngleY.Minimum = Convert.ToDecimal(ConfigSettings.Transform.MinimumSkewAngle);
            skewAngleY.Maximum = Convert.ToDecimal(ConfigSettings.Transform.MaximumSkewAngle);
            skewAngleY.Value = Convert.ToDecimal(_parts.SkewAngleY);
            //回転角度
            rotateAngle.Minimum = Convert.ToDecimal(Angles.MinimumDegree);
            rotateAngle.Maximum = Convert.ToDecimal(Angles.MaximumDegree);
            rotateAngle.Value = Convert.ToDecimal(_parts.RotationAngle);

            //透明度
            alphaRatio.Minimum = Convert.ToDecimal(Alpha.Minimum);
            alphaRatio.Maximum = Convert.ToDecimal(Alpha.Maximum);
            // The spinner shows transparency, so the part's opacity is converted on the way in and
            // converted back in blockInfo_ValueChanged.
            alphaRatio.Value = Convert.ToDecimal(Alpha.OpacityToTransparency(_parts.Opacity));

            NumericUpDownEx.UpdateEditText(locationX, 1);
            NumericUpDownEx.UpdateEditText(locationY, 1);
            NumericUpDownEx.UpdateEditText(sizeWidth, 1);
            NumericUpDownEx.UpdateEditText(sizeHeight, 1);
            NumericUpDownEx.UpdateEditText(skewAngleX, 1);
            NumericUpDownEx.UpdateEditText(skewAngleY, 1);
            NumericUpDownEx.UpdateEditText(rotateAngle, 1);
            NumericUpDownEx.UpdateEditText(alphaRatio, 1);

            // Each flip checkbox reflects one bit of the FlipType flags.
            flipHorizontal.Checked = (_parts.FlipType & FlipType.Horizontal) > 0 ? true : false;
            flipVertical.Checked = (_parts.FlipType & FlipType.Vertical) > 0 ? true : false;

            // blockTarget_CheckedChanged does not test `_initializing`, so these assignments, if
            // they change a checkbox, write the part's own value back to it.
            editable.Checked = _parts.Editable;
            printable.Checked = _parts.Printable;
            visible.Checked = _parts.Visible;

            // Editing controls follow the part's Editable flag. A QrCode never gets skew, and a
            // TypeAlign or GroupBase never gets size, whatever that flag is.
            bool editableFlag = _parts.Editable;
            locationX.Enabled = editableFlag;
            locationY.Enabled = editableFlag;
            if(_parts is QrCode)
            {
                skewAngleX.Enabled = false;
                skewAngleY.Enabled = false;
            }
            else
            {
                skewAngleX.Enabled = editableFlag;
                skewAngleY.Enabled = editableFlag;
            }

            rotateAngle.Enabled = editableFlag;
            flipHorizontal.Enabled = editableFlag;
            flipVertical.Enabled = editableFlag;
            if(_parts is TypeAlign || _parts is GroupBase)
            {
                sizeWidth.Enabled = false;
                sizeHeight.Enabled = false;
            }
            else
            {
                sizeWidth.Enabled = editableFlag;
                sizeHeight.Enabled = editableFlag;
            }

            _initializing = false;
        }

        /// <summary>
        /// Single handler for every spinner. It dispatches on `sender`; the last branch covers
        /// position and size, which both go through the part's bounds.
        /// </summary>
        private void blockInfo_ValueChanged(object sender, EventArgs e)
        {
            if(_initializing) return;

            if(sender == skewAngleX)
            {
                _parts.SkewAngleX = Convert.ToDouble(skewAngleX.Value);
            }
            else if(sender == skewAngleY)
            {
                _parts.SkewAngleY = Convert.ToDouble(skewAngleY.Value);
            }
            else if(sender == rotateAngle)
            {
                //回転角度
                double angle = Convert.ToDouble(rotateAngle.Value);
                // The entered angle is kept so the box can be corrected when snapping changes it.
                double enteredAngle = angle;

                // Snaps to the nearest quarter turn: 44.9 gives 0, 100 gives 90, 200 gives 180,
                // and 320 wraps back to 0.
                if(angle < 45d)
                {
                    angle = 0d;
                }
                else if(angle < 135d)
                {
                    angle = 90d;
                }
                else if(angle < 225d)
                {
                    angle = 180d;
                }
                else if(angle < 315d)
                {
                    angle = 270d;
                }
                else
                {
                    angle = 0d;
                }

                // The bounds are limited for the new angle before it is applied, so a rotated part
                // whose bounding box would overhang the desk's right or bottom edge is pulled
                // back. The bounds and angle are set together between BeginUpdate and EndUpdate.
                RectD bounds = _parts.GetPartsBounds(_defaultUnit);
                RectD limitedBounds = LimitBounds(bounds, angle);
                ((ObjectBase)_parts).BeginUpdate();
                _parts.SetPartsBounds(_defaultUnit, limitedBounds);
                _parts.RotationAngle = angle;
                ((ObjectBase)_parts).EndUpdate(true);
                if(angle != enteredAngle)
                {
                    // Shows the snapped value; for example, an entry of 100 is displayed as 90.
                    rotateAngle.Text = angle.ToString();
                }
            }
            else if(sender == alphaRatio)
            {
                //透明度ボックスを指定された場合の処理
                _parts.Opacity = Alpha.TransparencyToOpacity(Convert.ToDouble(alphaRatio.Value));
            }
            else
            {
                // Position and size edits start from the stored unrotated bounds.
                RectD bounds = _parts.GetPartsBounds(_defaultUnit);

                if(sender == locationX)
                {
                    double inX = Convert.ToDouble(locationX.Value);
                    RectD locBnd = bounds;
                    if(_parts.RotationAngle != 0)
                        locBnd = MathLib.GetBounds(MathLib.RotateRect(bounds, bounds.Center, _parts.RotationAngle));

                    // Shifts the unrotated rectangle by the gap between the entered value and the
                    // rotated box's left. Example: X=10, 40x20, rotated 90 degrees about (30,20)
                    // gives a rotated left of 20; entering 25 moves X to 15.
                    bounds.X += inX - locBnd.X;
                }
                else if(sender == locationY)
                {
                    double inY = Convert.ToDouble(locationY.Value);
                    RectD locBnd = bounds;
                    if(_parts.RotationAngle != 0)
                        locBnd = MathLib.GetBounds(MathLib.RotateRect(bounds, bounds.Center, _parts.RotationAngle));

                    bounds.Y += inY - locBnd.Y;
                }
                else if(sender == sizeWidth)
                {
                    // Only Width changes; X and Y, the unrotated top-left, stay put.
                    bounds.Width = Convert.ToDouble(sizeWidth.Value);
                }
                else if(sender == sizeHeight)
                {
                    bounds.Height = Convert.ToDouble(sizeHeight.Value);
                }

                // A QrCode that is resized is refitted with FitBounds inside one update.
                if(_parts is QrCode)
                {
                    RectD currentBounds = _parts.GetPartsBounds(_defaultUnit);
                    // If only the position changed, the QR code is moved without being refitted.
                    if(currentBounds.Size == bounds.Size)
                    {
                        _parts.SetPartsBounds(_defaultUnit, LimitBounds(bounds, _parts.RotationAngle));
                        return;
                    }

                    //サイズ調整
                    bounds = LimitBounds(bounds, _parts.RotationAngle);

                    ((ObjectBase)_parts).BeginUpdate();
                    _parts.SetPartsBounds(_defaultUnit, bounds);
                    QrCode qrCode = (QrCode)_parts;
                    qrCode.FitBounds();
                    ((ObjectBase)_parts).EndUpdate(true);
                }
                else
                {
                    // Moves are limited as well as size changes, because the spinner's Maximum
                    // is not recomputed after a resize or rotation.
                    bounds = LimitBounds(bounds, _parts.RotationAngle);
                    _parts.SetPartsBounds(_defaultUnit, bounds);
                }
            }
        }

        /// <summary>
        /// Setting uses OR and clearing uses AND NOT, so the other FlipType bit is preserved.
        /// </summary>
        private void blockFlip_CheckedChanged(object sender, EventArgs e)
        {
            if(_initializing) return;

            if(sender == flipHorizontal)
            {
                if(flipHorizontal.Checked)
                {
                    _parts.FlipType = _parts.FlipType | FlipType.Horizontal;
                }
                else
                {
                    _parts.FlipType = _parts.FlipType & ~FlipType.Horizontal;
                }
            }
            else if(sender == flipVertical)
            {
                if(flipVertical.Checked)
                {
                    _parts.FlipType = _parts.FlipType | FlipType.Vertical;
                }
                else
                {
                    _parts.FlipType = _parts.FlipType & ~FlipType.Vertical;
                }
            }
        }

        /// <summary>
        /// Writes each target flag directly; unlike the other handlers, there is no `_initializing`
        /// check.
        /// </summary>
        private void blockTarget_CheckedChanged(object sender, EventArgs e)
        {
            if(sender == editable)
            {
                _parts.Editable = editable.Checked;
            }
            if(sender == printable)
            {
                _parts.Printable = printable.Checked;
            }
            if(sender == visible)
            {
                _parts.Visible = visible.Checked;
            }
        }

        #region private method

        /// <summary>
        /// Returns the largest top-left at which the rotated bounding box still ends at the desk's
        /// right and bottom edges. If the part is wider or taller than the desk, the result lies
        /// left of or above the desk.
        /// </summary>
        private PointD GetPartsMaxLocation(RectD bounds, double angle)
        {
            if(angle != 0)
                bounds = MathLib.GetBounds(MathLib.RotateRect(bounds, bounds.Center, angle));

            PointD maxLoc = new PointD(_deskBounds.Right - bounds.Width, _deskBounds.Bottom - bounds.Height);
            return maxLoc;
        }

        /// <summary>
        /// Only the right and bottom edges are enforced; the left and top edges rely on the
        /// spinners' Minimum set in Initialize. Example: with a desk right edge of 210, a rotated
        /// box 50 wide at left 180 is moved to 160.
        /// </summary>
        private RectD LimitBounds(RectD bounds, double angle)
        {
            RectD rotated = bounds;

            if(angle != 0)
                rotated = MathLib.GetBounds(MathLib.RotateRect(bounds, bounds.Center, angle));

            PointD maxLoc = GetPartsMaxLocation(bounds, angle);
            // Set only when an edge was clamped; otherwise the input bounds are returned
            // unchanged.
            bool flag = false;
            //左
            if(rotated.Left > maxLoc.X)
            {
                rotated.X = maxLoc.X;
                // The handler is detached while the spinner is synced, so this assignment does not
                // re-enter blockInfo_ValueChanged. Maximum is reset first so that Value stays in
                // range.
                locationX.ValueChanged -= new EventHandler(blockInfo_ValueChanged);
                locationX.Maximum = Convert.ToDecimal(maxLoc.X);
                locationX.Value = Convert.ToDecimal(maxLoc.X);
                locationX.ValueChanged += new EventHandler(blockInfo_ValueChanged);
                flag = true;
            }
            //下
            if(rotated.Top > maxLoc.Y)
            {
                rotated.Y = maxLoc.Y;
                locationY.ValueChanged -= new EventHandler(blockInfo_ValueChanged);
                locationY.Maximum = Convert.ToDecimal(maxLoc.Y);
                locationY.Value = Convert.ToDecimal(maxLoc.Y);
                locationY.ValueChanged += new EventHandler(blockInfo_ValueChanged);
                flag = true;
            }

            if(flag)
            {
                if(angle != 0)
                    rotated = MathLib.GetBounds(MathLib.RotateRect(rotated, rotated.Center, -angle));
                bounds = rotated;
            }
            return bounds;
        }
        #endregion

        #endregion
    }
}
