/*
 * Geometry helpers for placing text along paths: rounding up to a fixed number of decimals,
 * lengths and positions on circular and elliptical arcs, positions on straight lines and
 * two-segment polylines, rotation and bounding boxes, and length, position, tangent and bounds of
 * cubic Bezier curves. The ellipse routines use no closed form. They step the polar angle, take
 * the outline point at each angle from r = 1 / sqrt(sin²/b² + cos²/a²), and sum the chord lengths.
 * The Bezier routines first turn the four control points into polynomial coefficients with
 * GetBezierWeight, and the length, position and bounds routines then evaluate those coefficients.
 * CalcPositionOnArc expects the length that CalcArcLength returned for the same rectangle, angles
 * and direction. The only outside state read is ConfigSettings.DecimalDigits, in the one-argument
 * Ceiling overloads.
 */
using System;
using System.Drawing;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 数学系計算ライブラリ用スタティッククラス
	/// </summary>
	public static class MathLib
	{
		/// <summary>
		/// 小数点以下の切り上げを行います
		/// </summary>
		/// <param name="value">対象となる値</param>
		/// <returns>切り上げされた値</returns>
		/// <remarks>小数点以下の桁数は<see cref="ConfigSettings.DecimalDigits"/>で指定された値を使用します</remarks>
		public static double Ceiling(double value)
		{
			// The setting is read on every call, so changing ConfigSettings.DecimalDigits changes
			// the result of later calls.
			return Ceiling(value, ConfigSettings.DecimalDigits);
		}

		/// <summary>
		/// 小数点以下の切り上げを行います
		/// </summary>
		/// <param name="value">対象となる値</param>
		/// <param name="digits">有効な小数点以下の桁数</param>
		/// <returns>切り上げされた値</returns>
		public static double Ceiling(double value, int digits)
		{
			// Shifts the wanted digits in front of the decimal point, rounds toward positive
			// infinity, then shifts back. With 1.234 and 2 digits: 123.4, then 124, then 1.24.
			// With -1.239: -123.9, then -123, then -1.23.
			double digits10 = Math.Pow(10, digits);
			value *= digits10;
			value = Math.Ceiling(value);
			value /= digits10;
			return value;
		}

		/// <summary>
		/// x, y 座標値を小数点以下の切り上げを行います
		/// </summary>
		/// <param name="point">対象となる <see cref="PointD"/></param>
		/// <returns>切り上げされた <see cref="PointD"/></returns>
		/// <remarks>小数点以下の桁数は<see cref="ConfigSettings.DecimalDigits"/>で指定された値を使用します</remarks>
		public static PointD Ceiling(PointD point)
		{
			return Ceiling(point, ConfigSettings.DecimalDigits);
		}

		/// <summary>
		/// x, y 座標値を小数点以下の切り上げを行います
		/// </summary>
		/// <param name="point">対象となる <see cref="PointD"/></param>
		/// <param name="digits">有効な小数点以下の桁数</param>
		/// <returns>切り上げされた <see cref="PointD"/></returns>
		public static PointD Ceiling(PointD point, int digits)
		{
			// Each coordinate is rounded on its own with the same digit count.
			PointD rv = point;
			rv.X = Ceiling(point.X, digits);
			rv.Y = Ceiling(point.Y, digits);
			return rv;
		}

		/// <summary>
		/// width, height 座標値を小数点以下の切り上げを行います
		/// </summary>
		/// <param name="size">対象となる <see cref="SizeD"/></param>
		/// <returns>切り上げされた <see cref="SizeD"/></returns>
		/// <remarks>小数点以下の桁数は<see cref="ConfigSettings.DecimalDigits"/>で指定された値を使用します</remarks>
		public static SizeD Ceiling(SizeD size)
		{
			return Ceiling(size, ConfigSettings.DecimalDigits);
		}

		/// <summary>
		/// width, height 座標値を小数点以下の切り上げを行います
		/// </summary>
		/// <param name="size">対象となる <see cref="SizeD"/></param>
		/// <param name="digits">有効な小数点以下の桁数</param>
		/// <returns>切り上げされた <see cref="SizeD"/></returns>
		public static SizeD Ceiling(SizeD size, int digits)
		{
			SizeD rv = size;
			rv.Width = Ceiling(size.Width, digits);
			rv.Height = Ceiling(size.Height, digits);
			return rv;
		}


		/// <summary>
		/// left, top, width, height 値を小数点以下の切り上げを行います。
		/// </summary>
		/// <param name="rect">対象となる <see cref="RectD"/></param>
		/// <returns>切り上げされた <see cref="RectD"/></returns>
		/// <remarks>小数点以下の桁数は<see cref="ConfigSettings.DecimalDigits"/>で指定された値を使用します</remarks>
		public static RectD Ceiling(RectD rect)
		{
			return Ceiling(rect, ConfigSettings.DecimalDigits);
		}

		/// <summary>
		/// left, top, width, height 値を小数点以下の切り上げを行います。
		/// </summary>
		/// <param name="rect">対象となる <see cref="RectD"/></param>
		/// <param name="digits">有効な小数点以下の桁数</param>
		/// <returns>切り上げされた <see cref="RectD"/></returns>
		public static RectD Ceiling(RectD rect, int digits)
		{
			RectD rv = rect;
			// The position and the size are rounded separately, so the far edge is the sum of two
			// rounded values rather than a rounded sum.
			rv.Location = Ceiling(rect.Location, digits);
			rv.Size = Ceiling(rect.Size, digits);
			return rv;
		}


		/// <summary>
		/// 単一円弧矩形からなる直線群の弧の長さを計算します。
		/// </summary>
		/// <param name="rect">円弧を形成する矩形</param>
		/// <param name="startAngle">開始角度</param>
		/// <param name="endAngle">終了角度</param>
		/// <param name="dir">円弧の向き
		///  <list type="number">
		///   <item>
		///     <term>0</term>
		///     <description>逆時計回り</description>
		///   </item>
		///   <item>
		///     <term>1</term>
		///     <description>時計回り</description>
		///   </item>
		/// </list>
		/// </param>
		/// <returns>直線群の弧の長さ</returns>
		/// <remarks>
		/// 開始角度と終了角度が等しい場合は真円または楕円の全周になります。
		/// </remarks>
		public static double CalcArcLength(RectD rect, double startAngle, double endAngle, int dir)
		{
			// A circle gets an exact formula. Any other rectangle gets a polyline sum over 0.5
			// degree steps. Equal start and end angles, after normalizing, mean a full turn.
			double rc = 0;

			// 角度を0～360に正規化します
			startAngle = Angles.NormalizeDegree(startAngle);
			endAngle = Angles.NormalizeDegree(endAngle);

			// 弧の計算をします
			if (rect.Width == rect.Height)
			{
				// 真円の場合
				// 開始角度と終了角度が等しい場合は360度と判断
				if (startAngle == endAngle)
				{
					// 360度
					rc = System.Math.PI * rect.Width;
				}
				else
				{
					// 角度を正規化します
					double angle = dir == 1 ? endAngle - startAngle : startAngle - endAngle;
					// The swept angle runs from start to end in the chosen direction. Start 350,
					// end 10, dir 1 gives -340, which normalizes to 20 degrees. With width 100 the
					// length is 50 × 0.349 ≈ 17.45.
					angle = Angles.NormalizeDegree(angle);

					// 角度からの弧の長さを求めます
					rc = (rect.Width / 2.0) * Angles.DegreeToRadian(angle);
				}

			}
			else
			{
				// 楕円の場合
				double cv = 1.0;

				// 角度の調整
				// 角度の開始と終了が等しい場合は360度
				if (startAngle == endAngle)
				{
					// For a full ellipse only the quarter from 0 to 90 degrees is walked, which
					// relies on the ellipse's symmetry about both axes.
					startAngle = 0;
					endAngle = 90;

					cv = 4.0;    // 1/4で計算する
				}
				else if (dir == 0)
				{
					// Swapping the ends makes a counterclockwise arc into the same arc walked
					// forward, so the loop below only has to step with increasing angle.
					double tmp = startAngle;
					startAngle = endAngle;
					endAngle = tmp;
				}
				// Makes the end lie ahead of the start, so a sweep across 0 such as 350 to 10
				// becomes 350 to 370.
				if (startAngle > endAngle) endAngle += Angles.MaximumDegree;

				// This step is 0.5 degree in radians. Each step adds one chord, and a chord is
				// never longer than the arc it spans, so the sum lies at or below the true length.
				double dt = Angles.DegreeToRadian(0.5);
				double al = (rect.Width / 2.0) * (rect.Width / 2.0);
				double bl = (rect.Height / 2.0) * (rect.Height / 2.0);

				// These lines give the end point of the outline at polar angle θ, relative to the
				// center: r = 1 / sqrt(sin²θ/b² + cos²θ/a²), then (r·cosθ, r·sinθ). For width 200,
				// height 100 and θ = 90: sqrt(1/2500) = 0.02, r = 50, point (0, 50).
				double tmpet = endAngle * System.Math.PI / 180;
				double etx1 = Math.Cos(Angles.NormalizeRadian(tmpet));
				double ety1 = Math.Sin(Angles.NormalizeRadian(tmpet));
				double etx2 = ety1 * ety1;
				double etx3 = Math.Sqrt(etx2 / bl + (1.0 - etx2) / al);
				double et1x = etx1 / etx3;
				double et1y = ety1 / etx3;


				double tmpst = startAngle * System.Math.PI / 180;
				double stx1 = Math.Cos(Angles.NormalizeRadian(tmpst));
				double sty1 = Math.Sin(Angles.NormalizeRadian(tmpst));
				double stx2 = sty1 * sty1;
				double stx3 = Math.Sqrt(stx2 / bl + (1.0 - stx2) / al);
				double st1x = stx1 / stx3;
				double st1y = sty1 / stx3;

				// tx1 and ty1 hold the point reached this step, and st1x and st1y hold the
				// previous point.
				double tx1 = 0.0;
				double ty1 = 0.0;
				bool ff = true;
				while (ff)
				{
					tmpst += dt;
					// Once the step reaches or passes the end angle, the exact end point is used,
					// so the last chord is usually shorter than a full step and never overshoots
					// the end.
					if (tmpst >= tmpet)
					{
						tx1 = et1x;
						ty1 = et1y;
						ff = false;
					}
					else
					{
						stx1 = Math.Cos(Angles.NormalizeRadian(tmpst));
						sty1 = Math.Sin(Angles.NormalizeRadian(tmpst));
						stx2 = sty1 * sty1;
						stx3 = Math.Sqrt(stx2 / bl + (1.0 - stx2) / al);
						tx1 = stx1 / stx3;
						ty1 = sty1 / stx3;
					}
					// The previous point minus the new one gives the chord vector. The previous
					// point is then replaced so that the next pass measures from here.
					st1x -= tx1;
					st1y -= ty1;
					rc += System.Math.Sqrt(st1x * st1x + st1y * st1y);
					st1x = tx1;
					st1y = ty1;
				}

				rc *= cv;
			}
			return rc;
		}


		/// <summary>
		/// 単一円弧矩形からなる直線群の指定した長さにある座標と接線の角度を計算します
		/// </summary>
		/// <param name="rect">円弧を形成する矩形</param>
		/// <param name="startAngle">開始角度</param>
		/// <param name="endAngle">終了角度</param>
		/// <param name="dir">円弧の向き
		///  <list type="number">
		///   <item>
		///     <term>0</term>
		///     <description>逆時計回り</description>
		///   </item>
		///   <item>
		///     <term>1</term>
		///     <description>時計回り</description>
		///   </item>
		/// </list>
		/// </param>
		/// <param name="arcLength">弧の長さ</param>
		/// <param name="pos">パーセント（正規化した値)</param>
		/// <param name="charPos">指定位置の座標値</param>
		/// <returns>指定位置の接線の角度</returns>
		/// <remarks>
		/// arcLengthは<see cref="CalcArcLength"/>で取得した値を使用してください。
		/// </remarks>
		public static double CalcPositionOnArc(RectD rect, double startAngle, double endAngle, int dir, double arcLength, double pos, ref PointD charPos)
		{
			// Returns the tangent angle and writes the absolute point into charPos. pos is the
			// fraction of the arc walked from the start, 0 to 1.
			double angle = 0;
			// 弧の計算をします
			if (rect.Width == rect.Height)
			{
				// 角度を正規化します
				startAngle = Angles.NormalizeDegree(startAngle);
				endAngle = Angles.NormalizeDegree(endAngle);

				// For a circle, equal angles mean a full 360 degree sweep, as in CalcArcLength.
				double dig = Angles.MaximumDegree;
				if (startAngle != endAngle)
				{
					dig = dir == 1 ? endAngle - startAngle : startAngle - endAngle;
					dig = Angles.NormalizeDegree(dig);
				}

				// Example: start 0, end 90, dir 1, pos 0.5. dig = 45, angle1 = 45, the point is
				// (r·cos45, r·sin45) from the center, and the tangent is 45 + 90 = 135.
				dig *= pos;
				double angle1 = dir == 1 ? startAngle + dig : startAngle - dig;
				angle1 = Angles.NormalizeDegree(angle1);
				charPos.X = ((rect.Width / 2.0) * System.Math.Cos(Angles.DegreeToRadian(angle1)));
				charPos.Y = ((rect.Width / 2.0) * System.Math.Sin(Angles.DegreeToRadian(angle1)));

				// The tangent is the radius direction turned 90 degrees ahead for dir 1, and 270
				// degrees (that is, -90) for dir 0.
				double dig1 = dir == 1 ? 90 : 270;
				angle = Angles.NormalizeDegree(angle1 + dig1);
			}
			else
			{

				// For an ellipse, pos is turned into a distance along the outline.
				// GetAngleOnEllipse then walks to it in 0.5 degree steps and refines with 0.1
				// degree steps. Only the circle branch normalizes the two angles first.
				double dig = arcLength * pos;
				double tmpd = GetAngleOnEllipse(rect, startAngle, endAngle, dir, dig, 0.5, 0.1);
				double stxl = (rect.Width / 2.0) * (rect.Width / 2.0);
				double styl = (rect.Height / 2.0) * (rect.Height / 2.0);
				double tmpdig = Angles.DegreeToRadian(tmpd);
				double etx1 = System.Math.Cos(tmpdig);
				double ety1 = System.Math.Sin(tmpdig);
				double etx2 = ety1 * ety1;
				// This is the same polar radius formula as in CalcArcLength, applied to the angle
				// that was found.
				double etx3 = System.Math.Sqrt(etx2 / styl + (1 - etx2) / stxl);

				double et1x = etx1 / etx3;
				double et1y = ety1 / etx3;
				charPos.X = et1x;
				charPos.Y = et1y;

				// The slope of the ellipse outline at (x, y) is -b²x / (a²y). Atan gives -90 to 90
				// degrees, and the branches below shift it by the quadrant of the point.
				angle = System.Math.Atan(-styl * et1x / (stxl * et1y));
				if (charPos.X < 0 && charPos.Y < 0) angle += Angles.MaximumRadian;
				else if (charPos.X > 0 && charPos.Y > 0) angle += System.Math.PI;
				else if (charPos.X < 0 && charPos.Y > 0) angle -= System.Math.PI;
				angle = Angles.RadianToDegree(angle);
				// A counterclockwise walk faces the other way along the same tangent line, so the
				// angle is turned by 180 degrees.
				if (dir == 0) angle = Angles.NormalizeDegree(angle + 180.0);
			}
			// Both branches build the point relative to the rectangle center. This shift moves it
			// into the rectangle's coordinates.
			charPos.Offset(new PointD(rect.X + rect.Width / 2.0, rect.Y + rect.Height / 2.0));
			return angle;
		}


		/// <summary>
		/// ３つの座標値を使用し、２つの直線からなる直線個所の、指定した長さにある座標と接線の角度を計算します
		/// </summary>
		/// <param name="sp">開始位置の座標</param>
		/// <param name="cp">中心位置の座標</param>
		/// <param name="ep">終了位置の座標</param>
		/// <param name="pos">パーセント（正規化した値)</param>
		/// <param name="charWidth">文字幅</param>
		/// <param name="charPos">指定位置の座標</param>
		/// <returns>指定位置の接線の角度</returns>
		public static double CalcPositionOnPolyLine(PointD sp, PointD cp, PointD ep, double pos, double charWidth, ref PointD charPos)
		{
			// d1 and d2 are the lengths of the two segments, and pos is a fraction of their sum.
			// Example: sp (0,0), cp (30,0), ep (30,40) give d1 = 30, d2 = 40, d = 70.
			double ret = 0;
			double d1 = System.Math.Sqrt((cp.X - sp.X) * (cp.X - sp.X) + (cp.Y - sp.Y) * (cp.Y - sp.Y));
			double d2 = System.Math.Sqrt((ep.X - cp.X) * (ep.X - cp.X) + (ep.Y - cp.Y) * (ep.Y - cp.Y));
			double d = d1 + d2;

			// A fraction up to d1/d falls on the first segment. In the example, pos 0.5 gives
			// distance 35, which is past 30, so it falls on the second segment at 5/40 = 0.125,
			// giving the point (30, 5).
			if (pos <= d1 / d)
			{
				charPos.X = sp.X + (cp.X - sp.X) * (d * pos / d1);
				charPos.Y = sp.Y + (cp.Y - sp.Y) * (d * pos / d1);

				// Within a quarter of the character width from the corner, the tangent becomes the
				// mean of the two segment angles, so a character sitting across the bend is not
				// set to either edge alone. In the example, the distance 5 is below 6 for a width
				// of 24.
				if (d1 - (d * pos) < charWidth / 4.0)
				{
					ret = Angles.MeanDegree(Angles.CalculateLineDegree(sp, cp), Angles.CalculateLineDegree(cp, ep));
				}
				else ret = Angles.CalculateLineDegree(sp, cp);
			}
			else
			{
				charPos.X = cp.X + (ep.X - cp.X) * ((d * pos - d1) / d2);
				charPos.Y = cp.Y + (ep.Y - cp.Y) * ((d * pos - d1) / d2);

				if ((d * pos - d1) < charWidth / 4.0)
				{
					ret = Angles.MeanDegree(Angles.CalculateLineDegree(sp, cp), Angles.CalculateLineDegree(cp, ep));
				}
				else ret = Angles.CalculateLineDegree(cp, ep);
			}
			return ret;
		}



		/// <summary>
		/// ２つの座標値を使用し、直線個所の、指定した長さにある座標と接線の角度を計算します
		/// </summary>
		/// <param name="sp">開始位置の座標</param>
		/// <param name="ep">終了位置の座標</param>
		/// <param name="pos">パーセント（正規化した値）</param>
		/// <param name="charPos">指定位置の座標</param>
		/// <returns>指定位置の接線の角度</returns>
		public static double CalcPositionOnLine(PointD sp, PointD ep, double pos, ref PointD charPos)
		{
			// Linear interpolation: pos 0 gives sp, 1 gives ep, and values outside 0 to 1 extend
			// past the ends. The angle is the same everywhere on the line.
			charPos.X = sp.X + (ep.X - sp.X) * pos;
			charPos.Y = sp.Y + (ep.Y - sp.Y) * pos;

			return Angles.CalculateLineDegree(sp, ep);
		}



		/// <summary>
		/// アウトラインからなる楕円弧で、指定長さのポジションを得る。
		/// </summary>
		/// <param name="rect">円弧を形成する矩形</param>
		/// <param name="startAngle">開始角度</param>
		/// <param name="endAngle">終了角度</param>
		/// <param name="dir">円弧の向き
		///  <list type="number">
		///   <item>
		///     <term>0</term>
		///     <description>逆時計回り</description>
		///   </item>
		///   <item>
		///     <term>1</term>
		///     <description>時計回り</description>
		///   </item>
		/// </list>
		/// </param>
		/// <param name="posLength">指定した位置</param>
		/// <param name="step1Angle">分割角度</param>
		/// <param name="step2Angle">補正角度</param>
		/// <returns>結果値（角度）</returns>
		/// <remarks>
		/// 分割角度で指定長さを超えるまで進め、超えた場合は直前の位置から補正角度で再度進めます。
		/// </remarks>
		public static double GetAngleOnEllipse(RectD rect, double startAngle, double endAngle, int dir, double posLength, double step1Angle, double step2Angle)
		{
			// 角度の調整
			if (dir == 0 && startAngle < endAngle) startAngle += Angles.MaximumDegree;

			// a² and b² are the squared semi-axes, used in the polar radius formula as in
			// CalcArcLength.
			double al = (rect.Width / 2.0) * (rect.Width / 2.0);
			double bl = (rect.Height / 2.0) * (rect.Height / 2.0);

			// tmpst is the current polar angle in radians and st is the distance walked so far.
			// Only the inputs to cos and sin are normalized; tmpst itself keeps growing or
			// shrinking.
			double tmpst = startAngle * System.Math.PI / 180;
			double stx1 = Math.Cos(Angles.NormalizeRadian(tmpst));
			double sty1 = Math.Sin(Angles.NormalizeRadian(tmpst));
			double stx2 = sty1 * sty1;
			double stx3 = Math.Sqrt(stx2 / bl + (1.0F - stx2) / al);
			double st1x = stx1 / stx3;
			double st1y = sty1 / stx3;

			// 角度の増減値（ラジアン）
			double dt = Angles.DegreeToRadian(step1Angle);
			// For dir 0 the walk steps with decreasing angle. The 360 degree wrap at the top keeps
			// a counterclockwise start above its end.
			if (dir == 0) dt = -dt;

			double st = 0.0;
			double tmpst0 = tmpst;
			double st0 = st;
			double st1x0 = st1x;
			double st1y0 = st1y;
			bool ff = true;
			// First phase: coarse steps until the summed chords reach posLength. The state before
			// each step is saved so that the last step can be undone. The walk stops on distance
			// alone, with no check against the end angle.
			while (ff)
			{
				tmpst0 = tmpst;
				st0 = st;
				st1x0 = st1x;
				st1y0 = st1y;

				tmpst += dt;
				stx1 = Math.Cos(Angles.NormalizeRadian(tmpst));
				sty1 = Math.Sin(Angles.NormalizeRadian(tmpst));
				stx2 = sty1 * sty1;
				stx3 = Math.Sqrt(stx2 / bl + (1.0F - stx2) / al);
				double tx1 = stx1 / stx3;
				double ty1 = sty1 / stx3;
				st1x -= tx1;
				st1y -= ty1;
				st += Math.Sqrt(st1x * st1x + st1y * st1y);
				st1x = tx1;
				st1y = ty1;
				if (st >= posLength)
				{
					// 超えたところで終了
					st -= posLength;
					ff = false;
				}
			}
			// If the coarse step landed exactly on posLength, it is accepted as it is.
			if (st != 0.0)
			{
				// Otherwise the walk returns to just before the step that overshot. With the 0.5
				// and 0.1 degree steps used by CalcPositionOnArc, about five fine steps then cover
				// that span.
				st = st0;
				tmpst = tmpst0;
				st1x = st1x0;
				st1y = st1y0;

				// Second phase: fine steps from that point until the distance is reached again.
				// The result lies at most one fine step past the target.
				dt = Angles.DegreeToRadian(step2Angle);
				if (dir == 0) dt = -dt;
				ff = true;
				while (ff)
				{
					tmpst += dt;
					stx1 = Math.Cos(Angles.NormalizeRadian(tmpst));
					sty1 = Math.Sin(Angles.NormalizeRadian(tmpst));
					stx2 = sty1 * sty1;
					stx3 = Math.Sqrt(stx2 / bl + (1.0F - stx2) / al);
					double tx1 = stx1 / stx3;
					double ty1 = sty1 / stx3;
					st1x -= tx1;
					st1y -= ty1;
					st += Math.Sqrt(st1x * st1x + st1y * st1y);
					st1x = tx1;
					st1y = ty1;
					if (st >= posLength)
					{
						// 超えたら終了
						ff = false;
					}
				}

			}
			return Angles.RadianToDegree(tmpst);
		}



		/// <summary>
		/// アウトラインからなる楕円弧の.の座標を求める
		/// </summary>
		/// <param name="rect">円弧を形成する矩形</param>
		/// <param name="angle">座標を得たい角度</param>
		/// <returns>結果値（座標）</returns>
		public static PointD GetPositionOnEllipse(RectD rect, double angle)
		{
			// Same polar radius formula, here offset by the rectangle center. Width 200, height
			// 100, angle 0 gives r = 100 and the point (center.X + 100, center.Y).
			double al = (rect.Width / 2.0) * (rect.Width / 2.0);
			double bl = (rect.Height / 2.0) * (rect.Height / 2.0);

			double et1x = Math.Cos(Angles.DegreeToRadian(angle));
			double ety1 = Math.Sin(Angles.DegreeToRadian(angle));
			double etx2 = ety1 * ety1;
			double etx3 = Math.Sqrt(etx2 / bl + (1 - etx2) / al);

			double et1x2 = et1x / etx3 + rect.Center.X;
			double ety1y = ety1 / etx3 + rect.Center.Y;

			return new PointD(et1x2, ety1y);
		}


		/// <summary>
		/// アウトラインからなる楕円弧でで指定した座標の角度を求める
		/// </summary>
		/// <param name="rect">円弧を形成する矩形</param>
		/// <param name="pos">座標を指定する</param>
		/// <returns>結果値（角度）</returns>
		public static double GetAngleOnEllipse(RectD rect, PointD pos)
		{
			// This is the direction from the center to pos, which is the polar angle that
			// GetPositionOnEllipse takes, not the ellipse's parametric angle.
			return Angles.CalculateLineDegree(rect.Center, pos);
		}



		/// <summary>
		/// 原点を中心に指定角度回転した座標を返す
		/// </summary>
		/// <param name="point">座標</param>
		/// <param name="angle">角度（0-360）</param>
		/// <returns>回転した座標</returns>
		public static PointD RotatePoint(PointD point, double angle)
		{
			PointD pt = PointD.Empty;

			return RotatePointBase(point, pt, angle);
		}

		/// <summary>
		/// 指定点を中心に指定角度回転した座標を返す
		/// </summary>
		/// <param name="point">座標</param>
		/// <param name="center">中心点</param>
		/// <param name="angle">角度（0-360）</param>
		/// <returns>回転した座標</returns>
		public static PointD RotatePointBase(PointD point, PointD center, double angle)
		{
			// Moves the center to the origin, applies the standard rotation matrix, then moves
			// back. Rotating (1, 0) about (0, 0) by 90 gives about (0, 1).
			point.Offset(new PointD(-center.X, -center.Y));
			double ang = Angles.DegreeToRadian(angle);
			double xx = System.Math.Cos(ang) * point.X - System.Math.Sin(ang) * point.Y + center.X;
			double yy = System.Math.Sin(ang) * point.X + System.Math.Cos(ang) * point.Y + center.Y;

			return new PointD(xx, yy);
		}

		/// <summary>
		/// 指定のポイント配列を包含する矩形情報を返します。
		/// </summary>
		/// <param name="points">ポイント配列</param>
		/// <returns>マージされた矩形情報</returns>
		public static RectD GetBounds(PointD[] points)
		{
			// Both corners start from the first point, so an empty array throws an
			// IndexOutOfRangeException here.
			PointD min = points[0];
			PointD max = points[0];

			for (int i = 0; i < points.Length; i++)
			{
				min.X = Math.Min(min.X, points[i].X);
				min.Y = Math.Min(min.Y, points[i].Y);
				max.X = Math.Max(max.X, points[i].X);
				max.Y = Math.Max(max.Y, points[i].Y);
			}

			return new RectD(min, max);
		}


		/// <summary>
		/// 指定点を中心に指定角度回転したレクトの四隅を得る
		/// </summary>
		/// <param name="rect">レクト</param>
		/// <param name="center">中心点</param>
		/// <param name="angle">角度（0-360）</param>
		/// <returns>回転した四隅の座標</returns>
		public static PointD[] RotateRect(RectD rect, PointD center, double angle)
		{
			// The corners are stored clockwise from top-left (TL, TR, BR, BL), and each one is
			// rotated with the same matrix as RotatePointBase.
			PointD[] pts = new PointD[4];
			pts[0] = rect.TopLeft;
			pts[1] = rect.TopRight;
			pts[2] = rect.BottomRight;
			pts[3] = rect.BottomLeft;

			for (int i = 0; i < 4; i++)
			{
				PointD point = pts[i];
				point.Offset(new PointD(-center.X, -center.Y));
				double ang = Angles.DegreeToRadian(angle);
				pts[i].X = System.Math.Cos(ang) * point.X - System.Math.Sin(ang) * point.Y + center.X;
				pts[i].Y = System.Math.Sin(ang) * point.X + System.Math.Cos(ang) * point.Y + center.Y;
			}
			return pts;
		}




		/// <summary>
		/// 指定の座標値を配列から抽出し、指定に近い順にソートしたインデックスの配列を返します。
		/// </summary>
		/// <param name="points">ポイント配列</param>
		/// <param name="pp">指定座標</param>
		/// <param name="xCheck">チェック対象（座標）</param>
		/// <returns>ソートされたインデックス</returns>
		public static int[] SortNearPointIndex(PointD[] points, double pp, bool xCheck)
		{
			// Distance is measured along one axis only: X when xCheck is set, otherwise Y.
			// Array.Sort then reorders idx by those keys in ascending order. Example: X values 5,
			// 1, 9 with pp 8 give distances 3, 7, 1 and the result [2, 0, 1]. Ties have no
			// promised order.
			int[] idx = new int[points.Length];
			int n = 0;
			for (n = 0; n < points.Length; n++) idx[n] = n;

			double[] dist = new double[points.Length];
			// 距離情報を作成
			for (n = 0; n < points.Length; n++) dist[n] = xCheck ? Math.Abs(pp - points[n].X) : Math.Abs(pp - points[n].Y);

			// ソート
			Array.Sort(dist, idx);

			return idx;
		}



		/// <summary>
		/// ベジェを構成する座標４点から長さを算出する
		/// </summary>
		/// <param name="bzPoints">「座標４点の配列」</param>
		/// <returns>計算精度の問題で本物より少し短めに算出される</returns>
		public static double CalcBezierLength(PointD[] bzPoints)
		{
			double[] bezierX = new double[4];
			double[] bezierY = new double[4];
			for (int i = 0; i < 4; i++)
			{
				bezierX[i] = bzPoints[i].X;
				bezierY[i] = bzPoints[i].Y;
			}

			double[] kx = new double[4];
			double[] ky = new double[4];
			GetBezierWeight(bezierX, bezierY, ref kx, ref ky);
			// The rough length comes from ten chords and is truncated to an int.
			int num = GetApproxLength(bezierX, bezierY, kx, ky);

			num /= 5;		// /4で計算すると、パラレルの軌跡にフィッティングしてる文字が飛び出てしまうことがあるので５で割ることにします。
			// The fine pass uses at least 2 and at most 2047 segments. A rough length of 100 gives
			// 20 segments, and a rough length of 3 gives 0, which is raised to 2.
			if (num < 2) num = 2;
			else if (num > 2047) num = 2047;

			return CalcAccurateLength(bezierX, bezierY, kx, ky, num);
		}





		///	<summary>
		///	指定された長さのベジェ曲線上の座標を求める
		///	</summary>
		///	<param name="bzPoints">「座標４点の配列」</param>
		///	<param name="leng">「指定された長さ」</param>
		///	<returns>指定された長さの座標（届かない場合は終点）</returns>
		public static PointD CalcPositionOnBezier(PointD[] bzPoints, double leng)
		{
			double x;
			double y;
			double prevX;
			double prevY;
			double length;
			double step;
			// The end point is what is returned when leng is not reached within the walk.
			PointD ept = bzPoints[3];

			double[] bezierX = new double[4];
			double[] bezierY = new double[4];

			for (int i = 0; i < 4; i++)
			{
				bezierX[i] = bzPoints[i].X;
				bezierY[i] = bzPoints[i].Y;
			}

			double[] kx = new double[4];
			double[] ky = new double[4];
			GetBezierWeight(bezierX, bezierY, ref kx, ref ky);
			// The weights are plain polynomial coefficients, so computing them again gives the
			// same arrays.
			GetBezierWeight(bezierX, bezierY, ref kx, ref ky);
			int num = GetApproxLength(bezierX, bezierY, kx, ky);
			// The step count is ten per unit of rough length, capped at 2047. A rough length below
			// 1 gives 0, so step becomes infinity, the loop never runs and the end point is
			// returned.
			num *= 10;
			if (num > 2047) num = 2047;

			prevX = bezierX[0];
			prevY = bezierY[0];
			step = 1.0 / num;
			length = 0;

			// The walk moves along t in equal steps and sums chords. It stops at the first sample
			// whose summed length reaches leng, so the answer may lie up to one step past it. A
			// leng of zero or below returns the first sample.
			for (double t = step; t < 1.0; t += step)
			{
				double t2 = t * t;
				double t3 = t * t2;

				x = kx[0] + kx[1] * t + kx[2] * t2 + kx[3] * t3;
				y = ky[0] + ky[1] * t + ky[2] * t2 + ky[3] * t3;

				length += Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));

				prevX = x;
				prevY = y;

				if (length >= leng)
				{
					ept = new PointD(prevX, prevY);
					break;
				}
			}
			return ept;
		}



		///	<summary>
		///	ベジェ曲線上の指定座標の角度（接線）を求める
		///	</summary>
		///	<param name="bzPoints">「座標４点の配列」</param>
		///	<param name="pos">「ベジェ曲線上の座標」</param>
		///	<returns>角度（度で０から３５９までを返す）</returns>
		public static double CalcTangentOnBezier(PointD[] bzPoints, PointD pos)
		{
			double[] bezierX = new double[4];
			double[] bezierY = new double[4];

			for (int i = 0; i < 4; i++)
			{
				bezierX[i] = bzPoints[i].X;
				bezierY[i] = bzPoints[i].Y;
			}

			// The point is mapped back to its curve parameter, and the derivative at that
			// parameter gives the tangent.
			double tt = GetTparaFromPosition(bezierX, bezierY, pos);
			double vx = GetVectorAtTpara(bezierX, tt);
			double vy = GetVectorAtTpara(bezierY, tt);

			double rad = 0;
			// A vertical tangent has no Atan, so it is set straight to 90 or 270 by the sign of
			// vy.
			if (vx == 0)
			{
				if (vy >= 0) rad = 90.0;
				else rad = 270.0;
			}
			else
			{
				// Quadrant fix examples: vx -1, vy 1 gives -45, and adding 180 gives 135. vx 1, vy
				// -1 gives -45, and adding 360 gives 315.
				rad = Math.Atan(vy / vx);
				// Atan gives -90..90 degrees; the quadrant fixes make the result 0..360.
				if (vx < 0) rad += System.Math.PI;
				else if (vy < 0) rad += Angles.MaximumRadian;
				rad = Angles.RadianToDegree(rad);
			}

			return rad;
		}

		/// 3次のベジェ補間曲線で指定したパラメータでの座標を取得する
		private static PointD GetPositionAtT(PointD[] bzPoints, double tt)
		{
			double[] bezierX = new double[4];
			double[] bezierY = new double[4];

			for (int i = 0; i < 4; i++)
			{
				bezierX[i] = bzPoints[i].X;
				bezierY[i] = bzPoints[i].Y;
			}

			double x = GetPositionAtTpara(bezierX, tt);
			double y = GetPositionAtTpara(bezierY, tt);

			return new PointD(x, y);
		}


		/// 3次のベジェ補間曲線で指定したパラメータでの座標を取得する
		private static double GetPositionAtTpara(double[] bz, double tt)
		{
			//	3次元の場合y(t)=(Y０)*(1-t)^3+3*(Y1)*(1-t)^2*t+3*(Y2)*(1-t)*t^2+(Y3)*t^3の演算を行う
			//	但し,y,Y0,Y1,Y2,Y3は配列bzの,0,1,2,3,添え字で、tの値は引数で与えられる
			//	Y(t)　＝　(a)*t+(b)*t^2+(c)*t^3+Y0の形に変形し計算を行う
			double ax = bz[0];
			// These are the same power-form coefficients as in GetBezierWeight. At t = 0 the sum
			// is bz[0], and at t = 1 the terms cancel to bz[3].
			double bx = 3 * (-bz[0] + bz[1]);
			double cx = 3 * (bz[0] - 2 * bz[1] + bz[2]);
			double dx = -bz[0] + 3 * (bz[1] - bz[2]) + bz[3];

			double t = tt;
			double t2 = t * t;
			double t3 = t * t2;

			return (ax + bx * t + cx * t2 + dx * t3);
		}


		/// 指定した座標を通るベジェ曲線のパラメータ（０＜＝ｔ＜＝１）を逆引き演算して返す
		/// ２次方程式で解き、範囲内に解が２つある場合は指定座標に近い方を採用する。
		private static double GetTparaFromPosition(double[] bzx, double[] bzy, PointD pt)
		{
			// b = P1 - P0, c = P0 - 2P1 + P2 and d (dtax, dtay) is the cubic coefficient, so that
			// B(t) = P0 + 3bt + 3ct² + dt³.
			double atax = bzx[2] - bzx[1];
			double btax = bzx[1] - bzx[0];
			double ctax = atax - btax;
			double dtax = bzx[3] - 3 * atax - bzx[0];

			double atay = bzy[2] - bzy[1];
			double btay = bzy[1] - bzy[0];
			double ctay = atay - btay;
			double dtay = bzy[3] - 3 * atay - bzy[0];

			double ptex = pt.X;
			double ptey = pt.Y;

			// Taking the cross product of B(t) - pt with d cancels the t³ term. This leaves the
			// quadratic ra·t² + rb·t + rc = 0, which any t giving pt must satisfy.
			double ra = 3 * (ctax * dtay - dtax * ctay);
			double rb = 3 * (btax * dtay - dtax * btay);
			double rc = dtay * (bzx[0] - ptex) - dtax * (bzy[0] - ptey);

			double para = 0;

			// With no t² term the equation is linear, and this root is returned without limiting
			// it to 0 to 1. If rb is also zero, 0 is returned.
			if (ra == 0)
			{
				if (rb != 0) para = -rc / rb;
				else para = 0;
				return para;
			}
			else
			{

				// A negative discriminant is set to zero, which gives the single closest root -rb
				// / 2ra instead of no answer. ra is doubled to form the 2a denominator.
				rc = rb * rb - 4.0 * ra * rc;		// 判別式Ｄ
				if (rc < 0) rc = 0;
				rc = Math.Sqrt(rc);
				ra += ra;

				double t1 = (-rb + rc) / ra;
				double t2 = (-rb - rc) / ra;

				// t1 is kept if it lies in 0 to 1, unless t2 also does and its curve point lies
				// closer to pt. If t1 is out of range, t2 is taken.
				para = t1;
				if (t1 < 0 || t1 > 1) para = t2;
				else
				{
					if (0 <= t2 && t2 <= 1)
					{
						double x1 = GetPositionAtTpara(bzx, t1);
						double y1 = GetPositionAtTpara(bzy, t1);

						double x2 = GetPositionAtTpara(bzx, t2);
						double y2 = GetPositionAtTpara(bzy, t2);

						double d1 = (ptex - x1) * (ptex - x1) + (ptey - y1) * (ptey - y1);
						double d2 = (ptex - x2) * (ptex - x2) + (ptey - y2) * (ptey - y2);
						if (d2 < d1) para = t2;
					}
				}
				// The chosen root is limited to the 0 to 1 range of the curve.
				if (para < 0) para = 0;
				else if (para > 1) para = 1;
				return para;
			}
		}


		/// 3次のベジェ補間曲線で指定したパラメータでのベクトルを取得する
		private static double GetVectorAtTpara(double[] bz, double tt)
		{
			/// 3次元の場合は微分して接線が求まるはずだからジラ(ツ″Y(t)=(-Y０+3*Y1-3*Y2+Y3)*t^2+(2Y0-4*Y1+2*Y2)*t-Y0+Y1で得られる値を、
			/// 成分展開し(xt-Xa)/(yt-Ya)=(ptex-ptsx)/(ptey-ptsy)の値を得る
			double ax = -bz[0] + bz[1];
			// The derivative of the power form is 3(b + 2ct + dt²). At t = 0 this is 3(P1 - P0),
			// pointing toward the first control point.
			double bx = 2 * (bz[0] - 2 * bz[1] + bz[2]);
			double cx = -bz[0] + 3 * (bz[1] - bz[2]) + bz[3];

			double t = tt;
			double t2 = t * t;

			return (ax + bx * t + cx * t2) * 3;
		}


		/// 3次のベジェ補間曲線の重み係数を求める
		private static void GetBezierWeight(double[] bzx, double[] bzy, ref double[] kx, ref double[] ky)
		{
			//	3次元の場合f(t)=a*t^3+b*t^2+c*t^1+d で、各係数を代入で求める。
			//	y(t)=(Y０)*(1-t)^3+3*(Y1)*(1-t)^2*t+3*(Y2)*(1-t)*t^2+(Y3)*t^3=a*t^3+b*t^2+c*t^1+d
			//	但し,y,Y0,Y1,Y2,Y3は配列bzの,0,1,2,3,添え字で、tの値は引数で与えられる
			//	この方程式をマクローリン展開し、２回微分したものにｔ＝０とｔ＝１とを代入し、
			//	f(0)＝Y0,f(1)＝a+b+c+d ,f'(0)＝C ,f'(1)＝3a+2b+c 及び f''(0)＝2b,f''(1)＝6a+2bを計算することで、
			//	各値は次のような値となる、
			//	Y(t)　＝　(-Y０+3*Y1-3*Y2+Y3)*t^3+3*(Y０-2Y1+Y2)*t^2+3*(-Y０+Y1)*t+Y0

			kx[0] = bzx[0];
			// Index k holds the coefficient of t^k, so a point is k0 + k1·t + k2·t² + k3·t³. The
			// caller must pass arrays of length 4 at least.
			ky[0] = bzy[0];

			kx[1] = 3 * (-bzx[0] + bzx[1]);
			ky[1] = 3 * (-bzy[0] + bzy[1]);

			kx[2] = 3 * (bzx[0] - 2 * bzx[1] + bzx[2]);
			ky[2] = 3 * (bzy[0] - 2 * bzy[1] + bzy[2]);

			kx[3] = -bzx[0] + 3 * (bzx[1] - bzx[2]) + bzx[3];
			ky[3] = -bzy[0] + 3 * (bzy[1] - bzy[2]) + bzy[3];
		}


		/// 
		/// ベジェ曲線から近似値を求める
		/// 
		/// <param name="bzx">X成分の配列</param>
		/// <param name="bzy">Y成分の配列</param>
		/// <param name="kx">Xの重み係数</param>
		/// <param name="ky">Yの重み係数</param>
		/// <return>小数点以下を切り捨てた値</return>
		/// 
		/// 曲線を１０刻みした時の近似値を求める。
		private static int GetApproxLength(double[] bzx, double[] bzy, double[] kx, double[] ky)
		{
			//
			//　曲線を１０刻みした時の近似値を求める。

			double x;
			double y;
			double prevX;
			double prevY;
			double length;

			prevX = bzx[0];
			prevY = bzy[0];
			length = 0;

			// Repeated addition of 0.1 is inexact, so the last t may fall just below 1.0. In that
			// case the closing chord to the end point adds almost nothing.
			for (double t = 0.1; t < 1.0; t += 0.1)
			{
				double t2 = t * t;
				double t3 = t * t2;

				x = kx[0] + kx[1] * t + kx[2] * t2 + kx[3] * t3;
				y = ky[0] + ky[1] * t + ky[2] * t2 + ky[3] * t3;

				length += Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));

				prevX = x;
				prevY = y;
			}

			x = bzx[3];
			y = bzy[3];
			length += Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));

			// The cast truncates toward zero, so 99.7 becomes 99. This value only sets step
			// counts.
			return (int)length;
		}


		/// 
		/// ベジェ曲線の正確な長さを求める
		/// 
		/// <param name="bzx">X成分の配列</param>
		/// <param name="bzy">Y成分の配列</param>
		/// <param name="kx">Xの重み係数</param>
		/// <param name="ky">Yの重み係数</param>
		/// <param name="num">分割解析数</param>
		/// <return>曲線の長さ</return>
		private static double CalcAccurateLength(double[] bzx, double[] bzy, double[] kx, double[] ky, int num)
		{
			//
			//　曲線の正確な長さを求める。

			double x;
			double y;
			double prevX = bzx[0];
			double prevY = bzy[0];
			double length;

			// With P1 on P0 and P2 on P3, every curve point is a weighted mix of P0 and P3, and
			// that weight grows steadily with t. The curve is therefore the straight segment, and
			// its length is exact.
			if (bzx[0] == bzx[1] && bzy[0] == bzy[1] && bzx[2] == bzx[3] && bzy[2] == bzy[3])
			{
				/// 終点と始点と制御点が直線を構成している場合
				x = bzx[3];
				y = bzy[3];
				length = Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));
				return length;
			}
			else
			{
				prevX = bzx[0];
				prevY = bzy[0];
				// num must be positive. CalcBezierLength ensures at least 2.
				double step = 1.0 / num;
				length = 0;

				for (double t = step; t < 1.0; t += step)
				{
					//	y(t)=    y0*(1-t)^3+    3*y1*(1-t)^2*t+    3*y2*(1-t)*t^2+    y3*t^3

					double t2 = t * t;
					double t3 = t * t2;

					x = kx[0] + kx[1] * t + kx[2] * t2 + kx[3] * t3;
					y = ky[0] + ky[1] * t + ky[2] * t2 + ky[3] * t3;

					length += Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));

					prevX = x;
					prevY = y;
				}

				x = bzx[3];
				y = bzy[3];
				length += Math.Sqrt((x - prevX) * (x - prevX) + (y - prevY) * (y - prevY));

				return length;
			}
		}


		/// ベジェ補間線分の上端下端左端右端座標を求める
		public static RectD GetBezierBounds(PointD[] bzPoints)
		{
			double[] bezierX = new double[4];
			double[] bezierY = new double[4];

			for (int i = 0; i < 4; i++)
			{
				bezierX[i] = bzPoints[i].X;
				bezierY[i] = bzPoints[i].Y;
			}

			double[] kx = new double[4];
			double[] ky = new double[4];

			GetBezierWeight(bezierX, bezierY, ref kx, ref ky);

			double t1, t2, t3, t4;
			// -1 marks that no root exists. Roots are used only when they lie strictly between 0
			// and 1.
			t4 = t3 = t2 = t1 = -1;

			// 微分して極値の位置を求める処理
			if (!(kx[2] * kx[2] - 3 * kx[1] * kx[3] < 0))
			{
				if (kx[3] != 0)
				{
					double pk;
					pk = System.Math.Sqrt(kx[2] * kx[2] - 3 * kx[1] * kx[3]);
					// The extremes are where the derivative 3k3·t² + 2k2·t + k1 is zero, at t =
					// (-k2 ± sqrt(k2² - 3·k1·k3)) / (3·k3). The test above skips this when the
					// discriminant is negative, because then the coordinate has no turning point.
					t1 = (-kx[2] + pk) / (3 * kx[3]);
					t2 = (-kx[2] - pk) / (3 * kx[3]);
				}
				else
				{
					// With k3 zero the derivative is linear. Example: x control values 0, 10, 10,
					// 0 give k1 = 30, k2 = -30, k3 = 0, so t = 0.5 and x(0.5) = 7.5. If k2 is also
					// zero, the coordinate is linear and has no interior extreme.
					if (kx[2] != 0) t1 = (-kx[1] / (2 * kx[2]));
				}
			}

			if (!(ky[2] * ky[2] - 3 * ky[1] * ky[3] < 0))
			{
				if (ky[3] != 0)
				{
					double pk;
					pk = System.Math.Sqrt(ky[2] * ky[2] - 3 * ky[1] * ky[3]);
					t3 = (-ky[2] + pk) / (3 * ky[3]);
					t4 = (-ky[2] - pk) / (3 * ky[3]);
				}
				else
				{
					if (ky[2] != 0) t3 = (-ky[1] / (2 * ky[2]));
				}
			}

			// The box starts from the two end points, which are always on the curve, and is
			// widened only by interior extremes.
			double left = Math.Min(bezierX[0], bezierX[3]);
			double right = Math.Max(bezierX[0], bezierX[3]);
			double top = Math.Min(bezierY[0], bezierY[3]);
			double bottom = Math.Max(bezierY[0], bezierY[3]);

			if (0 < t1 && t1 < 1)
			{
				double tmp = GetPositionAtTpara(bezierX, t1);
				left = Math.Min(left, tmp);
				right = Math.Max(right, tmp);
			}
			if (0 < t2 && t2 < 1)
			{
				double tmp = GetPositionAtTpara(bezierX, t2);
				left = Math.Min(left, tmp);
				right = Math.Max(right, tmp);
			}
			if (0 < t3 && t3 < 1)
			{
				double tmp = GetPositionAtTpara(bezierY, t3);
				top = Math.Min(top, tmp);
				bottom = Math.Max(bottom, tmp);
			}
			if (0 < t4 && t4 < 1)
			{
				double tmp = GetPositionAtTpara(bezierY, t4);
				top = Math.Min(top, tmp);
				bottom = Math.Max(bottom, tmp);
			}
			// The box is built from its top-left and bottom-right corners.
			return new RectD(new PointD(left, top), new PointD(right, bottom));
		}
	}
}
