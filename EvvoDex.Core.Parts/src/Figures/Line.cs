using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 線を表現します。
	/// </summary>
	[Serializable]
	public class Line : PointBase {
		// Property

		//--------------
		// プロパティ
		//--------------

		/// <summary>
		/// 始点座標を取得または設定します。
		/// </summary>
		public PointD StartPoint {
			get {
				// Index 0 is the start point and index 1 the end point; the collection is expected
				// to hold at least two points.
				return Points[0];
			}
			set {
				if (value != Points[0]) {
					// An equal value is not written back, so no collection change event is raised.
					Points[0] = value;
				}
			}
		}
		/// <summary>
		/// 終点座標を取得または設定します。
		/// </summary>
		public PointD EndPoint {
			get {
				return Points[1];
			}
			set {
				if (value != Points[1]) {
					Points[1] = value;
				}
			}
		}
		/// <summary>
		/// 図形の輪郭が閉じているかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public override bool Closed {
			get { return base.Closed; }
			// Any value given is ignored and false is stored, so a line is never closed.
			set { base.Closed = false; }
		}

		// Method

		//----------------
		// コンストラクタ
		//----------------
		/// <summary>
		/// Line クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Line() : base() {
			// 閉図フラグを落とす
			this.Closed = false;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected Line(Line source) : base(source) {
			// All state comes from the copy constructor of PointBase; a Line has no fields of its
			// own.
			return;
		}

		/// <summary>
		/// このパーツを複製します。
		/// </summary>
		public override PartsBase Clone() {
			// The copy constructor keeps the points and the base figure state.
			return new Line(this);
		}

		#region Serialize/Deserialize
		/// <summary>
		/// Lineインスタンスの現在のバージョン情報を取得します。
		/// </summary>
		public Version CurrentVersion {
			get {
				return new Version("1.0");
			}
		}
		/// <summary>
		/// インスタンスの逆シリアル化に必要なデータを保持している
		/// <see cref="SerializationInfo"/> と送信元またはストリームを指定し
		/// Line クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		protected Line(SerializationInfo info, StreamingContext context) : base(info, context) {
			// 読み込んだバージョン情報を格納
			Version streamVer = (Version)info.GetValue("Line_Version", typeof(Version));

			//---------
			// Ver 1.0
			//---------
			if (streamVer >= new Version("1.0")) {
			}
		}
		/// <summary>
		/// インスタンスをシリアル化するのに必要なデータを
		/// <see cref="SerializationInfo"/> に設定し送信先を指定します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// PointBaseクラスへの処理はそのクラスに任す
			base.GetObjectData(info, context);

			// 格納バージョン
			info.AddValue("Line_Version", CurrentVersion);
		}
		#endregion

		/// <summary>
		/// 指定された描画面に図形を描画します。
		/// </summary>
		/// <param name="drawingObject">描画面</param>
		/// <remarks>
		/// 図形を描画する際の詳細は、EvvoDex.Core.Common.Drawing クラスを確認してください。
		/// </remarks>
		public override void Render(object drawingObject) {
			// 描画オブジェクト
			Drawing d = Drawing.Instance;

			// 描画準備
			d.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

			// 描画処理
			d.DrawLines(null, Stroke, Bounds, Points);

			// 描画終了
			d.EndDraw();
		}
	}
}
