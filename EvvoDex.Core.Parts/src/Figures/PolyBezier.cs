/*
 * Cubic Bezier curve stored as anchors at indices 0, 3, 6 and so on, with two control points
 * between each pair of anchors, so n segments take 3n+1 points. Toggling Closed appends or removes
 * a closing anchor and its two controls, then recomputes controls through
 * CalculateControlPointsAtCloseChanged. That method handles the two-segment case itself and
 * otherwise delegates to CalculateControlPoints. Interior anchors get controls from
 * calculateCenterControlPoints, placed along the line from the previous anchor to the next one.
 * For open curves the two end controls come from calculateEdgeControlPoints, and Render fills the
 * curve only when it is closed.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// ベジエ曲線を表現します。
	/// </summary>
	[Serializable]
	public class PolyBezier : PointBase {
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
					// All edits run inside one update batch, and base.Closed is set first because
					// the steps below read it.
					BeginUpdate();
					base.Closed = value;

					PointCollection pc = base.Points;

					if (pc.Count > 0) {
						// last is the index before any point is added or removed, and it is the
						// value passed on for control recalculation when closing.
						int last = pc.LastIndex;

						if (base.Closed) {
							if (pc[0] != pc[last]) {
								//------------------------------
								// 要素の最初と最後が異なれば
								//------------------------------
								pc.Add(pc[0]);
								// Together with the Add above, three copies of the first point are
								// appended: two control points and the closing anchor. For
								// example, 4 points (one segment) become 7 (two segments).
								pc.Add(pc[0]);
								pc.Add(pc[0]);

								//----------------------------
								// コントロール座標をセット
								//----------------------------
								CalculateControlPointsAtCloseChanged(last);
							}
						} else {
							// Opening removes points only when the last point equals the first;
							// otherwise the list is kept as it is.
							if (pc[0] == pc[last]) {
								//--------------------------
								// 要素の最初と最後が同じ
								//--------------------------
								pc.RemoveAt(last);
								// The removals run from the end backwards so each index is still
								// valid: the closing anchor and then its two controls.
								pc.RemoveAt(last - 1);
								pc.RemoveAt(last - 2);

								//----------------------------
								// コントロール座標をセット
								//----------------------------
								if (pc.Count / 3 != 1) { // セグメントが１のとき呼ばない
									// This is skipped when one segment remains (4 points, since
									// 4/3 is 1); for example, 10 points become 7 and the call is
									// made with index 6.
									CalculateControlPointsAtCloseChanged(pc.LastIndex);
								}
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
			// One segment needs 4 points, and there is no practical upper limit.
			get { return 4; }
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
		/// PolyBezier クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PolyBezier() : base() {
			// デフォルト値を代入
			base.Closed = ConfigSettings.Figures.PolyBezier.DefaultClosed;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected PolyBezier(PolyBezier source)
			: base(source) {
			return;
		}

		/// <summary>
		/// このパーツを複製します。
		/// </summary>
		public override PartsBase Clone() {
			return new PolyBezier(this);
		}

		#region Serialize/Deserialize
		/// <summary>
		/// PolyBezierインスタンスの現在のバージョン情報を取得します。
		/// </summary>
		public Version CurrentVersion {
			get {
				return new Version("1.0");
			}
		}
		/// <summary>
		/// インスタンスの逆シリアル化に必要なデータを保持している
		/// <see cref="SerializationInfo"/> と送信元またはストリームを指定し
		/// PolyBezier クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化オブジェクトデータ </param>
		/// <param name="context">シリアル化ストリーム、コンテキストを指定します。</param>
		protected PolyBezier(SerializationInfo info, StreamingContext context) : base(info, context) {
			// 読み込んだバージョン情報を格納
			Version streamVer = (Version)info.GetValue("PolyBezier_Version", typeof(Version));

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
			info.AddValue("PolyBezier_Version", CurrentVersion);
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
			if (this.Closed) {
				// Open curves are drawn with a null fill brush.
				fill = this.Fill;
			}

			// 描画オブジェクト
			Drawing d = Drawing.Instance;

			// 描画準備
			d.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

			// 描画処理
			d.DrawBeziers(fill, this.Stroke, this.Bounds, this.Points);

			// 描画終了
			d.EndDraw();
		}

		/// <summary>
		/// ベジエ曲線のコントロール座標を計算します。
		/// </summary>
		/// <param name="pointIndex">目標座標配列インデックス</param>
		/// <param name="closed">閉図形ならば</param>
		public void CalculateControlPoints(int pointIndex, bool closed) {
			// Points are edited in place. A count of 1, or any count that is not 3n+1, leaves
			// everything untouched. A pointIndex of -1 recomputes every anchor; any other index
			// recomputes the anchor of segment pointIndex/3 and both neighbours.
			PointCollection pts = base.Points;

			//--------------------------
			// Pointsの要素数の取得
			//--------------------------
			int pointCount = pts.Count;

			//---------------------------------
			// Pointsの要素数が1より大きい
			// Pointsの要素数を3で割ると1余る
			//---------------------------------
			if(pointCount > 1 && pointCount % 3 == 1) {
				//-----------------------------------------
				// 要素数からセグメント数を取得
				//-----------------------------------------
				int segment = pointCount / 3;
				//------------------------
				// セグメント数が１のとき
				//------------------------
				// 線形へ変更
				//------------------------
				if (segment == 1) {
					// With one segment both controls sit on their anchors, which gives a straight
					// segment.
					pts[1] = pts[0];
					pts[2] = pts[3];
				} else {
					if (pointIndex == -1) {
						//------------------------
						// 全体のコントロール
						//------------------------
						for (int seg = 0; seg < segment; seg++) {
							// For open curves the helper skips seg 0 and seg equal to segment, so
							// only interior anchors change in this loop.
							calculateCenterControlPoints(pts, segment, seg, closed);
						}
					} else {
						//------------------------
						// 要素の追加より
						//------------------------
						int seg = pointIndex / 3;

						//------------------------
						// 左要素
						//------------------------
						calculateCenterControlPoints(pts, segment, seg - 1, closed);
						//------------------------
						// 要素
						//------------------------
						calculateCenterControlPoints(pts, segment, seg, closed);
						//------------------------
						// 右要素
						//------------------------
						calculateCenterControlPoints(pts, segment, seg + 1, closed);
					}

					//--------------------------
					// 閉図形でなければ
					//--------------------------
					if (!closed) {
						//--------------------------
						// エッジコントロールを計算
						//--------------------------
						calculateEdgeControlPoints(pts, segment, 0, closed);
						// End controls are computed after the interior ones because
						// calculateEdgeControlPoints reads the inner control beside each end, and
						// that control is written by the interior pass.
						calculateEdgeControlPoints(pts, segment, segment, closed);
					}
				}
			}
		}
		/// <summary>
		/// 閉図形のプロパティが変更されたときに
		/// ベジエ曲線のコントロール座標を計算します。
		/// </summary>
		/// <param name="pointIndex">パラメータ</param>
		public void CalculateControlPointsAtCloseChanged(int pointIndex) {
			// Closed is read from the base class, so it holds the value the Closed setter has just
			// stored.
			PointCollection pts = base.Points;
			bool closed = base.Closed;

			//--------------------------
			// Pointsの要素数の取得
			//--------------------------
			int pointCount = pts.Count;

			//---------------------------------
			// Pointsの要素数が1より大きい
			// Pointsの要素数を3で割ると1余る
			//---------------------------------
			if (pointCount > 1 && pointCount % 3 == 1) {
				//-----------------------------------------
				// 要素数からセグメント数を取得
				//-----------------------------------------
				int segment = pointCount / 3;
				//------------------------
				// セグメント数が2のとき
				//------------------------
				if (segment == 2) {
					//------------------------
					// 閉図形になるとき
					//------------------------
					// PT0とPT3, PT2の傾きと長さを同じにする
					//------------------------
					if (closed) {
						//----------------
						// Pt3 - Pt2
						//----------------
						SizeD s32 = PointD.Subtract(pts[3], pts[2]);
						//----------------
						// Pt0 - Pt1
						//----------------
						SizeD s01 = PointD.Subtract(pts[0], pts[1]);

						//------------------------
						// 座標同士の演算を行い
						// 座標計算
						//------------------------
						pts[4] = PointD.Add(pts[3], s32);
						// With the line above, pts[4] mirrors pts[2] through anchor 3, and pts[5]
						// mirrors pts[1] through pts[6], which equals pts[0] after closing. For
						// example, pts[2]=(1,0) and pts[3]=(2,0) give pts[4]=(3,0).
						pts[5] = PointD.Add(pts[6], s01);

					} else {
						// A two-segment curve that is reopened only has its end controls
						// recomputed.
						calculateEdgeControlPoints(pts, segment, 0, closed);
						calculateEdgeControlPoints(pts, segment, segment, closed);
					}
				} else {
					// Other segment counts go through CalculateControlPoints with the caller's
					// index. Closing a 7-point curve, for example, gives 10 points, segment 3 and
					// index 6, so targets 1, 2 and 3 are recomputed, and target 3 wraps to anchor
					// 0.
					CalculateControlPoints(pointIndex, closed);
				}
			}
		}

		/// <summary>
		/// 座標配列中間要素のコントロール座標を計算します。
		/// </summary>
		/// <param name="points">ベジエ曲線の座標配列</param>
		/// <param name="segment">セグメント数</param>
		/// <param name="target">計算を行なう座標配列</param>
		/// <param name="closed">閉図形かどうか</param>
		private void calculateCenterControlPoints(PointCollection points, int segment, int target, bool closed) {
			//------------------------
			// 次元配列からの処理
			//------------------------
			if (!closed) {
				//---------------------------------------
				// target < 1 なら
				// segment <= target なら
				// 処理を中断
				//---------------------------------------
				if (target <= 0 || segment <= target) {
					// Anchor 0 and the last anchor of an open curve lack a neighbour on one side,
					// so they are left to calculateEdgeControlPoints.
					return;
				}
			}

			int prevPt;
			int currPt;
			int nextPt;
			int computeLeftCtlPt;
			int computeRightCtlPt;

			// For closed curves, a negative target counts back from the last anchor, and target 0
			// or target >= segment wraps around to anchor 0, using the last anchor before the
			// closing one as the previous point.
			if (target < 0) {
				// For example, with segment 3 a target of -1 becomes 2.
				target += segment;
			}
			if (target >= segment || target == 0) {
				// With 3 segments, anchor 0 uses previous anchor 6, next anchor 3, left control 8
				// and right control 1; index 8 is the control just before the closing anchor 9.
				prevPt = (segment - 1) * 3;
				currPt = 0;
				nextPt = 3;
				computeLeftCtlPt = prevPt + 2;
				computeRightCtlPt = currPt + 1;
			} else {
				// Target is at least 1 here, so this index is never negative.
				prevPt = (target - 1) * 3;
				// For example, target 2 uses previous anchor 3, current anchor 6, next anchor 9
				// and controls 5 and 7.
				currPt = target * 3;
				nextPt = (target + 1) * 3;
				computeLeftCtlPt = currPt - 1;
				computeRightCtlPt = currPt + 1;
			}

			//------------------------
			// 各座標を取得
			//------------------------
			PointD computePrevPt = points[prevPt];
			PointD computeCurrPt = points[currPt];
			PointD computeNextPt = points[nextPt];

			//----------------------------
			// 座標の差分からSizeD計算
			//----------------------------
			SizeD sCP = PointD.Subtract(computeCurrPt, computePrevPt);
			SizeD sNC = PointD.Subtract(computeNextPt, computeCurrPt);
			SizeD sNP = PointD.Subtract(computeNextPt, computePrevPt);

			// Both controls lie on the direction from the previous anchor to the next. The left
			// one points backward and the right one forward, each with half the distance to its
			// neighbouring anchor as its length.
			double lCP = hypot(sCP.Width, sCP.Height) / 2.0;
			double lNC = hypot(sNC.Width, sNC.Height) / 2.0;
			double lNP = hypot(sNP.Width, sNP.Height);

			SizeD szLeft = SizeD.Empty;
			SizeD szRight = SizeD.Empty;
			// When the previous and next anchors coincide the direction has no length, and both
			// offsets stay SizeD.Empty.
			if (lNP != 0) {
				szLeft.Width = -sNP.Width * lCP / lNP;
				szLeft.Height = -sNP.Height * lCP / lNP;
				szRight.Width = sNP.Width * lNC / lNP;
				szRight.Height = sNP.Height * lNC / lNP;
			}

			// Example: previous (0,0), current (3,4) and next (6,0) give half-lengths 2.5 and 2.5
			// and a chord length of 6, so the left control becomes (0.5,4) and the right one
			// (5.5,4).
			points[computeLeftCtlPt] = PointD.Add(computeCurrPt, szLeft);
			points[computeRightCtlPt] = PointD.Add(computeCurrPt, szRight);
		}
		/// <summary>
		/// 座標配列終端要素のコントロール座標を計算します。
		/// </summary>
		/// <param name="points">ベジエ曲線の座標配列</param>
		/// <param name="segment">セグメント数</param>
		/// <param name="target">計算を行なう座標配列</param>
		/// <param name="closed">閉図形かどうか</param>
		private void calculateEdgeControlPoints(PointCollection points, int segment, int target, bool closed) {
			//------------------------
			// 次元配列からの処理
			//------------------------
			if (closed) {
				// Closed curves have no ends, and targets other than 0 or segment are ignored.
				return;
			}
			if (target != 0 && target != segment) {
				return;
			}

			//------------------------
			// target = 0 なら
			// target = segment なら
			//------------------------

			//------------------------
			// 右コントロールか左コントロールか
			//------------------------
			int endPoint;
			int computeRightCtlPt, computeLeftCtlPt;
			int nextPoint;

			if (target == 0) {
				//------------------------
				// 右コントロール
				//------------------------
				endPoint = 0;
				// At the start end, control 1 is written, while control 2 and anchor 3 are read.
				computeRightCtlPt = 1;
				computeLeftCtlPt = 2;
				nextPoint = 3;
			} else {
				//------------------------
				// 左コントロール
				//------------------------
				endPoint = segment * 3;
				// At the final end, the control just before the last anchor is written, while the
				// control two before it and the previous anchor are read.
				computeRightCtlPt = endPoint - 1;
				computeLeftCtlPt = endPoint - 2;
				nextPoint = endPoint - 3;
			}
			//------------------------
			// 終端座標、コントロール座標、次の座標
			//------------------------
			PointD computeEndPt = points[endPoint];
			PointD computeNextPt = points[nextPoint];
			PointD computeCtlPt = points[computeLeftCtlPt];

			//----------------------------
			// 座標の差分からSizeD計算
			//----------------------------
			SizeD sNE = PointD.Subtract(computeNextPt, computeEndPt);
			SizeD sLE = PointD.Subtract(computeCtlPt, computeEndPt);

			// The written control points from the end anchor toward the inner control, with a
			// length of one third of the distance to the neighbouring anchor.
			double lLE = hypot(sLE.Width, sLE.Height);
			double lNE = hypot(sNE.Width, sNE.Height) / 3.0;

			SizeD szRight = sLE;
			// If lLE is zero, sLE is used unscaled.
			if (lLE != 0) {
				szRight.Width = sLE.Width * lNE / lLE;
				szRight.Height = sLE.Height * lNE / lLE;
			}

			// Example: end anchor (0,0), next anchor (9,0) and inner control (4,3) give lLE 5 and
			// lNE 3, so the end control becomes (2.4,1.8).
			points[computeRightCtlPt] = PointD.Add(computeEndPt, szRight);
		}
		/// <summary>
		/// ２辺の長さから、もう一辺の長さを計算します。
		/// </summary>
		/// <param name="x">ｘ</param>
		/// <param name="y">ｙ</param>
		/// <returns>ｚ</returns>
		private double hypot(double x, double y) {
			// Euclidean length of (x, y), used for every distance in this class.
			return Math.Sqrt(x * x + y * y);
		}
	}
}
