/*
 * Represents a text part: a string drawn with a frame, a font and a shadow. Each of these three is
 * a separate object whose change events feed this part's base change handlers, so edits made
 * directly on them are reported as changes of the part. Replacing one through its property moves
 * those subscriptions from the old object to the new one. Copies and deserialized instances also
 * go through the property setters, which attach the handlers to the cloned or loaded objects.
 * Sizing and drawing both go through Drawing.Instance, using the text, unit, font and frame.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text {
	/// <summary>
	/// テキストクラス。
	/// </summary>
	[Serializable]
	public class TextBase : PartsBase {

		#region フィールド

		/// <summary>
		/// Never null: both the initializer and the Text setter rule it out.
		/// </summary>
		private string _text = string.Empty;
		/// <summary>
		/// Replaced only through the matching property, so that change subscriptions follow the
		/// live instance.
		/// </summary>
		private TextFrame _frame = new TextFrame();
		private TextFont _font = new TextFont();
		private TextShadow _shadow = new TextShadow();

		#endregion

		#region プロパティ

		/// <summary>
		/// オブジェクトの単位を取得、または設定します。
		/// </summary>
		public override UnitType Unit {
			get {
				//親クラスから単位参照を行う
				return base.Unit;
			}
			// The new unit is pushed into every unit-bearing sub-object before the base unit, all
			// inside one BeginUpdate/EndUpdate(true) pair; assigning the current unit does
			// nothing.
			set {
				if (value != base.Unit) {
					this.BeginUpdate();
					//子オブジェクトの単位
					Frame.Stroke.Unit = value;
					Frame.SpaceUnit = value;
					Font.Stroke.Unit = value;
					Shadow.Stroke.Unit = value;
					Shadow.OffsetUnit = value;
					//親も
					base.Unit = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// デフォルトサイズを取得します。
		/// </summary>
		public override SizeD DefaultSize {
			// Computed on every read from the text, unit, font and frame direction, so it reflects
			// any later edit to them.
			get { return Drawing.Instance.GetTextSize(Text, Unit, Font, Frame.Direction); }
		}

		/// <summary>
		/// 描画の文字列を取得、または設定します。
		/// </summary>
		public virtual string Text {
			get { return _text; }
			set {
				if (value == null) throw new ArgumentNullException();
				// String comparison is by value, so assigning equal text raises no change.
				if (value != _text) {
					this.BeginUpdate();
					_text = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 描画のスタイルを取得、または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextFrame Frame {
			get { return _frame; }
			set {
				if (value == null) throw new ArgumentNullException();
				// Handlers leave the old frame before the field is swapped, so later edits to the
				// detached frame no longer mark this part as changed.
				if (value != _frame) {
					this.BeginUpdate();
					//event
					_frame.Changing -= base.Changing_EventHandler;
					_frame.ChangingCancel -= base.ChangingCancel_EventHandler;
					_frame.Changed -= base.Changed_EventHandler;
					_frame = value;
					//event
					_frame.Changing += base.Changing_EventHandler;
					_frame.ChangingCancel += base.ChangingCancel_EventHandler;
					_frame.Changed += base.Changed_EventHandler;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 描画のフォントを取得、または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextFont Font {
			get { return _font; }
			set {
				if (value == null) throw new ArgumentNullException();
				// Same swap as Frame: the old font is unsubscribed and the new font subscribed,
				// inside one update.
				if (value != _font) {
					this.BeginUpdate();
					//event
					_font.Changing -= base.Changing_EventHandler;
					_font.ChangingCancel -= base.ChangingCancel_EventHandler;
					_font.Changed -= base.Changed_EventHandler;
					_font = value;
					//event
					_font.Changing += base.Changing_EventHandler;
					_font.ChangingCancel += base.ChangingCancel_EventHandler;
					_font.Changed += base.Changed_EventHandler;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 描画の影を取得、または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TextShadow Shadow {
			get { return _shadow; }
			set {
				if (value == null) throw new ArgumentNullException();
				// Same unsubscribe, swap and subscribe pattern as Frame and Font.
				if (value != _shadow) {
					this.BeginUpdate();
					//event
					_shadow.Changing -= base.Changing_EventHandler;
					_shadow.ChangingCancel -= base.ChangingCancel_EventHandler;
					_shadow.Changed -= base.Changed_EventHandler;
					_shadow = value;
					//event
					_shadow.Changing += base.Changing_EventHandler;
					_shadow.ChangingCancel += base.ChangingCancel_EventHandler;
					_shadow.Changed += base.Changed_EventHandler;
					this.EndUpdate(true);
				}
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public TextBase() {
			//event
			_frame.Changing += base.Changing_EventHandler;
			// Field initializers have already created the three sub-objects, so these
			// subscriptions cover the default instances.
			_frame.ChangingCancel += base.ChangingCancel_EventHandler;
			_frame.Changed += base.Changed_EventHandler;

			//event
			_font.Changing += base.Changing_EventHandler;
			_font.ChangingCancel += base.ChangingCancel_EventHandler;
			_font.Changed += base.Changed_EventHandler;

			//event
			_shadow.Changing += base.Changing_EventHandler;
			_shadow.ChangingCancel += base.ChangingCancel_EventHandler;
			_shadow.Changed += base.Changed_EventHandler;
		}

		/// <summary>
		/// 既存のパーツオブジェクトをコピーして、インスタンスを初期化します。
		/// </summary>
		/// <param name="source">複製するオブジェクト。</param>
		/// <remarks>
		/// 継承するクラスで利用してください。
		/// </remarks>
		protected TextBase(TextBase source) : base(source) {
			// This constructor does not chain to the parameterless one, so the default sub-objects
			// carry no handlers; the setters below attach handlers to the clones, and their -= on
			// the defaults removes nothing. The clones keep the copy from sharing a frame, font or
			// shadow with the source.
			this.Text = source.Text;
			this.Frame = source.Frame.Clone();
			this.Font = source.Font.Clone();
			this.Shadow = source.Shadow.Clone();
		}

		/// <summary>
		/// 現在のインスタンスを複製して、複製を作成します。
		/// </summary>
		/// <returns>新しいオブジェクトとして複製されたインスタンス。</returns>
		public override PartsBase Clone() {
			//自前のコンストラクタを使用して複製する
			return new TextBase(this);
		}


		/// <summary>
		/// 実装バージョン。
		/// </summary>
		public System.Version CurrentVersion {
			// Written under the key TextBase_Version; a new Version instance is returned on each
			// read.
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// シリアル化したデータを読み込み インスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化したオブジェクトに関するデータを保持する SerializationInfo。</param>
		/// <param name="context">転送元に関するコンテキスト情報を保持する StreamingContext。</param>
		protected TextBase(SerializationInfo info, StreamingContext context) : base(info, context) {
			//バージョン情報を得る
			Version ver = (Version)info.GetValue("TextBase_Version", typeof(Version));
			//バージョン別の分岐処理
			if (ver >= new Version(1, 0)) {
				// Loaded through the setters so that the null checks run and handlers are attached
				// to the deserialized sub-objects; a stored version below 1.0 leaves the
				// initializer defaults in place.
				this.Text = (string)info.GetValue("Text", typeof(string));
				Frame = (TextFrame)info.GetValue("Frame", typeof(TextFrame));
				Font = (TextFont)info.GetValue("Font", typeof(TextFont));
				Shadow = (TextShadow)info.GetValue("Shadow", typeof(TextShadow));
			}
		}

		/// <summary>
		/// コンストラクタの引数のシリアルデータへの格納の宣言。
		/// </summary>
		/// <param name="info">シリアル化したオブジェクトに関するデータを保持する SerializationInfo。</param>
		/// <param name="context">転送先に関するコンテキスト情報を保持する StreamingContext。</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base data goes first, then this class's keys, whose names must match the ones
			// read by the deserializing constructor.
			base.GetObjectData(info, context);

			//ver
			info.AddValue("TextBase_Version", CurrentVersion);
			info.AddValue("Text", this.Text);
			info.AddValue("Frame", Frame);
			info.AddValue("Font", Font);
			info.AddValue("Shadow", Shadow);
		}


		#endregion

		/// <summary>
		/// このパーツを描画します。
		/// </summary>
		/// <param name="drawingObject">描画対象オブジェクト。またはそのインスタンスのデバイスコンテキスト (DC)。</param>
		public override void Render(object drawingObject) {
			var gdi = Drawing.Instance;

			// DrawText runs between BeginDraw and EndDraw, which supply the unit, render matrix
			// and opacity for the call; the text is placed within Bounds.
			gdi.BeginDraw(drawingObject, Unit, base.RenderMatrix, Opacity);

			gdi.DrawText(Bounds, this.Text, Frame, Font, Shadow);

			gdi.EndDraw();
		}

	}
}
