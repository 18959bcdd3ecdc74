/*
 * Lays a string out along a path chosen by Effect.AlignStyle: an arc, a circle, a two-leg
 * polyline, a slanted segment or a cubic Bezier. The part's bounds are kept fitted to the rotated
 * characters. Changes to Text, Font or Effect run MakeAlignCurveData, which builds the path points
 * in _alignData from the current size, then UpdateCharacterInfo, which measures each text element
 * and places it on the path, then UpdatePartsBounds, which unions the rotated character boxes into
 * the part's size and BasePoint. Path points and boxes are held relative to BasePoint, so Location
 * + BasePoint + point gives drawing coordinates. Resize handlers rescale the path per style and
 * finish in UpdatePartsData, which repeats the layout and shifts the bounds onto the dragged
 * edges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Drawing.Fx20;
using AlignStyle = EvvoDex.Pstyle.Common.AlignStyle;
using CharacterInfo = EvvoDex.Pstyle.Drawing.Fx20.CharacterInfo;
using FontStyle = System.Drawing.FontStyle;
using MathLib = EvvoDex.Pstyle.Common.MathLib;
using TypeAlignCharacterDirection = EvvoDex.Pstyle.Common.TypeAlignCharacterDirection;

namespace EvvoDex.Pstyle.Parts.Text
{
	/// <summary>
	/// タイプアラインパーツの機能を提供するクラスです。
	/// </summary>
	[Serializable()]
	public class TypeAlign : TextBase
	{
		/// <summary>バージョン1.0用シリアライズ向けキー</summary>
		private const string _keyVersion_1_0			= "TypeAlign_Version";
		/// <summary>バージョン1.0用シリアライズ向けキー</summary>
		private const string _keyBounds_1_0				= "TypalBounds";
		/// <summary>バージョン1.0用シリアライズ向けキー</summary>
		private const string _keyBasePoint_1_0			= "BasePoint";
		/// <summary>バージョン1.0用シリアライズ向けキー</summary>
		private const string _keyAlignData_1_0			= "AlignData";
		/// <summary>バージョン1.0用シリアライズ向けキー</summary>
		private const string _keyCharacterInfos_1_0		= "CharacterInfos";

		/// <summary>空かどうか</summary>
		private bool					_empty				= true;
		/// <summary>カーブの整形が行われたかどうか</summary>
		private bool					_isAlignCurve;

		/// <summary>フォント情報</summary>
		private TextFont				_font				= new TextFont();
		/// <summary>エフェクト情報</summary>
		private TextEffect				_effect				= new TextEffect();
		/// <summary>基準点</summary>
		private PointD					_basePoint			= PointD.Empty;
		/// <summary>モトになる図形データ</summary>
		private PointD[]				_alignData			= new PointD[]{PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty};
		/// <summary>文字の情報</summary>
		private CollectionBase<CharacterInfo> _characterInfos = new CollectionBase<CharacterInfo>();

		/// <summary>
		/// 空かどうかを取得または設定します。
		/// </summary>
		public bool Empty
		{
			get{return _empty;}
			set{_empty = value;}
		}

		/// <summary>
		/// パーツの表示範囲を取得または設定します。
		/// </summary>
		/// <value>矩形の値です。</value>
		public override RectD Bounds
		{
			get
			{
				return base.Bounds;
			}
			set
			{
				// Assigning the bounds it already has does nothing, so no update batch is opened.
				if (value != base.Bounds)
				{
					BeginUpdate();

					base.Bounds = value;

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// テキストを取得または設定します。
		/// </summary>
		/// <remarks>フォントやエフェクトなど影響する値が設定された場合には、
		/// アライン情報を更新し、パーツの大きさを変更します。</remarks>
		public override string Text
		{
			get
			{
				return TextText.Text;
			}
			set
			{
				// Null is rejected; assigning the text it already has does nothing.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				else if (value != TextText.Text)
				{
					BeginUpdate();

					TextText.Text = value;
					// _isAlignCurve stays false until MakeAlignCurveData has run once, and the
					// serialization constructor does not set it. So the first text change after
					// construction or loading builds the default path for the current style from
					// base.DefaultSize. Later changes keep the existing path, which may have been
					// resized, and only re-measure and re-place the characters along it.
					if (!this._isAlignCurve)
					{
						this.MakeAlignCurveData();
						this.UpdateCharacterInfo();
						this.UpdatePartsBounds(_effect.CharDir);
					}
					else
					{
						this.UpdateCharacterInfo();
						this.UpdatePartsBounds(_effect.CharDir);
					}

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// フォント情報を取得または設定します。
		/// </summary>
		/// <remarks>表示方向が設定された場合には、
		/// アライン情報を更新し、パーツの大きさを変更します。</remarks>
		public override TextFont Font
		{
			get
			{
				return _font;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				else if (value != _font)
				{
					// Handlers move from the old font object to the new one, so only the current
					// font's Changing, ChangingCancel and Changed events reach this part.
					BeginUpdate();

					((ObjectBase)_font).Changing -= Changing_EventHandler;
					((ObjectBase)this._font).ChangingCancel -= ChangingCancel_EventHandler;
					((ObjectBase)_font).Changed -= Changed_EventHandler;

					// Size, name and style are compared before _font is replaced, while the old
					// values are still reachable. A change to any of them alters the measured
					// character sizes, so characters and bounds are rebuilt. Other differences
					// only swap the object and its subscriptions.
					bool updateEffect = false;
					if (_font.Size != value.Size) updateEffect = true;
					if (_font.Name != value.Name) updateEffect = true;
					if (_font.Style != value.Style) updateEffect = true;
				
					_font = value;

					((ObjectBase)_font).Changing += Changing_EventHandler;
					((ObjectBase)this._font).ChangingCancel += ChangingCancel_EventHandler;
					((ObjectBase)_font).Changed += Changed_EventHandler;

					if (updateEffect)
					{
						this.UpdateCharacterInfo();
						this.UpdatePartsBounds(_effect.CharDir);
					}

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// エフェクト情報を取得または設定します。
		/// </summary>
		/// <remarks>アラインやキャラクタの方向が設定された場合には、
		/// アライン情報を更新し、パーツの大きさを変更します。</remarks>
		public override TextEffect Effect
		{
			get
			{
				return _effect;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				else if (value != _effect)
				{
					BeginUpdate();

					((ObjectBase)_effect).Changing -= Changing_EventHandler;
					((ObjectBase)this._effect).ChangingCancel -= ChangingCancel_EventHandler;
					((ObjectBase)_effect).Changed -= Changed_EventHandler;

					// A new AlignStyle needs a new path shape, so EffectStyleChanged is told to
					// rebuild _alignData. A CharDir change keeps the path and only redoes the
					// characters and bounds, whose rotation handling depends on CharDir. Any other
					// difference only swaps the object.
					bool makeAlignCurve = false;
					bool updateCharDir = false;
					if (_effect.AlignStyle != value.AlignStyle) makeAlignCurve = true;
					if (_effect.CharDir != value.CharDir) updateCharDir = true;

					_effect = value;

					((ObjectBase)_effect).Changing += Changing_EventHandler;
					((ObjectBase)this._effect).ChangingCancel += ChangingCancel_EventHandler;
					((ObjectBase)_effect).Changed += Changed_EventHandler;

					if (makeAlignCurve || updateCharDir) {this.EffectStyleChanged(makeAlignCurve);}

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// 基準座標を取得または設定します。
		/// </summary>
		/// <remarks>テンプレートに保存されているデータは左上からのオフセット座標です。</remarks>
		public PointD BasePoint
		{
			get
			{
				return _basePoint;
			}
			set
			{
				if (value != _basePoint)
				{
					BeginUpdate();

					_basePoint = value;

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// アライン情報を取得または設定します。
		/// </summary>
		/// <remarks>BasePoint を足していない座標です。</remarks>
		public PointD[] AlignData
		{
			get
			{
				return _alignData;
			}
			set
			{
				// The comparison is by array reference. A different array has its first four
				// points copied into the existing _alignData, so the value must hold at least four
				// points and this part's array object is never replaced. Assigning the array
				// returned by the getter does nothing.
				if (value != _alignData)
				{
					BeginUpdate();

					_alignData[0] = value[0]; _alignData[1] = value[1];
					_alignData[2] = value[2]; _alignData[3] = value[3];

					EndUpdate();
				}
			}
		}

		/// <summary>
		/// 文字情報を取得または設定します。
		/// </summary>
		/// <remarks>テンプレートに保存されているデータは左上からのオフセット座標です。
		/// UpdateCharacterInfo、UpdatePartsBounds を行わないと計算に影響が出ます。</remarks>
		public CollectionBase<CharacterInfo> CharacterInfos
		{
			get{return _characterInfos;}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				else
				{
					// The previous collection is emptied before the new one is stored, so any
					// other holder of that old collection also sees it cleared.
					if (_characterInfos != null) {_characterInfos.Clear();}
					_characterInfos = value;
				}
			}
		}

		/// <summary>
		/// 規定のパーツサイズを取得します。
		/// </summary>
		/// <remarks>パーツが表示できる最小限のサイズです。</remarks>
		public override SizeD DefaultSize
		{
			get
			{
				SizeD size = base.DefaultSize;
				// With a zero side in the base size, the size is estimated as one font-size square
				// per text element: height Font.Size, width Font.Size times the element count.
				// With Font.Size 12, the text "ab" gives 24 by 12.
				if (size.Width == 0 || size.Height == 0)
				{
					size.Height = this.Font.Size;
					size.Width = 0;
					for (int i = 0; i < this.Text.Length;)
					{
						int charCount = 1;
						if (char.IsSurrogate(this.Text, i))
						{
							int j;
							// The scan takes every consecutive surrogate char, so two adjacent
							// surrogate pairs count as one element.
							for (j = i + 1; j < this.Text.Length && char.IsSurrogate(this.Text, j); j++){}
							charCount = j - i;
						}

						size.Width += this.Font.Size;

						i += charCount;
					}
				}
				// Once characters are laid out, their rotated union replaces the estimate. With
				// the one-slot array, GetTypeAlignSize records per-character bounds only when
				// there is at most one character; only the returned size is used.
				if (this._characterInfos != null && this._characterInfos.Count > 0)
				{
					RectD[] cb = new RectD[1];
					size = this.GetTypeAlignSize(this._characterInfos, ref cb);
				}
				return size;
			}
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public TypeAlign() : base()
		{
			this._empty							= true;
			this._isAlignCurve					= false;
			// Subscribes this part to the default effect's change events, so edits made to the
			// effect object reach the shared handlers.
			this._effect.Type					= EffectType.TypeAlign;
			((ObjectBase)_effect).Changing		+= Changing_EventHandler;
			((ObjectBase)this._effect).ChangingCancel += ChangingCancel_EventHandler;
			((ObjectBase)_effect).Changed		+= Changed_EventHandler;
		}

		/// <summary>
		/// コピーコンストラクタです。
		/// </summary>
		/// <param name="source">オリジナルのオブジェクトです。</param>
		protected TypeAlign(TypeAlign source) : base(source)
		{
			this.Empty							= source.Empty;
			this._isAlignCurve					= source._isAlignCurve;
			// _isAlignCurve is copied first because it decides whether the Text setter builds a
			// fresh default path. That setter may lay out characters with this object's effect
			// before the effect values below are copied.
			this.Text							= source.Text;
			this.Bounds							= source.Bounds;
			this.Effect.Type					= source.Effect.Type;
			this.Effect.AlignStyle				= source.Effect.AlignStyle;
			this.Effect.CharDir					= source.Effect.CharDir;
			this.BasePoint						= source.BasePoint;
			// The getter returns the internal array, so this setter copies the new array's empty
			// points into _alignData. Array.Copy then writes the source points straight into it,
			// and the source's array is not shared.
			this.AlignData						= new PointD[source.AlignData.Length];
			System.Array.Copy(source.AlignData, this.AlignData, source.AlignData.Length);
			// Applied last, after whatever layout the setters above produced.
			this.CharacterInfos.Copy(source.CharacterInfos);
		}

		/// <summary>
		/// ディープコピーを実行します。
		/// </summary>
		/// <returns>ディープコピーされたパーツ情報オブジェクトを返します。</returns>
		public override PartsBase Clone()
		{
			// Goes through the copy constructor, so the clone holds its own path array.
			return new TypeAlign(this);
		}

		/// <summary>
		/// カレントバージョンを取得します。
		/// </summary>
		public System.Version CurrentVersion
		{
			get{return new System.Version(1, 0);}
		}

		/// <summary>
		///  シリアライズのためのコンストラクタです。
		/// </summary>
		protected TypeAlign(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Get serialized data
			try
			{
				System.Version version = (System.Version) info.GetValue(_keyVersion_1_0, typeof(System.Version));
				// Values are read only when the stored version is 1.0 or later. An older stream
				// keeps the constructor defaults, including Empty true.
				if (version >= new System.Version(1, 0))
				{
					this.Empty		= false;
					// Bounds and BasePoint go through their setters. The four path points are
					// written into the existing array under the same suffixed keys GetObjectData
					// uses.
					this.Bounds		= (RectD) info.GetValue(_keyBounds_1_0, typeof(RectD));
					this.BasePoint	= (PointD) info.GetValue(_keyBasePoint_1_0, typeof(PointD));
					this.AlignData[0] = (PointD) info.GetValue(_keyAlignData_1_0 + "_0", typeof(PointD));
					this.AlignData[1] = (PointD) info.GetValue(_keyAlignData_1_0 + "_1", typeof(PointD));
					this.AlignData[2] = (PointD) info.GetValue(_keyAlignData_1_0 + "_2", typeof(PointD));
					this.AlignData[3] = (PointD) info.GetValue(_keyAlignData_1_0 + "_3", typeof(PointD));
					// The setter empties the initial collection and adopts the deserialized one as
					// is, without re-measuring.
					this.CharacterInfos	= (CollectionBase<CharacterInfo>) info.GetValue(_keyCharacterInfos_1_0, typeof(CollectionBase<CharacterInfo>));
				}
			}
			catch (SerializationException e)
			{
				// Logged and rethrown, so a stream lacking any of these keys fails construction.
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}

		/// <summary>
		///  オブジェクトをシリアライズするときに使用される、オブジェクトのデータを取得します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first. The keys here must mirror those read by the
			// serialization constructor, with the path split into four entries suffixed _0 to _3.
			base.GetObjectData(info, context);

			// Serialize object data
			try
			{
				info.AddValue(_keyVersion_1_0, this.CurrentVersion);
				info.AddValue(_keyBounds_1_0, this.Bounds);
				info.AddValue(_keyBasePoint_1_0, this.BasePoint);
				info.AddValue(_keyAlignData_1_0 + "_0", this.AlignData[0]);
				info.AddValue(_keyAlignData_1_0 + "_1", this.AlignData[1]);
				info.AddValue(_keyAlignData_1_0 + "_2", this.AlignData[2]);
				info.AddValue(_keyAlignData_1_0 + "_3", this.AlignData[3]);
				info.AddValue(_keyCharacterInfos_1_0, this.CharacterInfos);
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}

		/// <summary>
		/// Shared by the Effect setter and Reconstruct. It optionally rebuilds the default path for
		/// the current style, then re-places the characters and refits the bounds, all inside one
		/// update batch.
		/// </summary>
		private void EffectStyleChanged(bool makeAlignCurve)
		{
			BeginUpdate();

			if (makeAlignCurve){this.MakeAlignCurveData();}
			this.UpdateCharacterInfo();
			this.UpdatePartsBounds(_effect.CharDir);

			EndUpdate();
		}

		/// <summary>
		/// 表示レンダリングを実行します。
		/// </summary>
		/// <param name="drawingObject">表示オブジェクトです。</param>
		public override void Render(object drawingObject)
		{
			// No layout is recomputed here: DrawTypeAlign is handed the stored BasePoint,
			// AlignData and CharacterInfos, so drawing reflects the last UpdateCharacterInfo and
			// UpdatePartsBounds.
			EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing pd = new EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing();
			System.Drawing.Graphics g = (System.Drawing.Graphics)pd.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

			pd.DrawTypeAlign(g, Unit,
				Bounds, Frame,
				Font, Shadow,
				Effect,
				BasePoint, AlignData, CharacterInfos);

			pd.EndDraw();
		}

		private void MakeAlignCurveData()
		{
			BeginUpdate();

			// Size is reset to base.DefaultSize first because each shape builder below derives its
			// points from this.Size. The character list is cleared, since its boxes belong to the
			// old path.
			this.Size = base.DefaultSize;
			if (this._characterInfos != null)
			{
				this._characterInfos.Clear();
			}

			switch (_effect.AlignStyle)
			{
				case AlignStyle.Arc_01:
					this.MakeAlignCurveDataArc01();
					break;
				case AlignStyle.Arc_02:
					this.MakeAlignCurveDataArc02();
					break;
				case AlignStyle.Circle_01:
					this.MakeAlignCurveDataCircle01();
					break;
				case AlignStyle.Circle_02:
					this.MakeAlignCurveDataCircle02();
					break;
				case AlignStyle.Line_01:
					this.MakeAlignCurveDataLine01();
					break;
				case AlignStyle.Line_02:
					this.MakeAlignCurveDataLine02();
					break;
				case AlignStyle.Curve_01:
					this.MakeAlignCurveDataCurve01();
					break;
				case AlignStyle.Curve_02:
					this.MakeAlignCurveDataCurve02();
					break;
				default:
					break;
			}

			EndUpdate(false);

			// Set after the switch even when no case matched, which leaves _alignData as it was.
			// From now on UpdateCharacterInfo, a no-op while this flag is false, lays out
			// characters.
			this._isAlignCurve = true;
		}

		private void MakeAlignCurveDataArc01()
		{
			double width, height, r, dh;
			width						= this.Size.Width;
			height						= this.Size.Height;
			// Each shape has two mirrored branches: horizontal frames build from the width below y
			// = height, vertical frames build from the height beside x = -width.
			if (Frame.Direction != TextDirection.Vertical)
			{
				// The circle's circumference is three times the text width, for example width 100
				// gives r ≈ 47.75 and a bounding square of about 95.49. alignData[2] holds the
				// begin and sweep angles and alignData[3].X the direction, as read by
				// MakeCharacterInfoArc.
				r						= width * 3 / (2 * Math.PI);
				_alignData[0]			= new PointD(width / 2 - r, height);
				_alignData[1]			= new PointD(r * 2, r * 2);
				_alignData[2].X			= 210;
				_alignData[2].Y			= 330;
				_alignData[3].X			= 1;
				_alignData[3].Y			= 0;
			}
			else
			{
				// The same circumference rule using the height. Height 100 gives dh ≈ 47.75 and a
				// square of about 95.49, whose left edge is at -width - 95.49 and top at 50 -
				// 47.75 = 2.25. The begin angle is 300 and the sweep 60.
				dh						= height * 3 / (2 * Math.PI);
				_alignData[0]			= new PointD(-width - dh * 2, height / 2 - dh);
				_alignData[1]			= new PointD(dh * 2, dh * 2);
				_alignData[2].X			= 300;
				_alignData[2].Y			= 60;
				_alignData[3].X			= 1;
				_alignData[3].Y			= 0;
			}
		}

		private void MakeAlignCurveDataArc02()
		{
			double width, height, r, dh;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				//半径
				r						= width / 2 / Math.Cos(Math.PI / 6);
				_alignData[0]			= new PointD(width / 2 - r, -r * 2 + height);
				_alignData[1]			= new PointD(r * 2, r * 2);
				_alignData[2].X			= 150;
				_alignData[2].Y			= 30;
				_alignData[3].X			= 0;
				_alignData[3].Y			= 0;
			}
			else
			{
				//半径
				dh							= height / 2 / Math.Cos(Math.PI / 6);
				// The same rule using the height. The square is centred vertically on height / 2
				// with its left edge at 2·dh - width.
				_alignData[0]			= new PointD(dh * 2 - width, height / 2 - dh);
				_alignData[1]			= new PointD(dh * 2, dh * 2);
				_alignData[2].X			= 240;
				_alignData[2].Y			= 120;
				_alignData[3].X			= 0;
				_alignData[3].Y			= 0;
			}
		}

		private void MakeAlignCurveDataCircle01()
		{
			double width, height, r, dh;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				// The circumference equals the width. Width 100 gives r ≈ 15.92 and a 31.83
				// square, centred horizontally on width / 2 with its top at height. The begin and
				// sweep are both 90.
				r						= width / (2 * Math.PI);
				_alignData[0]			= new PointD(width / 2 - r, height);
				_alignData[1]			= new PointD(r * 2, r * 2);
				_alignData[2].X			= 90;
				_alignData[2].Y			= 90;
				_alignData[3].X			= 1;
				_alignData[3].Y			= 0;
			}
			else
			{
				// The vertical counterpart: height 100 gives dh ≈ 15.92. The square is centred
				// vertically on height / 2 with its right edge at -width, and the begin and sweep
				// are 180.
				dh						= height / (2 * Math.PI);
				_alignData[0]			= new PointD(-dh * 2 - width, height / 2 - dh);
				_alignData[1]			= new PointD(dh * 2, dh * 2);
				_alignData[2].X			= 180;
				_alignData[2].Y			= 180;
				_alignData[3].X			= 1;
				_alignData[3].Y			= 0;
			}
		}

		private void MakeAlignCurveDataCircle02()
		{
			double width, height, r, dh;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				// The circumference is 2·(width + height). Width 100 and height 20 give r ≈ 38.20
				// and a 76.39 square, centred horizontally on width / 2 with its top at y = r. The
				// begin and sweep are both 270 and the direction 0.
				r						= (width + height) / Math.PI;
				_alignData[0]			= new PointD(width / 2 - r, r);
				_alignData[1]			= new PointD(r * 2, r * 2);
				_alignData[2].X			= 270;
				_alignData[2].Y			= 270;
				_alignData[3].X			= 0;
				_alignData[3].Y			= 0;
			}
			else
			{
				// Uses the same radius from width + height; the square starts at x = -dh and is
				// centred on height / 2, with all angles 0.
				dh							= (width + height) / Math.PI;
				_alignData[0]			= new PointD(-dh, height / 2 - dh);
				_alignData[1]			= new PointD(dh * 2, dh * 2);
				_alignData[2].X			= 0;
				_alignData[2].Y			= 0;
				_alignData[3].X			= 0;
				_alignData[3].Y			= 0;
			}
		}

		private void MakeAlignCurveDataLine01()
		{
			double width, height, dh, dd;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				// Builds a chevron whose legs are each width / 2 long, so the path length equals
				// the width. Width 100 gives dh ≈ 43.30 and dd = 25, putting the ends at (6.70,
				// height + 25) and (93.30, height + 25) and the apex at (50, height).
				// MakeCharacterInfoLine01 reads only points 0 to 2.
				dh						= width / 2 * Math.Cos(Math.PI / 6);
				dd						= width / 2 * Math.Sin(Math.PI / 6);
				_alignData[0]			= new PointD(width / 2 - dh, height + dd);
				_alignData[1]			= new PointD(width / 2, height);
				_alignData[2]			= new PointD(width / 2 + dh, height + dd);
				_alignData[3]			= PointD.Empty;
			}
			else
			{
				// The same chevron on its side: the apex is at (-width, height / 2) and both ends
				// lie dd further left, dh above and below it.
				dd						= height / 2 * Math.Sin(Math.PI / 6);
				dh						= height / 2 * Math.Cos(Math.PI / 6);
				_alignData[0]			= new PointD(-width - dd, height / 2 - dh);
				_alignData[1]			= new PointD(-width, height / 2);
				_alignData[2]			= new PointD(-width - dd, height / 2 + dh);
				_alignData[3]			= PointD.Empty;
			}
		}

		private void MakeAlignCurveDataLine02()
		{
			double width, height, dh, dd;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				//高さ
				dh						= width / 2 * Math.Cos(Angles.DegreeToRadian(23));
				//幅
				dd						= width / 2 * Math.Sin(Angles.DegreeToRadian(23));
				// A single segment of length width, slanted 23° and centred on (width / 2,
				// height). Width 100 gives dh ≈ 46.03 and dd ≈ 19.54, so it runs from (3.97,
				// height + 19.54) to (96.03, height - 19.54).
				_alignData[0]			= new PointD(width / 2 - dh, height + dd);
				_alignData[1]			= new PointD(width / 2 + dh, height - dd);
				_alignData[2]			= PointD.Empty;
				_alignData[3]			= PointD.Empty;
			}
			else
			{
				//幅
				dd						= height / 2 * Math.Sin(Angles.DegreeToRadian(23));
				//高さ
				dh						= height / 2 * Math.Cos(Angles.DegreeToRadian(23));
				// The vertical counterpart, centred on (-width, height / 2) and running from dd
				// left and dh above to dd right and dh below.
				_alignData[0]			= new PointD(-width - dd, height / 2 - dh);
				_alignData[1]			= new PointD(-width + dd, height / 2 + dh);
				_alignData[2]			= PointD.Empty;
				_alignData[3]			= PointD.Empty;
			}
		}

		private void MakeAlignCurveDataCurve01()
		{
			double width, height;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				// An S-shaped cubic Bezier from (0, height) to (width, height), with control
				// points at the thirds 0.192·width above and below. Width 100 puts them at (33.33,
				// height - 19.2) and (66.67, height + 19.2).
				_alignData[0]			= new PointD(0, height);
				_alignData[1]			= new PointD(width / 3, height - width * 0.192);
				_alignData[2]			= new PointD(width * 2 / 3, height + width * 0.192);
				_alignData[3]			= new PointD(width, height);
			}
			else
			{
				// The vertical counterpart runs down x = -width, with controls 0.192·height to the
				// right and left at the thirds.
				_alignData[0]			= new PointD(-width, 0);
				_alignData[1]			= new PointD(-width + height * 0.192, height / 3);
				_alignData[2]			= new PointD(-width - height * 0.192, height * 2 / 3);
				_alignData[3]			= new PointD(-width, height);
			}
		}

		private void MakeAlignCurveDataCurve02()
		{
			double width, height;
			width						= this.Size.Width;
			height						= this.Size.Height;
			if (Frame.Direction != TextDirection.Vertical)
			{
				// Both control points coincide at (width / 2, height - width / 10) while the ends
				// sit width / 5 lower, giving one arch. Width 100 puts the ends at height + 20 and
				// the controls at height - 10.
				_alignData[0]			= new PointD(0, height + width / 5);
				_alignData[1]			= new PointD(width / 2, height - width / 10);
				_alignData[2]			= new PointD(width / 2, height - width / 10);
				_alignData[3]			= new PointD(width, height + width / 5);
			}
			else
			{
				// The vertical counterpart bulges right of x = -width by height / 10, with its
				// ends height / 5 to the left.
				_alignData[0]			= new PointD(-width - height / 5, 0);
				_alignData[1]			= new PointD(-width + height / 10, height / 2);
				_alignData[2]			= new PointD(-width + height / 10, height / 2);
				_alignData[3]			= new PointD(-width - height / 5, height);
			}
		}

		/// <summary>
		/// アラインパーツ情報を作成します。
		/// </summary>
		public CollectionBase<CharacterInfo> MakeCharacterInfo(System.Drawing.Graphics g, string text, TextFrame frame, TextFont font, AlignStyle alignStyle, PointD[] alignData)
		{
			// 左端をベースラインに配置、横方向へ一文字長の長さのアルファベットパーツを作る
			CollectionBase<CharacterInfo> characterInfos = new CollectionBase<CharacterInfo>();
			// MakeCharacterInfoPre yields one box per text element at the origin with angle 0, and
			// the style method then moves each box onto the path. An unknown style, or fewer than
			// two elements, returns the boxes still at the origin.
			this.MakeCharacterInfoPre(ref characterInfos, g, text, frame, font);
			switch (alignStyle)
			{
				case AlignStyle.Arc_01:
					this.MakeCharacterInfoArc01(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Arc_02:
					this.MakeCharacterInfoArc02(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Circle_01:
					this.MakeCharacterInfoCircle01(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Circle_02:
					this.MakeCharacterInfoCircle02(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Line_01:
					this.MakeCharacterInfoLine01(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Line_02:
					this.MakeCharacterInfoLine02(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Curve_01:
					this.MakeCharacterInfoCurve01(ref characterInfos, g, frame, font, alignData);
					break;
				case AlignStyle.Curve_02:
					this.MakeCharacterInfoCurve02(ref characterInfos, g, frame, font, alignData);
					break;
				default:
					break;
			}
			return characterInfos;
		}

		private void MakeCharacterInfoPre(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, string text, TextFrame frame, TextFont font)
		{
            EvvoDex.Core.Common.Drawing _gDrawing = EvvoDex.Core.Common.Drawing.Instance;
			// 文字・大きさ・角度などを決定する
			EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing pd = new EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing();
			// The family comes from the shared Drawing instance. If it is not found, or lacks the
			// requested style, every element becomes a font-size square instead of being measured.
			System.Drawing.FontFamily family = _gDrawing.GetFontFamily(font.Name) as FontFamily;
			FontStyle style	= pd.ToFontStyle(font.Style);
			
			bool useFont = true;
			if (family == null) {useFont = false;}
			if (family != null && !family.IsStyleAvailable(style)) {useFont = false;}

			if (!useFont)
			{
				for(int i = 0; i < text.Length;)
				{
					int charCount = 1;
					if(char.IsSurrogate(text, i))
					{
						int j;
						for(j = i + 1; j < text.Length && char.IsSurrogate(text, j); j++){}
						charCount = j - i;
					}

					string str = text.Substring(i, charCount);
					RectD bounds = new RectD(0, 0, font.Size, font.Size);
					CharacterInfo cinfo = new CharacterInfo(str, bounds, 0);
					characterInfos.Add(cinfo);
            	
					i += charCount;
				}
				return;
			}

			// Created at the font's point size. Rectangles are measured in g's page units and
			// converted to the part's Unit below with g's DPI.
			System.Drawing.Font f				    = new System.Drawing.Font(family, System.Convert.ToSingle(font.GetFontSize(UnitType.Point)), style);
			CharacterRange[] charRange = new CharacterRange[1]{new CharacterRange(0, 1)};
			// The whole string's measured size serves as the layout area for each single element.
			RectangleF rangeRect = new RectangleF(PointF.Empty, g.MeasureString(text, f));
			// Works on a clone, which is disposed after the loop. The vertical flag follows the
			// frame direction, and trailing spaces are left out of measurement.
			StringFormat strFormat				    = (StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone();
			if (frame.Direction == TextDirection.Vertical)
			{
				strFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
			}
			else
			{
				strFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
			}
			strFormat.FormatFlags &= ~StringFormatFlags.MeasureTrailingSpaces;

			for(int i = 0; i < text.Length;)
			{
				int charCount = 1;
				if(char.IsSurrogate(text, i))
				{
					int j;
					for(j = i + 1; j < text.Length && char.IsSurrogate(text, j); j++){}
					charCount = j - i;
				}

				string str = text.Substring(i, charCount);
				// CharacterRange is a struct, so it is copied out, changed and stored back before
				// SetMeasurableCharacterRanges. The range starts at 0 and covers all chars of the
				// element, because only that element's substring is measured.
				CharacterRange cr = charRange[0];
				cr.First						= 0;
				cr.Length						= charCount;
				charRange[0]					= cr;
				strFormat.SetMeasurableCharacterRanges(charRange);
				Region[] region				    = g.MeasureCharacterRanges(str, f, rangeRect, strFormat);
				Region reg						= region[0];
				RectangleF rect				    = reg.GetBounds(g);
				// Only the width and height of the region's bounds are kept, and each box starts
				// at (0, 0) for the style method to position. The Region is disposed once its
				// bounds are read.
				reg.Dispose();
				RectD bounds = UnitTypeConverter.ToRect(this.Unit, g.DpiX, g.DpiY, new RectD(0, 0, rect.Width, rect.Height));
				CharacterInfo cinfo = new CharacterInfo(str, bounds, 0);
				characterInfos.Add(cinfo);
            	
				i += charCount;
			}
			strFormat.Dispose();
			f.Dispose();
		}

		private void MakeCharacterInfoArc01(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoArc(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoArc02(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoArc(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoArc(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			// With fewer than two elements the n - 1 gap count below would be zero, so the boxes
			// are left at the origin.
			if (characterInfos.Count < 2) {return;}
			// The arc lies on the ellipse in the box whose top-left is alignData[0] and whose
			// width and height are alignData[1]. It runs from begin over sweep in the direction
			// from alignData[3].X.
			RectD arcR			    						= new RectD(alignData[0], new SizeD(alignData[1].X, alignData[1].Y));
			double begin			    						= alignData[2].X;
			double sweep			    						= alignData[2].Y;
			int direction			    						= (int)alignData[3].X;
			
			double arcLength			    					= MathLib.CalcArcLength(arcR, begin, sweep, direction);
			
			double len			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				// A box's advance is its width in horizontal frames and its height in vertical
				// frames.
				len	+= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
			}

			// Leftover length is spread into n - 1 equal gaps, so the first box starts at the
			// arc's start and the last ends at its end. An arc length of 300 and three 20-wide
			// boxes give a margin of 120, centres at 10, 150 and 290, and st of about 0.033, 0.5
			// and 0.967.
			double margin			    						= (arcLength - len) / (characterInfos.Count - 1);
			
			double[] st			    							= new double[characterInfos.Count];
			double start			    						= 0.0;
			int i			    								= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				double w								    	= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
				start		    								+= w / 2;
				// Text longer than the arc makes the margin negative; any centre that would fall
				// before the start is clamped to 0.
				double st2				    					= start >= 0 ? start : 0.0;
				st[i++]										= st2 / arcLength;
				start		    								+= w / 2 + margin;
			}
			
			PointD[] point			    						= new PointD[characterInfos.Count];
			double[] rot			    						= new double[characterInfos.Count];
			for(i = 0; i < characterInfos.Count; i++)
			{
				// CalcPositionOnArc writes the point at fraction st[i] into point[i] and returns
				// the angle later stored on that box.
				rot[i]			    							= MathLib.CalcPositionOnArc(
																	arcR,
																	begin,
																	sweep,
																	direction,
																	arcLength,
																	st[i],
																	ref point[i]);
			}
			
			MakeupCharacterInfo(ref characterInfos, point, rot);
		}

		private void MakeCharacterInfoCircle01(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoCircle(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoCircle02(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoCircle(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoCircle(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			if (characterInfos.Count < 2) {return;}
			RectD arcR			    						= new RectD(alignData[0], new SizeD(alignData[1].X, alignData[1].Y));
			double begin			    						= alignData[2].X;
			double sweep			    						= alignData[2].Y;
			int direction			    						= (int)alignData[3].X;

			double arcLength			    					= MathLib.CalcArcLength(arcR, begin, sweep, direction);

			double len			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				len		    									+= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
			}
			
			// Here the leftover is split into n gaps, one of them closing the loop, and the first
			// centre starts half a gap in, so spacing is even all round. A length of 300 and three
			// 20-wide boxes give a margin of 80, centres at 50, 150 and 250, and st of 1/6, 1/2
			// and 5/6.
			double margin			    						= (arcLength - len) / characterInfos.Count;
			
			double[] st			    							= new double[characterInfos.Count];
			// With a negative margin the layout starts at 0 instead of half a gap in.
			double start			    						= margin >= 0 ? margin / 2 : 0.0;
			int i			    								= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				double w								    	= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
				start		    								+= w / 2;
				double st2				    					= start >= 0 ? start : 0.0;
				st[i++]										= st2 / arcLength;
				start		    								+= w / 2 + margin;
			}
			
			PointD[] point			    						= new PointD[characterInfos.Count];
			double[] rot			    						= new double[characterInfos.Count];
			for(i = 0; i < characterInfos.Count; i++)
			{
				rot[i]			    							= MathLib.CalcPositionOnArc(
																	arcR,
																	begin,
																	sweep,
																	direction,
																	arcLength,
																	st[i],
																	ref point[i]);
			}
			
			MakeupCharacterInfo(ref characterInfos, point, rot);
		}

		private void MakeCharacterInfoLine01(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			if (characterInfos.Count < 2) {return;}
			PointD a			    							= alignData[0];
			PointD b			    							= alignData[1];
			PointD c			    							= alignData[2];
			
			// The path length is the sum of both legs; for the default chevron each leg is width /
			// 2.
			double len01			    						= Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
			double len12			    						= Math.Sqrt((c.X - b.X) * (c.X - b.X) + (c.Y - b.Y) * (c.Y - b.Y));
			
			double len			    							= len01 + len12;
			
			double elen			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				elen	+= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
			}

			// The same n - 1 gap spreading as on the arc, with st as a fraction of the whole
			// polyline.
			double margin			    						= (len - elen) / (characterInfos.Count - 1);
			
			double[] st			    							= new double[characterInfos.Count];
			double start			    						= 0.0;
			int i			    								= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				double w								    	= frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height;
				start		    								+= w / 2;
				double st2				    					= start >= 0 ? start : 0.0;
				st[i++]										= st2 / len;
				start		    								+= w / 2 + margin;
			}
			
			PointD[] point			    						= new PointD[characterInfos.Count];
			double[] rot			    						= new double[characterInfos.Count];
			for(i = 0; i < characterInfos.Count; i++)
			{
				// CalcPositionOnPolyLine receives the box's own advance w as well as its fraction.
				double w										= frame.Direction != TextDirection.Vertical ? characterInfos[i].Bounds.Width : characterInfos[i].Bounds.Height;
				rot[i]			    							= MathLib.CalcPositionOnPolyLine(
																	a,
																	b,
																	c,
																	st[i],
																	w,
																	ref point[i]);
			}
			
			MakeupCharacterInfo(ref characterInfos, point, rot);
		}

		private void MakeCharacterInfoLine02(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			if (characterInfos.Count < 2) {return;}
			PointD a			    							= alignData[0];
			PointD b			    							= alignData[1];
			
			double len			    							= Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
			
			double elen			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				elen	+= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
			}

			double margin			    						= (len - elen) / (characterInfos.Count - 1);
			
			double[] st			    							= new double[characterInfos.Count];
			double start			    						= 0.0;
			int i			    								= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				double w								    	= frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height;
				start		    								+= w / 2;
				double st2				    					= start >= 0 ? start : 0.0;
				st[i++]										= st2 / len;
				start		    								+= w / 2 + margin;
			}
			
			PointD[] point			    						= new PointD[characterInfos.Count];
			double[] rot			    						= new double[characterInfos.Count];
			for(i = 0; i < characterInfos.Count; i++)
			{
				// CalcPositionOnLine writes the point at fraction st[i] of segment a to b and
				// returns the rotation stored on the box.
				rot[i]			    							= MathLib.CalcPositionOnLine(
																	a,
																	b,
																	st[i],
																	ref point[i]);
			}
			
			MakeupCharacterInfo(ref characterInfos, point, rot);
		}

		private void MakeCharacterInfoCurve01(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoCurve(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoCurve02(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			MakeCharacterInfoCurve(ref characterInfos, g, frame, font, alignData);
		}

		private void MakeCharacterInfoCurve(ref CollectionBase<CharacterInfo> characterInfos, System.Drawing.Graphics g, TextFrame frame, TextFont font, PointD[] alignData)
		{
			if (characterInfos.Count < 2) {return;}
			// The same gap spreading as on the arc, using the length of the four-point Bezier.
			double blen				    						= MathLib.CalcBezierLength(alignData);
			
			double len			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				len	+= (frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height);
			}

			double margin			    						= (blen - len) / (characterInfos.Count - 1);
			
			double[] st			    							= new double[characterInfos.Count];
			double start			    						= 0.0;
			int i			    								= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				double w								    	= frame.Direction != TextDirection.Vertical ? charInfo.Bounds.Width : charInfo.Bounds.Height;
				start		    								+= w / 2;
				double st2				    					= start >= 0 ? start : 0.0;
				// Unlike the other styles, st holds the distance along the curve, not a fraction
				// of its length, and that distance is what CalcPositionOnBezier receives.
				st[i++]										= st2;
				start		    								+= w / 2 + margin;
			}
			
			PointD[] point			    						= new PointD[characterInfos.Count];
			double[] rot			    						= new double[characterInfos.Count];
			for(i = 0; i < characterInfos.Count; i++)
			{
				point[i]			    						= MathLib.CalcPositionOnBezier(alignData, st[i]);
				// The angle is taken from the curve's tangent at the computed point.
				rot[i]			    							= MathLib.CalcTangentOnBezier(alignData, point[i]);
			}
			
			MakeupCharacterInfo(ref characterInfos, point, rot);
		}

		private void MakeupCharacterInfo(ref CollectionBase<CharacterInfo> characterInfos, PointD[] charPos, double[] charTangent)
		{
			int index			    							= 0;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				RectD bounds			    					= charInfo.Bounds;
				// Each box is anchored by its bottom centre on the path point: point (50, 80) with
				// a 20 by 24 box gives top-left (40, 56). GetPartsBounds rotates about this same
				// pivot. CharacterInfo is a reference type, so these changes land on the stored
				// objects. Both arrays need one entry per character.
				bounds.Location									= new PointD(charPos[index].X - bounds.Width / 2, charPos[index].Y - bounds.Height);
				charInfo.Bounds									= bounds;
				charInfo.Angle		    						= charTangent[index];
				index++;
			}
		}

		private void UpdateCharacterInfo()
		{
			// Does nothing until MakeAlignCurveData has built a path.
			if (!this._isAlignCurve){return;}
			// The old layout is cleared before measuring, so an exception while measuring leaves
			// the list empty. Measuring uses a 1×1 bitmap's Graphics set to Pixel units.
			if (this._characterInfos != null){this._characterInfos.Clear();}
			System.Drawing.Bitmap img			    			= new System.Drawing.Bitmap(1, 1);
			System.Drawing.Graphics g			    			= System.Drawing.Graphics.FromImage(img);
			EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing pd = new EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing();
			g.PageUnit											= pd.ToGraphicsUnit(UnitType.Pixel);

			// Reads the current Text, Frame, Font, style and path, so each must already be up to
			// date when this runs.
			CollectionBase<CharacterInfo> cb					= this.MakeCharacterInfo(
																g, 
																this.Text, 
																this.Frame, 
																this.Font,
																this.Effect.AlignStyle,
																this.AlignData);
            this.CharacterInfos.Copy(cb);
			g.Dispose();
			img.Dispose();
		}

		private void UpdatePartsBounds(TypeAlignCharacterDirection dir)
		{
			RectD bounds											= base.Bounds;
			// calcBounds is the union of the rotated boxes in path coordinates. BasePoint becomes
			// its negated top-left, and the size is adopted while Location is kept. A union
			// top-left of (-40, 10) with size 180 by 60 gives BasePoint (40, -10) and a 180 by 60
			// part at the old location.
			RectD calcBounds										= this.GetPartsBounds(dir);
			BeginUpdate();
			this.BasePoint											= new PointD(-calcBounds.X, -calcBounds.Y);
			calcBounds.Location										= bounds.Location;
			base.Bounds												= calcBounds;
			EndUpdate();
		}

		/// <summary>
		/// 整形します。
		/// </summary>
		public void Reconstruct()
		{
			// Discards the current path, including any resizing, and rebuilds the default one for
			// the current style from base.DefaultSize.
			BeginUpdate();
			this.EffectStyleChanged(true);
			EndUpdate();
		}

		private RectD GetPartsBounds(TypeAlignCharacterDirection dir)
		{
			RectD bounds											= RectD.Empty;
			foreach(CharacterInfo charInfo in CharacterInfos)
			{
				RectD charBounds									= charInfo.Bounds;
				PointD lt											= charBounds.TopLeft;
				
				// Character rotation counts only when dir is Ordinary; otherwise boxes enter the
				// union unrotated.
				double angle										= dir == TypeAlignCharacterDirection.Ordinary ? charInfo.Angle : 0;
				
				if (angle != 0)
				{
					// The top-left is rotated about the bottom centre where MakeupCharacterInfo
					// anchored the box. The box is then passed with that moved corner to
					// MathLib.RotateRect, and its MathLib.GetBounds becomes the box's extent.
					PointD center									= new PointD(charBounds.Center.X, charBounds.Bottom);
					lt				    							= MathLib.RotatePointBase(lt, center, angle);
				}
				
				charBounds.Location									= new PointD(lt.X, lt.Y);
				charBounds   	    								= MathLib.GetBounds(MathLib.RotateRect(charBounds, charBounds.Location, angle));
				// An empty list returns RectD.Empty; the first non-empty box seeds the union.
				if (bounds.IsEmpty){bounds = charBounds;}else{bounds.Union(charBounds);}
			}
			return bounds;
		}

		private SizeD GetTypeAlignSize(CollectionBase<CharacterInfo> characterInfos, ref RectD[] characterBounds)
		{
			int index			    								= 0;
			// Uses the same rotation rule as GetPartsBounds, but reads it from Effect.CharDir.
			// Per-character bounds are stored only when characterBounds has a slot for every
			// character, and only the union's size is returned.
			bool setCharBounds			    						= (characterBounds.Length >= characterInfos.Count);
			RectD bounds			    							= RectD.Empty;
			foreach(CharacterInfo charInfo in characterInfos)
			{
				RectD charBounds									= charInfo.Bounds;
				PointD lt											= charBounds.TopLeft;
				
				double angle										= this.Effect.CharDir == TypeAlignCharacterDirection.Ordinary ? charInfo.Angle : 0;
				
				if (angle != 0)
				{
					PointD center									= new PointD(charBounds.Center.X, charBounds.Bottom);
					lt				    							= MathLib.RotatePointBase(lt, center, angle);
				}
				
				charBounds.Location									= new PointD(lt.X, lt.Y);
				charBounds   	    								= MathLib.GetBounds(MathLib.RotateRect(charBounds, charBounds.Location, angle));
				if (setCharBounds){characterBounds[index] = charBounds;}
				if (bounds.IsEmpty){bounds = charBounds;}else{bounds.Union(charBounds);}
				index++;
			}

			return bounds.Size;
		}

		/// <summary>
		/// パーツのリサイズを実行します。
		/// </summary>
		public override RectD Resize(uint type, PartsBase baseParts, RectD bounds, Keys keys)
		{
			// Each style method adjusts AlignData and ends in UpdatePartsData, which sets
			// base.Bounds itself. None of them reassign newBounds, so the requested bounds are
			// returned as given. An unknown style changes nothing.
			HandleTypes _type											= (HandleTypes)type;
			RectD newBounds												= bounds;
			switch (this._effect.AlignStyle)
			{
				case AlignStyle.Arc_01:
					this.ResizeArc01(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Arc_02:
					this.ResizeArc02(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Circle_01:
					this.ResizeCircle01(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Circle_02:
					this.ResizeCircle02(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Line_01:
					this.ResizeLine01(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Line_02:
					this.ResizeLine02(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Curve_01:
					this.ResizeCurve01(_type, baseParts, keys, ref newBounds);
					break;
				case AlignStyle.Curve_02:
					this.ResizeCurve02(_type, baseParts, keys, ref newBounds);
					break;
			}
			return newBounds;
		}

		private void ResizeArc01(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			this.ResizeArc(handleType, baseParts, keys, ref newBounds);
		}

		private void ResizeArc02(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			this.ResizeArc(handleType, baseParts, keys, ref newBounds);
		}

		private void ResizeCircle01(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			this.ResizeArc(handleType, baseParts, keys, ref newBounds);
		}

		private void ResizeCircle02(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			this.ResizeArc(handleType, baseParts, keys, ref newBounds);
		}

		private void ResizeArc(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			RectD old													= base.Bounds;
			// Scales are the new part size over the old, so 100 to 150 wide gives scaleX 1.5.
			double scaleX												= newBounds.Width / old.Width;
			double scaleY												= newBounds.Height / old.Height;

			PointD recLB												= old.Location;
			recLB.Offset(this.BasePoint);
			PointD arcLB												= this.AlignData[0];
			arcLB.Offset(recLB);

			// arc の circumccribes から外接矩形を計算
			RectD arcCircum										= new RectD(arcLB, new SizeD(this.AlignData[1]));
			// Only the size of the circle's box (AlignData[1]) is scaled, each side clamped to 0.1
			// to 10000, while its top-left AlignData[0] stays fixed relative to BasePoint. A 95.49
			// box with scaleX 1.5 becomes about 143.24 wide.
			double w													= arcCircum.Width * scaleX;
			if (w < 0.1) {w = 0.1;}
			if (w > 10000) {w = 10000;}
			double h													= arcCircum.Height * scaleY;
			if (h < 0.1) {h = 0.1;}
			if (h > 10000) {h = 10000;}
			this.AlignData[1].X									= w;
			this.AlignData[1].Y									= h;
			
			this.UpdatePartsData(old, newBounds, handleType);
		}

		private void ResizeLine01(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			RectD old													= base.Bounds;
			double scaleX												= newBounds.Width / old.Width;
			double scaleY												= newBounds.Height / old.Height;
			
			// Absolute positions are the part's location plus BasePoint plus the path point.
			// Deltas are measured there and added to the relative AlignData.
			PointD offset												= old.Location;
			offset.Offset(this.BasePoint);
			
			PointD[] points												= new PointD[3];
			Array.Copy(this.AlignData, points, 3);
			points[0].Offset(offset);
			points[1].Offset(offset);
			points[2].Offset(offset);
			
			int[] horLineIndex											= null;
			int[] verLineIndex											= null;
			
			// Each handle lists which points move: horizontal lists shift X and vertical lists
			// shift Y. A negative entry names a point whose Y offset is taken negated, and North's
			// -1 means point 1, the apex.
			switch (handleType)
			{
				case HandleTypes.North:
					verLineIndex										= new int[1]{-1};
					break;
		
				case HandleTypes.South:
					verLineIndex										= new int[2]{0, 2};
					break;
		
				case HandleTypes.West:
				case HandleTypes.East:
					horLineIndex										= new int[3]{0, 1, 2};
					break;
		
				case HandleTypes.NorthWest:
				case HandleTypes.NorthEast:
				case HandleTypes.SouthWest:
				case HandleTypes.SouthEast:
					horLineIndex										= new int[2]{1, 2};
					verLineIndex										= new int[2]{2, 0};
					break;
				default:
					break;
			}
			
			double sizeDelta											= 0;
			if (horLineIndex != null && horLineIndex.Length > 0)
			{
				for (int i = 0; i < horLineIndex.Length; i++)
				{
					// A point's X offset from the old left edge is scaled by scaleX - 1, so a
					// point 60 right of the edge moves 30 when scaleX is 1.5. A point exactly on
					// the edge moves by the plain width change.
					sizeDelta											= points[horLineIndex[i]].X - old.Left;
					if (sizeDelta != 0)
					{
						sizeDelta										*= scaleX - 1;
					}
					else
					{
						sizeDelta										= newBounds.Width - old.Width;
					}
					this.AlignData[horLineIndex[i]].X					+= sizeDelta;
				}
				// Point 2 is mirrored about the apex so the chevron stays symmetric. A shrink that
				// pushes the apex to within 0.1 of point 0 holds it 0.1 right of point 0, with
				// point 2 another 0.1 beyond.
				this.AlignData[2].X									= 2 * this.AlignData[1].X - this.AlignData[0].X;
				if (sizeDelta < 0 && this.AlignData[1].X < this.AlignData[0].X + 0.1)
				{
					this.AlignData[1].X								= this.AlignData[0].X + 0.1;
					this.AlignData[2].X								= this.AlignData[1].X + 0.1;
				}
			}
			
			if (verLineIndex != null && verLineIndex.Length > 0)
			{
				for (int i = 0; i < verLineIndex.Length; i++)
				{
					// d is -1 for a negative entry and idx is the entry's absolute value, with 999
					// mapping to point 0. The Y offset from the old top, times d, is scaled by
					// scaleY - 1, or replaced by the plain height change when it is zero.
					int d										    = verLineIndex[i] >= 0 ? 1 : -1;
					int idx										    = verLineIndex[i] * d;
					idx											    = idx == 999 ? 0 : idx;
					sizeDelta										= (points[idx].Y - old.Top) * d;
					if (sizeDelta != 0)
					{
						sizeDelta									*= scaleY - 1;
					}
					else
					{
						sizeDelta									= newBounds.Height - old.Height;
					}
					this.AlignData[idx].Y							+= sizeDelta;
				}

				// カーブが半分以上ハンドルを越えていったら強制的に戻す
				if (scaleY - 1 < 0)	//	扁平化
				{
					// The apex is kept at least 0.1 above point 0 in Y.
					if (this.AlignData[1].Y >= this.AlignData[0].Y)
					{
						this.AlignData[1].Y								= this.AlignData[0].Y - 0.1;
					}
				}
			}

			// The path is capped at 10000 each way. Too wide moves point 2 to 10000 right of point
			// 0 and recentres the apex; too tall puts both ends 10000 below the apex.
			RectD rectBounds											= MathLib.GetBounds(this.AlignData);
			if (rectBounds.Width > 10000)
			{
				this.AlignData[2].X										= this.AlignData[0].X + 10000;
				this.AlignData[1].X										= (this.AlignData[0].X + this.AlignData[2].X) / 2;
			}
			if (rectBounds.Height > 10000)
			{
				this.AlignData[0].Y										= this.AlignData[1].Y + 10000;
				this.AlignData[2].Y										= this.AlignData[0].Y;
			}
			this.UpdatePartsData(old, newBounds, handleType);
		}

		private void ResizeLine02(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			RectD old													= base.Bounds;
			double scaleX												= newBounds.Width / old.Width;
			double scaleY												= newBounds.Height / old.Height;
			
			PointD offset												= old.Location;
			offset.Offset(this.BasePoint);
			
			PointD[] points												= new PointD[2];
			Array.Copy(this.AlignData, points, 2);
			points[0].Offset(offset);
			points[1].Offset(offset);
			
			int verLineIndex											= -1;
			int horLineIndex											= -1;
			int[] nearOrder;
			
			switch (handleType)
			{
				case HandleTypes.North:
				case HandleTypes.South:
					// MathLib.SortNearPointIndex orders the two endpoints against the old top or
					// left edge, and the second entry of that order is the one moved; the other
					// endpoint stays put.
					nearOrder											= MathLib.SortNearPointIndex(points, old.Top, false);
					horLineIndex										= nearOrder[1];
					break;
		
				case HandleTypes.West:
				case HandleTypes.East:
					nearOrder											= MathLib.SortNearPointIndex(points, old.Left, true);
					verLineIndex										= nearOrder[1];
					break;
		
				case HandleTypes.NorthWest:
				case HandleTypes.NorthEast:
				case HandleTypes.SouthWest:
				case HandleTypes.SouthEast:
					nearOrder											= MathLib.SortNearPointIndex(points, old.Left, true);
					verLineIndex										= nearOrder[1];
					nearOrder											= MathLib.SortNearPointIndex(points, old.Top, false);
					horLineIndex										= nearOrder[1];
					break;
				default:
					break;
			}
				
			if (verLineIndex != -1)
			{
				// As in ResizeLine01, the offset from the old left edge is scaled by scaleX - 1,
				// falling back to the width change when the point lies on the edge.
				double sizeDelta										= points[verLineIndex].X - old.Left;
				if (sizeDelta != 0)
				{
					sizeDelta											*= scaleX - 1;
				}
				else
				{
					sizeDelta											= newBounds.Width - old.Width;
				}
				this.AlignData[verLineIndex].X							+= sizeDelta;
			}
				
			if (horLineIndex != -1)
			{
				// The same rule in Y, measured from the old top edge and scaled by scaleY - 1.
				double sizeDelta										= points[horLineIndex].Y - old.Top;
				if (sizeDelta != 0)
				{
					sizeDelta											*= scaleY - 1;
				}
				else
				{
					sizeDelta											= newBounds.Height - old.Height;
				}
				this.AlignData[horLineIndex].Y							+= sizeDelta;
			}
			this.UpdatePartsData(old, newBounds, handleType);
		}

		private void ResizeCurve01(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			RectD old													= base.Bounds;
			double scaleX												= newBounds.Width / old.Width;
			double scaleY												= newBounds.Height / old.Height;
			
			PointD offset												= old.Location;
			offset.Offset(this.BasePoint);
			
			PointD[] points												= new PointD[4];
			Array.Copy(this.AlignData, points, 4);
			int i;
			for (i = 0; i < points.Length; i++)
			{
				points[i].Offset(offset);
			}
			
			bool horLineIndex											= false;
			bool verLineIndex											= false;
			
			switch (handleType)
			{
				case HandleTypes.North:
				case HandleTypes.South:
					horLineIndex										= true;
					break;
		
				case HandleTypes.West:
				case HandleTypes.East:
					verLineIndex										= true;
					break;
		
				case HandleTypes.NorthWest:
				case HandleTypes.NorthEast:
				case HandleTypes.SouthWest:
				case HandleTypes.SouthEast:
					horLineIndex										= true;
					verLineIndex										= true;
					break;
				default:
					break;
			}
				
			if (verLineIndex)
			{
				// These three steps scale every point's X about point 0 by scaleX: point 2 first
				// takes point 3's shift, then its own offset from point 3, for a net (p2 -
				// p0)·(scaleX - 1). With p0 = 0, p2 = 66.67, p3 = 100 and scaleX 1.5, p3 becomes
				// 150 and p2 becomes 66.67 + 50 - 16.67 = 100.
				double sizeDelta										= points[1].X - points[0].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[1].X										+= sizeDelta;
				
				sizeDelta												= points[3].X - points[0].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[3].X										+= sizeDelta;
				this.AlignData[2].X										+= sizeDelta;
				
				sizeDelta												= points[2].X - points[3].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[2].X										+= sizeDelta;
			}
				
			if (horLineIndex)
			{
				// The ends' Y offsets from the old top are scaled by scaleY - 1. One control is
				// then rebuilt so the S stays mirrored: if point 1 is at or above point 2, point 2
				// is set to the new end Y plus point 0's height over point 1; otherwise point 1 is
				// set from point 2 the same way. The other control keeps its Y.
				double sizeDelta										= points[0].Y - old.Top;
				sizeDelta												*= scaleY - 1;
				this.AlignData[0].Y										+= sizeDelta;
				sizeDelta												= points[3].Y - old.Top;
				sizeDelta												*= scaleY - 1;
				this.AlignData[3].Y										+= sizeDelta;
				if (points[1].Y <= points[2].Y)
				{
					sizeDelta											= points[0].Y - points[1].Y;
					this.AlignData[2].Y									= this.AlignData[3].Y + sizeDelta;
				}
				else
				{
					sizeDelta											= points[3].Y - points[2].Y;
					this.AlignData[1].Y									= this.AlignData[0].Y + sizeDelta;
				}
			}
			this.UpdatePartsData(old, newBounds, handleType);
		}

		private void ResizeCurve02(HandleTypes handleType, PartsBase baseParts, Keys keys, ref RectD newBounds)
		{
			RectD old													= base.Bounds;
			double scaleX												= newBounds.Width / old.Width;
			double scaleY												= newBounds.Height / old.Height;
			
			PointD offset												= old.Location;
			offset.Offset(this.BasePoint);
			
			PointD[] points												= new PointD[4];
			Array.Copy(this.AlignData, points, 4);
			int i;
			for (i = 0; i < points.Length; i++)
			{
				points[i].Offset(offset);
			}
			
			bool verLineIndex											= false;
			int upIndex										    		= -1;
			int downIndex									    		= -1;
			
			switch (handleType)
			{
				case HandleTypes.North:
				case HandleTypes.South:
					upIndex												= 0;
					downIndex											= 3;
					// The two ends move vertically unless point 0 has a smaller Y than point 1, in
					// which case the two controls move instead. The default arch has its ends
					// below the controls, so its ends move.
					if (points[0].Y < points[1].Y)
					{
						upIndex											= 1;
						downIndex										= 2;
					}
					break;
		
				case HandleTypes.West:
				case HandleTypes.East:
					verLineIndex										= true;
					break;
		
				case HandleTypes.NorthWest:
				case HandleTypes.NorthEast:
				case HandleTypes.SouthWest:
				case HandleTypes.SouthEast:
					verLineIndex										= true;
					upIndex												= 0;
					downIndex											= 3;
					if (points[0].Y < points[1].Y)
					{
						upIndex											= 1;
						downIndex										= 2;
					}
					break;
				default:
					break;
			}

			if (verLineIndex)
			{
				// X scales about point 0 exactly as in ResizeCurve01.
				double sizeDelta										= points[1].X - points[0].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[1].X										+= sizeDelta;
				
				sizeDelta												= points[3].X - points[0].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[3].X										+= sizeDelta;
				this.AlignData[2].X										+= sizeDelta;
				
				sizeDelta												= points[2].X - points[3].X;
				sizeDelta												*= scaleX - 1;
				this.AlignData[2].X										+= sizeDelta;
			}
				
			if (upIndex != -1)
			{
				// Both chosen points have their Y offset from the old top scaled by scaleY - 1;
				// the other pair keeps its Y.
				double sizeDelta										= points[upIndex].Y - old.Top;
				sizeDelta												*= scaleY - 1;
				this.AlignData[upIndex].Y								+= sizeDelta;

				sizeDelta												= points[downIndex].Y - old.Top;
				sizeDelta												*= scaleY - 1;
				this.AlignData[downIndex].Y								+= sizeDelta;
			}
			this.UpdatePartsData(old, newBounds, handleType);
		}

		private int[] CheckSameCase3Items(PointD[] points, int[] sortedIndex, bool xCheck)
		{
			int[] idxArray										= null;
			double[] coordinates								= new double[3];
			for (int i = 0; i < 3; i++)
			{
				coordinates[i]								= xCheck ? points[i].X : points[i].Y;
			}
			// Compares the X or Y of the three points in sortedIndex order. All three equal
			// returns {0, 2}. The first two equal returns {0, 2} when one of them is point 1,
			// otherwise {1}. Any other case returns the last two sorted indices.
			if (coordinates[sortedIndex[0]] == coordinates[sortedIndex[1]] && coordinates[sortedIndex[0]] == coordinates[sortedIndex[2]])
			{
				idxArray									= new int[2]{0, 2};
			}
			else if (coordinates[sortedIndex[0]] == coordinates[sortedIndex[1]])
			{
				if (sortedIndex[0] == 1 || sortedIndex[1] == 1)
				{
					idxArray								= new int[2]{0, 2};
				}
				else
				{
					idxArray								= new int[1]{1};
				}
			}
			else
			{
				idxArray									= new int[2]{sortedIndex[1], sortedIndex[2]};
			}
			return idxArray;
		}

		private void UpdatePartsData(RectD oldBounds, RectD newBounds, HandleTypes handleType)
		{
			// Re-lays out the characters on the adjusted path and refits the size, which keeps the
			// old location; the switch then shifts the result onto the dragged edges.
			this.UpdateCharacterInfo();
			this.UpdatePartsBounds(this._effect.CharDir);

			PointD offset									= PointD.Empty;
			RectD calcBounds								= base.Bounds;
			// Edges the handle drags line up with newBounds, and an axis it does not drag stays
			// centred on the old bounds. For South and the south corners the top stays where
			// UpdatePartsBounds left it, so the part grows downward. For East, refitted bounds at
			// left 10 and width 150 with newBounds right 140 give offset X = 140 - 160 = -20.
			switch (handleType)
			{
				case HandleTypes.North:
					offset.X							= oldBounds.Center.X - calcBounds.Center.X;
					offset.Y							= newBounds.Top - calcBounds.Top;
					break;
				case HandleTypes.South:
					offset.X							= oldBounds.Center.X - calcBounds.Center.X;
					break;
				case HandleTypes.West:
					offset.X							= newBounds.Left - calcBounds.Left;
					offset.Y							= oldBounds.Center.Y - calcBounds.Center.Y;
					break;
				case HandleTypes.East:
					offset.X							= newBounds.Right - calcBounds.Right;
					offset.Y							= oldBounds.Center.Y - calcBounds.Center.Y;
					break;
				case HandleTypes.NorthWest:
					offset.X							= newBounds.Left - calcBounds.Left;
					offset.Y							= newBounds.Top - calcBounds.Top;
					break;
				case HandleTypes.NorthEast:
					offset.X							= newBounds.Right - calcBounds.Right;
					offset.Y							= newBounds.Top - calcBounds.Top;
					break;
				case HandleTypes.SouthWest:
					offset.X							= newBounds.Left - calcBounds.Left;
					break;
				case HandleTypes.SouthEast:
					offset.X							= newBounds.Right - calcBounds.Right;
					break;
				default:
					break;
			}

			calcBounds.Offset(offset);
			base.Bounds										= calcBounds;
		}

		/// <summary>
		/// リサイズ情報を更新します。
		/// </summary>
		public void Resized(TypeAlign source)
		{
			BeginUpdate();

			// Takes bounds, base point and path points from another instance, with the points
			// copied into this part's own array, then re-lays out. UpdatePartsBounds recomputes
			// BasePoint and size from the characters, so only the source's location and path
			// persist.
			Bounds												= source.Bounds;
			BasePoint											= source.BasePoint;
			AlignData											= source.AlignData;
			this.UpdateCharacterInfo();
			this.UpdatePartsBounds(_effect.CharDir);

			EndUpdate();
		}

		/// <summary>
		/// デフォルト時の外接矩形を取得します。
		/// </summary>
		public RectD GetDefaultBounds()
		{
			// Changes this part: Size is reset, the default path is rebuilt, the characters are
			// re-laid out and BasePoint is overwritten. The fitted rectangle is returned without
			// being assigned.
			this.MakeAlignCurveData();
			this.UpdateCharacterInfo();
			RectD bounds										= this.GetPartsBounds(_effect.CharDir);
			this.BasePoint										= new PointD(-bounds.X, -bounds.Y);
			// The rectangle is moved so its top-left matches the part's current top-left, keeping
			// only its size.
			SizeD sizeDelta										= this.Bounds.TopLeft - bounds.TopLeft;
			bounds.Offset(sizeDelta);
			return bounds;
		}
	}
}
