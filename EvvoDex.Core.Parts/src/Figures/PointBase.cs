/*
 * Base for figures defined only by a list of points, keeping that list in step with the figure's
 * unit, location, size and bounds. Setting Unit, Location, Size or Bounds rewrites every point
 * from a snapshot array and writes the array back with Points.Copy inside a
 * BeginUpdate/EndUpdate(false) pair. Changes to the point collection reach the figure through
 * three handlers wired up in CreateEventHandler and detached in Dispose; the changed handler
 * recomputes the bounds before raising OnChanged. ResetMatrix folds the current Transform into the
 * point coordinates, and serialization stores the points under versioned keys next to Figure's
 * data.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 座標情報だけを持つ基本図形を表現します。
	/// </summary>
	[Serializable]
	public abstract class PointBase : Figure {
		// Field

		//----------
		// 座標情報
		//----------
		private PointCollection _points = new PointCollection();

		//--------------
		// イベント用変数
		//--------------
		private EventHandler points_CollectionChanging_EventHandler;
		/// <summary>
		/// The three delegates subscribed to _points in CreateEventHandler are kept in these fields
		/// so Dispose can remove exactly the same instances.
		/// </summary>
		private EventHandler points_CollectionChangingCancel_EventHandler;
		private EventHandler points_CollectionChanged_EventHandler;

		// Property

		/// <summary>
		/// 座標および大きさの単位を取得または設定します。
		/// </summary>
		public override UnitType Unit {
			get {
				return base.Unit;
			}
			set {
				// Assigning the current unit returns at once, with no update batch and no
				// conversion.
				if (value != base.Unit) {
					UnitType oldUnit = base.Unit;
					UnitType newUnit = value;
					// The points are snapshotted before base.Unit changes; each is converted from
					// oldUnit to newUnit, and the whole array is written back in one Copy.
					PointD[] temp = Points.ToArray();

					BeginUpdate();

					// 座標および単位をセットする
					base.Unit = newUnit;
					for (int i = 0; i < temp.Length; i++) {
						// The target unit is passed first and the source unit second.
						temp[i] = UnitTypeConverter.ToPoint(newUnit, oldUnit, temp[i]);
					}
					Points.Copy(temp);

					EndUpdate(false);
				}
			}
		}
		/// <summary>
		/// 図形の境界を取得または設定します。
		/// </summary>
		/// <remarks>図形の境界を取得または設定します。</remarks>
		[Browsable(false)]
		public override RectD Bounds {
			get {
				return base.Bounds;
			}
			set {
				RectD r = value;

				if (r != Bounds) {
					BeginUpdate();
					// Location is set before Size because the Size setter scales points around
					// base.Location, so the scaling happens around the new location rather than
					// the old one.
					Location = r.Location;
					Size = r.Size;
					EndUpdate(false);
				}
			}
		}
		/// <summary>
		/// 座標を取得または設定します。
		/// </summary>
		public override PointD Location {
			get { return base.Location; }
			set {
				if (value != base.Location) {
					PointD oldLocation = base.Location;
					PointD newLocation = value;
					// dif is the translation applied to every point; moving from (10,10) to
					// (15,12) gives (5,2), so a point at (20,30) moves to (25,32).
					SizeD dif = PointD.Subtract(newLocation, oldLocation);
					PointD[] pts = Points.ToArray();

					// 座標移動
					for (int i = 0; i < pts.Length; i++) {
						pts[i] = PointD.Add(pts[i], dif);
					}

					BeginUpdate();

					// Points and base.Location change inside the same update batch.
					Points.Copy(pts);
					base.Location = value;

					EndUpdate(false);
				}
			}
		}
		/// <summary>
		/// 図形の大きさを取得または設定します。
		/// </summary>
		public override SizeD Size {
			get {
				return base.Size;
			}
			set {
				if (value != base.Size) {
					SizeD oldSize = base.Size;
					SizeD newSize = value;
					PointD p = base.Location;
					double ratioW = 1, ratioH = 1;

					// 変動比率を求める（分母がゼロなら比率は１のまま）
					if (oldSize.Width != 0) {
						ratioW = newSize.Width / oldSize.Width;
					}
					if (oldSize.Height != 0) {
						ratioH = newSize.Height / oldSize.Height;
					}

					PointD[] pts = Points.ToArray();

					// 座標変動
					for (int i = 0; i < pts.Length; i++) {
						// Each point keeps its offset from the location, scaled per axis; with
						// location (0,0), old size 10x20 and new size 30x10 the ratios are 3 and
						// 0.5, so a point at (4,8) moves to (12,4).
						SizeD dif = PointD.Subtract(pts[i], p);
						dif.Width *= ratioW;
						dif.Height *= ratioH;
						pts[i] = PointD.Add(p, dif);
					}

					BeginUpdate();

					Points.Copy(pts);
					base.Size = value;

					EndUpdate(false);
				}
			}
		}
		/// <summary>
		/// 座標を取得します。
		/// </summary>
		public virtual PointCollection Points {
			get { return _points; }
		}
		/// <summary>
		/// このクラスの Points プロパティに指定可能な最小値を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual int MinimumPointCount {
			// Two is both the lower and the upper limit here; PolyBezier and PolyLine override
			// these.
			get { return 2; }
		}
		/// <summary>
		/// このクラスの Points プロパティに指定可能な最大値を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual int MaximumPointCount {
			get { return 2; }
		}

		// Methods

		//----------------
		// コンストラクタ
		//----------------
		/// <summary>
		/// PointBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PointBase() : base() {
			return;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected PointBase(PointBase source) : base(source) {
			// Source points go through Copy into this instance's own _points field; the source
			// collection object is not assigned here.
			this.Points.Copy(source.Points);
		}

		/// <summary>
		/// このパーツを複製します。
		/// </summary>
		public override PartsBase Clone() {
			// 抽象クラスにおいて実装しない
			return null;
		}

		#region Serialize/Deserialize
		/// <summary>
		/// PointBaseインスタンスの現在のバージョン情報を取得します。
		/// </summary>
		public Version CurrentVersion {
			get {
				return new Version("1.0");
			}
		}
		/// <summary>
		/// インスタンスの逆シリアル化に必要なデータを保持している
		/// <see cref="SerializationInfo"/> と送信元またはストリームを指定し
		/// PointBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		protected PointBase(SerializationInfo info, StreamingContext context) : base(info, context) {
			// 読み込んだバージョン情報を格納
			Version streamVer = (Version)info.GetValue("PointBase_Version", typeof(Version));

			//---------
			// Ver 1.0
			//---------
			if (streamVer >= new Version("1.0")) {
				// Only streams whose PointBase_Version is 1.0 or later have their stored Points
				// copied into _points.
				this.Points.Copy((PointCollection)info.GetValue("Points", typeof(PointCollection)));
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
			// Figureクラスへの処理はそのクラスに任す
			base.GetObjectData(info, context);

			// 格納バージョン
			info.AddValue("PointBase_Version", CurrentVersion);
			// These key names must match the ones read back in the deserialization constructor.
			info.AddValue("Points", this.Points);
		}
		#endregion

		/// <summary>
		/// 使用中のすべてのリソースを解放します。
		/// </summary>
		public override void Dispose() {
			// イベントをキャンセルする
			_points.CollectionChanging -= points_CollectionChanging_EventHandler;
			_points.CollectionChangingCancel -= points_CollectionChangingCancel_EventHandler;
			_points.CollectionChanged -= points_CollectionChanged_EventHandler;

			// The handlers are detached before base.Dispose, so the collection no longer calls
			// into this figure.
			base.Dispose();
		}
		/// <summary>
		/// 指定された描画面に図形を描画します。
		/// </summary>
		/// <param name="drawingObject">描画面</param>
		/// <remarks>
		/// 図形を描画する際の詳細は、EvvoDex.Core.Common.Drawing クラスを確認してください。
		/// </remarks>
		public override void Render(object drawingObject) {
			// 描画処理はサブクラスに任す
			// サブクラスにて実装しない場合 NotSupportedException 型の例外を投げます。
			throw new NotSupportedException();
		}

		/// <summary>
		/// イベントハンドラを生成します。
		/// </summary>
		protected override void CreateEventHandler() {
			// ベースのイベントは呼び出しておく
			base.CreateEventHandler();

			// The base handlers are created first; each delegate here is then built, kept in its
			// field and subscribed, which Dispose later undoes.
			this.points_CollectionChanging_EventHandler = new EventHandler(Points_CollectionChanging);
			this.points_CollectionChangingCancel_EventHandler = new EventHandler(Points_CollectionChangingCancel);
			this.points_CollectionChanged_EventHandler = new EventHandler(Points_CollectionChanged);

			_points.CollectionChanging += this.points_CollectionChanging_EventHandler;
			_points.CollectionChangingCancel += this.points_CollectionChangingCancel_EventHandler;
			_points.CollectionChanged += this.points_CollectionChanged_EventHandler;
		}
		/// <summary>
		/// 座標の変更が行われた時に発生するイベント
		/// </summary>
		/// <param name="sender">座標配列</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void Points_CollectionChanging(object sender, EventArgs e) {
			// 図形の変更処理開始イベント
			OnChanging(this);
		}
		/// <summary>
		/// 座標の変更がキャンセルされた時に発生するイベント
		/// </summary>
		/// <param name="sender">座標配列</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void Points_CollectionChangingCancel(object sender, EventArgs e) {
			// 図形の変更処理キャンセルイベント
			OnChangingCancel(this);
		}
		/// <summary>
		/// 座標が変更された時に発生するイベント
		/// </summary>
		/// <param name="sender">座標配列</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void Points_CollectionChanged(object sender, EventArgs e) {
			// オブジェクト境界の再計算
			CalculateBounds();

			// 図形変更完了イベント
			OnChanged(this);
		}

		/// <summary>
		/// オブジェクト境界を再計算します。
		/// </summary>
		public virtual void CalculateBounds() {
			// With fewer than two points the existing bounds are left unchanged. Otherwise the
			// rectangle starts at zero size on the first point and is unioned with every point,
			// the first included.
			if (this.Points.Count > 1) {

				// 座標配列から境界を求める
				RectD r = new RectD(Points[0].X, Points[0].Y, 0, 0);

				foreach (PointD p in Points) {
					r.Union(p);
				}

				// 境界セット
				base.Bounds = r;
			}
		}
		/// <summary>
		/// 座標値を再計算します。
		/// </summary>
		public virtual void ResetMatrix() {
			Transform t = this.Transform;
			// GetMatrix receives the center of the current bounds.
			Matrix m = t.GetMatrix(Bounds.Center);

			// 変換行列が単位行列でなければ
			if (!m.IsIdentity) {
				// 座標値に行列変換をかける
				PointD[] pts = Points.ToArray();
				// The points are transformed in a copy. Transform is then reset to a new Transform
				// before the points are written back, so the baked-in coordinates are not
				// transformed a second time.
				m.Transform(pts);

				BeginUpdate();

				// 座標変換用にプロパティリセット
				this.Transform = new Transform();

				// 変換した座標を格納
				this.Points.Copy(pts);

				EndUpdate(false);
			}
		}
	}
}
