/*
 * Groups a collection of parts under one frame with its own stroke and fill, and makes edits to
 * the group act on every member. Moving the group offsets each member by the same distance, and
 * resizing scales each member's position and size about the group's top-left corner. Setting
 * Bounds does both and then recomputes the bounds as the union of the members' render bounds.
 * Stroke and Fill are subscribed for change notifications, and replacing either moves the
 * subscriptions. Release pushes the group's render matrix, rotation and flip onto each member, and
 * Render draws the frame before the members.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Group
{
    /// <summary>
    /// オブジェクトをグループ化するクラスです。
    /// </summary>
    [Serializable]
    public class GroupBase : PartsBase
    {
        #region インスタンス変数
        /// <summary>
        /// The collection is created once and never replaced; copying and deserialization fill this
        /// same collection, so a reference taken from PartsList stays valid.
        /// </summary>
        private PartsCollection _partsList = new PartsCollection();
        /// <summary>
        /// The default pen and brush are subscribed in the parameterless constructor. The copy
        /// constructor, and the serialization constructor for version 1.0 data, instead assign
        /// replacements through the setters, which subscribe them.
        /// </summary>
        private Pen _stroke = ConfigSettings.Group.GroupBase.DefaultPen;
        private Brush _fill = ConfigSettings.Group.GroupBase.DefaultBrush;
        #endregion

        #region プロパティー
        /// <summary>表示形式を取得/設定を行います。</summary>
        /// <remarks>グループ化した全オブジェクトの表示形式を合わせて変更します。</remarks>
        public override UnitType Unit
        {
            get { return base.Unit; }
            set
            {
                // A new unit is pushed to every member and to the stroke before the group's own
                // unit changes, all inside one update bracket.
                if (value != Unit)
                {
                    BeginUpdate();

                    foreach (PartsBase parts in PartsList)
                    {
                        parts.Unit = value;
                    }

                    Stroke.Unit = value;

                    base.Unit = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>外郭外形を取得/設定します(GroupBase)。</summary>
        /// <remarks>オブジェクトのBoundsを設定し、Partsオブジェクトをオフセットさせます。</remarks>
        public override RectD Bounds
        {
            get { return base.Bounds; }
            set
            {
                // Location is set first so members are shifted, then Size scales them about the
                // new top-left corner. CalculateBounds then replaces the bounds with the union of
                // the members, so the resulting Bounds can differ from the value given.
                RectD bounds = value;

                if (bounds != Bounds)
                {
                    BeginUpdate();
                    Location = bounds.Location;
                    Size = bounds.Size;
					CalculateBounds();
                    EndUpdate(false);
                }
            }
        }

        /// <summary>オブジェクトの左上隅の座標を取得/設定を行います(GroupBase)。</summary>
        public override PointD Location
        {
            get { return base.Location; }
            set
            {
                PointD oldValue = this.Location;

                if (value != oldValue)
                {
                    PointD pointOld = oldValue;
                    PointD pointNew = value;
                    // For example, moving from (10, 10) to (15, 20) gives an offset of (5, 10).
                    // That offset is added to each member's bounds in the group's unit before the
                    // group's own location moves.
                    SizeD offset = PointD.Subtract(pointNew, pointOld);

                    BeginUpdate();
                    RectD parts;
                    foreach (PartsBase itm in PartsList)
                    {
                        parts = itm.GetPartsBounds(Unit);
                        parts.Offset(offset.Width, offset.Height);
                        itm.SetPartsBounds(Unit, parts);
                    }
                    base.Location = pointNew;
                    EndUpdate(false);
                }
            }
        }

        /// <summary>オブジェクトの大きさを取得/設定を行います(GroupBase)。</summary>
        public override SizeD Size
        {
            get { return base.Size; }
            set
            {
                SizeD oldSize = Size;

                if (value != oldSize)
                {
                    SizeD newSize = value;
                    PointD startPoint = this.Location;
                    // These are scale factors. Going from a width of 100 to 150 gives 1.5, which
                    // is applied to each member's distance from the group origin and to its size.
                    // A zero old width or height leaves that axis unscaled.
                    double scaleX = oldSize.Width != 0 ? newSize.Width / oldSize.Width : 1.0;
                    double scaleY = oldSize.Height != 0 ? newSize.Height / oldSize.Height : 1.0;

                    BeginUpdate();

                    RectD parts;
                    SizeD basePartsLocation;
                    foreach (PartsBase itm in PartsList)
                    {
                        parts = itm.GetPartsBounds(Unit);
                        // Each member is scaled relative to the group's top-left corner. With the
                        // group at (10, 10) and a scale of 1.5 on X, a member at (30, 10) is 20
                        // away, becomes 30 away, and lands at (40, 10) with its width multiplied
                        // by 1.5.
                        basePartsLocation = PointD.Subtract(parts.Location, startPoint);

                        basePartsLocation.Width *= scaleX;
                        basePartsLocation.Height *= scaleY;
                        parts.Location = PointD.Add(startPoint, basePartsLocation);
                        parts.Width *= scaleX;
                        parts.Height *= scaleY;
                        itm.SetPartsBounds(Unit, parts);
                    }

                    // Sizeの設定を行う前にPartsの範囲を更新する必要があります。
                    base.Size = newSize;
                    EndUpdate(false);
                }
            }
        }

        /// <summary>グループ化したオブジェクトのコレクションを取得します。</summary>
        [System.ComponentModel.Browsable(false)]
        public PartsCollection PartsList
        {
            get { return _partsList; }
        }

        /// <summary>外枠の線を取得/設定を行います。</summary>
        /// <exception cref="ArgumentNullException"></exception>
        [System.ComponentModel.Browsable(false)]
        public Pen Stroke
        {
            get { return _stroke; }
            set
            {
                // Null is rejected, and assigning the same instance does nothing. Otherwise the
                // old pen's handlers are removed before the swap, so edits to a detached pen no
                // longer reach this group, and the new pen's events are wired to the same
                // handlers.
                if (ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException();
                }

                if (!ReferenceEquals(value, _stroke))
                {
                    BeginUpdate();
                    _stroke.Changing -= Changing_EventHandler;
                    _stroke.ChangingCancel -= ChangingCancel_EventHandler;
                    _stroke.Changed -= Changed_EventHandler;
                    _stroke = value;
                    _stroke.Changing += Changing_EventHandler;
                    _stroke.ChangingCancel += ChangingCancel_EventHandler;
                    _stroke.Changed += Changed_EventHandler;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>塗りつぶしを取得/設定を行います。</summary>
        /// <exception cref="ArgumentNullException"></exception>
        [System.ComponentModel.Browsable(false)]
        public Brush Fill
        {
            get { return _fill; }
            set
            {
                if (ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException();
                }

                // This follows the same pattern as Stroke: reject null, skip the same instance,
                // and move the three subscriptions from the old brush to the new one.
                if (!ReferenceEquals(value, _fill))
                {
                    BeginUpdate();
                    _fill.Changing -= Changing_EventHandler;
                    _fill.ChangingCancel -= ChangingCancel_EventHandler;
                    _fill.Changed -= Changed_EventHandler;
                    _fill = value;
                    _fill.Changing += Changing_EventHandler;
                    _fill.ChangingCancel += ChangingCancel_EventHandler;
                    _fill.Changed += Changed_EventHandler;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>GroupBaseクラスのインスタンスを初期化します。</summary>
        public GroupBase()
        {
            #region イベントハンドラの設定
            // Only this constructor wires the default pen and brush; from here on their events
            // reach the same change handlers used for replacements.
            Stroke.Changing += Changing_EventHandler;
            Stroke.ChangingCancel += ChangingCancel_EventHandler;
            Stroke.Changed += Changed_EventHandler;

            Fill.Changing += Changing_EventHandler;
            Fill.ChangingCancel += ChangingCancel_EventHandler;
            Fill.Changed += Changed_EventHandler;
            #endregion
        }

        /// <summary>GroupBaseクラスのインスタンスを初期化します。</summary>
        /// <param name="source">複製元のインスタンス</param>
        protected GroupBase(GroupBase source)
            : base(source)
        {
            #region オブジェクトの複製
            // コレクションの複製
            PartsList.CloneCopy(source.PartsList);

            // プロパティーの複製
            Stroke = source.Stroke.Clone();
            // Stroke and Fill are set through their setters, so this group subscribes to the
            // cloned pen and brush rather than to the source's instances.
            Fill = source.Fill.Clone();
            #endregion
        }
        #endregion

        #region Cloneメソッド
        /// <summary>オブジェクトの複製を作成します。</summary>
        /// <returns>複製され、設定が同一のインスタンス</returns>
        public override PartsBase Clone()
        {
            return new GroupBase(this);
        }
        #endregion


        #region ISerializableメンバ
        /// <summary>現在のオブジェクトのバージョン情報を取得します。</summary>
        public System.Version CurrentVersion
        {
            get { return new System.Version(1, 0); }
        }

        /// <summary>SerializationInfo オブジェクトからオブジェクトを初期化するのに必要なデータを取得し、新たに初期化した GroupBase クラスのインスタンスに格納します。</summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        protected GroupBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version verValue = (Version)info.GetValue("GroupBase_Version", typeof(Version));

            if (verValue >= new Version(1, 0))
            {
                // Members are copied into the existing collection, and stroke and fill go through
                // the setters, which subscribe them. Nothing is read for a version below 1.0.
                PartsList.Copy((PartsCollection)info.GetValue("PartsList", typeof(PartsCollection)));

                Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
                Fill = (Brush)info.GetValue("Fill", typeof(Brush));
            }
        }

        /// <summary>SerializationInfo オブジェクトに、GroupBase オブジェクトを .NET Framework リモート処理形式でシリアル化するのに必要なデータを設定します。</summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The version is written after the base data under its own key, which the
            // serialization constructor checks before reading the other three values.
            info.AddValue("GroupBase_Version", CurrentVersion);

            info.AddValue("PartsList", PartsList);
            info.AddValue("Stroke", Stroke);
            info.AddValue("Fill", Fill);
        }
        #endregion
        
        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">オブジェクト</param>
        public override void Render(object drawingObject)
        {
            Drawing draw = Drawing.Instance;
            draw.ReadyDraw(RenderMatrix, Opacity);
            draw.BeginDraw(drawingObject, Unit);
            // The frame rectangle is drawn first and closed with EndDraw. Each member then renders
            // itself in collection order, so members paint over the frame, and a second EndDraw
            // follows the members.
            draw.DrawRectangle(Fill, Stroke, Bounds);
            draw.EndDraw();
            foreach (PartsBase parts in PartsList)
            {
                parts.Render(drawingObject);
            }
            draw.EndDraw();
        }

        /// <summary>現在のグループ化した各オブジェクトから最小の矩形取得して外郭外形を設定します。</summary>
        public virtual void CalculateBounds()
        {
            // An empty group leaves its bounds untouched.
            if (PartsList.Count > 0)
            {
                UnitType unit = Unit;
                RectD itemRect;
                RectD calcRect = RectD.Empty;

                foreach (PartsBase parts in PartsList)
                {
                    // Each member's render bounds are converted from the member's unit to the
                    // group's unit before being combined.
                    itemRect = UnitTypeConverter.ToRect(unit, parts.Unit, parts.RenderBounds);
                    // The first rectangle seeds the result instead of being united with the empty
                    // start value.
                    if (calcRect.IsEmpty)
                    {
                        calcRect = itemRect;
                    }
                    else
                    {
                        calcRect = RectD.Union(calcRect, itemRect);
                    }
                }

                // This writes the base property directly; going through the overridden Bounds
                // setter would move and scale the members again and call this method once more.
                base.Bounds = calcRect;
            }
        }

        /// <summary>
        /// Transfers the group's transform onto its members. Each member is moved so its center
        /// lands where the group's render matrix maps it, its rotation is adjusted by the group's
        /// angle, and the group's flip is toggled into its own flip. The group's angle, flip and
        /// matrix are read once before the loop.
        /// </summary>
        public virtual void Release()
        {
            double angle = RotationAngle;
            FlipType typeFlip = FlipType;
            Matrix renderMatrix = RenderMatrix;

            foreach (PartsBase parts in PartsList)
            {
                RectD partsBounds = parts.GetPartsBounds(Unit);
                PointD center = partsBounds.Center;
                PointD newCenter = renderMatrix.Transform(center);
                // Only the position changes; the member's width and height stay as they are.
                partsBounds.Offset(PointD.Subtract(newCenter, center));
                parts.SetPartsBounds(Unit, partsBounds);

                FlipType typePartsFlip = parts.FlipType;
                if (angle != 0)
                {
                    // The sign of the added angle depends on the member's flip before it is
                    // toggled below. With no flip or both flips the angle is added. A single-axis
                    // flip mirrors the member and so reverses its sense of rotation, so the angle
                    // is subtracted.
                    if (typePartsFlip == FlipType.None || typePartsFlip == FlipType.Both)
                    {
                        parts.RotationAngle += angle;
                    }
                    else
                    {
                        parts.RotationAngle -= angle;
                    }
                }

                if (typeFlip != FlipType.None)
                {
                    // Each axis flipped on the group toggles that axis on the member. For example,
                    // a group flipped Horizontal turns a member's Both into Vertical and its None
                    // into Horizontal.
                    if ((typeFlip & FlipType.Horizontal) > 0)
                    {
                        if ((typePartsFlip & FlipType.Horizontal) > 0)
                        {
                            typePartsFlip = typePartsFlip & ~FlipType.Horizontal;
                        }
                        else
                        {
                            typePartsFlip = typePartsFlip | FlipType.Horizontal;
                        }
                    }
                    if ((typeFlip & FlipType.Vertical) > 0)
                    {
                        if ((typePartsFlip & FlipType.Vertical) > 0)
                        {
                            typePartsFlip = typePartsFlip & ~FlipType.Vertical;
                        }
                        else
                        {
                            typePartsFlip = typePartsFlip | FlipType.Vertical;
                        }
                    }
                    // The member's flip is written only when the group has a flip; otherwise it is
                    // left as it is.
                    parts.FlipType = typePartsFlip;
                }
            }
        }
    }
}
