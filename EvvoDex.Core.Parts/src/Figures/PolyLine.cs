using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 折れ線を表現します。
	/// </summary>
	[Serializable]
	public class PolyLine : PointBase {
		// Property
		/// <summary>
		/// 図形の輪郭が閉じているかどうかを取得または設定します。
		/// </summary>
		public override bool Closed {
			get {
				return base.Closed;
			}
			set {
				if (value != base.Closed) {
					BeginUpdate();
					base.Closed = value;

					PointCollection pc = base.Points;

					if (pc.Count > 0) {
						int last = pc.LastIndex;

						if (base.Closed) {
							// Closing appends a copy of the first point only if the last point
							// differs, so an already closed list is not doubled.
							if (pc[0] != pc[last]) {
								//------------------------------
								// 要素の最初と最後が異なれば
								//------------------------------
								pc.Add(pc[0]);
							}
						} else {
							// Opening removes the last point only when it equals the first, which
							// undoes the point added when closing.
							if (pc[0] == pc[last]) {
								//--------------------------
								// 要素の最初と最後が同じ
								//--------------------------
								pc.RemoveAt(last);
							}
						}
					}

					EndUpdate(false);
				}
			}
		}
		/// <summary>
		/// このクラスの Points プロパティに指定可能な最小値を取得します。
		/// </summary>
		[Browsable(false)]
		public override int MinimumPointCount {
			// Three points are the least this class allows.
			get { return 3; }
		}
		/// <summary>
		/// このクラスの Points プロパティに指定可能な最大値を取得します。
		/// </summary>
		[Browsable(false)]
		public override int MaximumPointCount {
			get { return int.MaxValue; }
		}

		// Method
	
		//----------------
		// コンストラクタ
		//----------------
		/// <summary>
		/// PolyLine クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PolyLine() : base() {
			// デフォルト値を代入
			base.Closed = ConfigSettings.Figures.PolyLine.DefaultClosed;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected PolyLine(PolyLine source) : base(source) {
			return;
		}

		/// <summary>
		/// このパーツを複製します。
		/// </summary>
		public override PartsBase Clone() {
			return new PolyLine(this);
		}

		#region Serialize/Deserialize
		/// <summary>
		/// PolyLineインスタンスの現在のバージョン情報を取得します。
		/// </summary>
		public Version CurrentVersion {
			get {
				return new Version("1.0");
			}
		}
		/// <summary>
		/// インスタンスの逆シリアル化に必要なデータを保持している
		/// <see cref="SerializationInfo"/> と送信元またはストリームを指定し
		/// PolyLine クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		protected PolyLine(SerializationInfo info, StreamingContext context) : base(info, context) {
			// 読み込んだバージョン情報を格納
			Version streamVer = (Version)info.GetValue("PolyLine_Version", typeof(Version));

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
			info.AddValue("PolyLine_Version", CurrentVersion);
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
			// 描画面準備
			Brush fill = null;
			// Only a closed outline is filled; an open polyline gets stroke only.
			if (this.Closed) {
				fill = this.Fill;
			}

			// 描画オブジェクト
			Drawing d = Drawing.Instance;

			// 描画準備
			d.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

			// 描画処理
			d.DrawLines(fill, this.Stroke, this.Bounds, this.Points);

			// 描画終了
			d.EndDraw();
		}
	}
}
