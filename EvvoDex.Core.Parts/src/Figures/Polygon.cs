/*
 * Regular polygon or star whose vertices are not stored; they are rebuilt from Bounds, Shape,
 * Corner and Ratio on each Render. Shape, Corner and Ratio start from ConfigSettings defaults. The
 * Corner and Ratio setters reject values outside the configured limits with
 * ArgumentOutOfRangeException, and each actual change is wrapped in BeginUpdate/EndUpdate(true).
 * Copy construction and deserialization assign through the same setters, so copied and stored
 * values are range-checked again. createPolygonPoints places the vertices around Bounds' center
 * using RadiusX and RadiusY, alternating outer and inner radii for a star, and repeats the first
 * point at the end.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 多角形を表現します。
	/// </summary>
	[Serializable]
	public class Polygon : Figure {
		// Field
		//----------------------
		// フィールド
		//----------------------
		private PolygonShape _shape = ConfigSettings.Figures.Polygon.DefaultShape;
		/// <summary>
		/// Initial values come straight from ConfigSettings and are not range-checked here, unlike
		/// values passed through the Corner and Ratio setters.
		/// </summary>
		private int _corner = ConfigSettings.Figures.Polygon.DefaultCorner;
		private double _ratio = ConfigSettings.Figures.Polygon.DefaultRatio;

		// Property

		/// <summary>
		/// 多角形を表わす図形を取得または設定します。
		/// </summary>
		public PolygonShape Shape {
			get {
				return _shape;
			}
			set {
				if (value != _shape) {
					BeginUpdate();
					_shape = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// 角の数を取得または設定します。
		/// </summary>
		public int Corner {
			get {
				return _corner;
			}
			set {
				if (value < ConfigSettings.Figures.Polygon.MinimumCorner
					|| value > ConfigSettings.Figures.Polygon.MaximumCorner) {
					// The range check comes before the equality test, so any out-of-range value
					// throws even when it matches the current one.
					throw new ArgumentOutOfRangeException();
				}

				if (value != _corner) {
					BeginUpdate();
					_corner = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// スターのサイズ比を取得または設定します。
		/// </summary>
		public double Ratio {
			get {
				return _ratio;
			}
			set {
				if (value < ConfigSettings.Figures.Polygon.MinimumRatio ||
					value > ConfigSettings.Figures.Polygon.MaximumRatio) {
					throw new ArgumentOutOfRangeException();
				}

				if (value != _ratio) {
					BeginUpdate();
					_ratio = value;
					EndUpdate(true);
				}
			}
		}

		// Methods

		/// <summary>
		/// Polygon クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Polygon()
			: base() {
			return;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected Polygon(Polygon source) : base(source) {
			// Assigning through the properties instead of the fields re-runs the range checks and
			// opens an update batch for each value that differs from the default.
			this.Shape = source.Shape;
			this.Corner = source.Corner;
			this.Ratio = source.Ratio;
		}

		/// <summary>
		/// このパーツを複製します。
		/// </summary>
		public override PartsBase Clone() {
			return new Polygon(this);
		}

		#region Serialize/Deserialize
		/// <summary>
		/// Polygonインスタンスの現在のバージョン情報を取得します。
		/// </summary>
		public Version CurrentVersion {
			get {
				return new Version("1.0");
			}
		}
		/// <summary>
		/// インスタンスの逆シリアル化に必要なデータを保持している
		/// <see cref="SerializationInfo"/> とコンテキストを指定し
		/// Polygon クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		protected Polygon(SerializationInfo info, StreamingContext context) : base(info, context) {
			// 読み込んだバージョン情報を格納
			Version streamVer = (Version)info.GetValue("Polygon_Version", typeof(Version));

			//---------
			// Ver 1.0
			//---------
			if (streamVer >= new Version("1.0")) {
				// Restored values pass through the setters, so a stream whose Corner or Ratio
				// falls outside the configured limits throws during deserialization.
				this.Shape = (PolygonShape)info.GetValue("Shape", typeof(PolygonShape));
				this.Corner = (int)info.GetValue("Corner", typeof(int));
				this.Ratio = (double)info.GetValue("Ratio", typeof(double));
			}
		}
		/// <summary>
		/// インスタンスをシリアル化するのに必要なデータを、
		/// <see cref="SerializationInfo"/> を使用して設定します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// Figureクラスへの処理はそのクラスに任す
			base.GetObjectData(info, context);

			// 格納バージョン
			info.AddValue("Polygon_Version", this.CurrentVersion);
			// These key names must match the ones read in the deserialization constructor.
			info.AddValue("Shape", this.Shape);
			info.AddValue("Corner", this.Corner);
			info.AddValue("Ratio", this.Ratio);
		}
		#endregion

		/// <summary>
		/// 指定された描画面に図形を描画します。
		/// </summary>
		/// <param name="drawingObject">描画面</param>
		/// <remarks>
		/// 図形を描画する際の詳細は、<see cref="Drawing"/> クラスを確認してください。
		/// </remarks>
		public override void Render(object drawingObject) {
			// 描画オブジェクト
			Drawing d = Drawing.Instance;

			// 描画準備
			d.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

			// 描画処理
			d.DrawLines(this.Fill, this.Stroke, this.Bounds, this.createPolygonPoints());

			// 描画終了
			d.EndDraw();
		}

		/// <summary>
		/// 多角形（星）座標を作成します。
		/// </summary>
		/// <returns>多角形座標配列</returns>
		private PointCollection createPolygonPoints() {
			// 境界情報
			RectD r = this.Bounds;
			// 中心座標
			PointD c = r.Center;

			// スターか？
			bool isStar = (this.Shape == PolygonShape.Star);
			// サイズ比率
			double ratio = this.Ratio / ConfigSettings.Figures.Polygon.MaximumRatio;
			// 角の数
			int cor = this.Corner;
			// A star has twice as many vertices, with outer points alternating with inner points;
			// for example, Corner 5 gives 10 vertices before the closing one.
			if (isStar) {
				cor *= 2;
			}
			// 半径
			double rx = r.RadiusX;
			double ry = r.RadiusY;
			// スターの時に使う半径
			double srx = rx * ratio;
			// ratio is Ratio divided by the configured maximum, so at the maximum Ratio the inner
			// radii equal the outer ones.
			double sry = ry * ratio;

			// 座標配列
			PointCollection pts = new PointCollection();

			// 指定した角の数だけループ
			for (int i = 0; i < cor; i++) {
				// 座標を作る為に使う角度
				double angle = Angles.MaximumRadian * i / cor;
				// 格納用の座標
				PointD p = PointD.Empty;

				// スターかそうでないか
				if (isStar && i % 2 == 1) {
					// Odd indices of a star use the inner radii, while even indices and every
					// plain polygon vertex use the outer radii.
					p.X = Math.Sin(angle) * srx;
					p.Y = Math.Cos(angle) * sry;
				} else {
					p.X = Math.Sin(angle) * rx;
					p.Y = Math.Cos(angle) * ry;
				}

				// ＸＹ軸を合す
				p.X = c.X + p.X;
				// Y is subtracted, so vertex 0 (angle 0, sine 0, cosine 1) lands at (c.X, c.Y -
				// ry).
				p.Y = c.Y - p.Y;

				// 座標を格納し次の座標へ
				pts.Add(p);
			}

			// 最終的に始点と終点の座標をあわせる
			pts.Add(pts[0]);

			// The list holds cor + 1 points, and the last one repeats the first.
			return pts;
		}
	}
}
