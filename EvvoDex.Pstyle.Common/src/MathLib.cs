/*
 * Plane-geometry helpers for placing items along paths. They cover arc length and positions on
 * circles and ellipses, positions on one- or two-segment lines, rotation, bounds, and cubic Bezier
 * length, point-at-length, tangent and bounds. Ellipse work uses the point at polar angle θ from
 * the centre, with radius 1/sqrt(sin²θ/b² + cos²θ/a²), and measures length by summing chords at
 * fixed angular steps. CalcArcLength gives the total length, which CalcPositionOnArc scales by a
 * 0–1 fraction and passes to GetAngleOnEllipse. Bezier work builds power-basis coefficients with
 * GetBezierWeight, takes a ten-chord rough length from GetApproxLength to pick a chord count, then
 * walks chords.
 */
using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common  {

  public static class MathLib
  {
    
    /// <summary>
    /// rect に内接する円周に対する、指定の扇形の弧の長さを計算する
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="startAngle"></param>
    /// <param name="endAngle"></param>
    /// <param name="dir"></param>
    /// <returns></returns>
    public static double CalcArcLength(RectD rect, double startAngle, double endAngle, int dir)
    {
      // The circle branch sets this in closed form; the ellipse branch accumulates chord lengths
      // into it.
      double arcLength = 0.0;
      startAngle = Angles.NormalizeDegree(startAngle);
      endAngle = Angles.NormalizeDegree(endAngle);
      // Only an exact width/height match takes the circle formula; any other rect is treated as an
      // ellipse with semi-axes Width/2 and Height/2.
      if (rect.Width == rect.Height)
      {
        // Equal angles after normalization mean a full turn, so the circumference π·Width is
        // returned.
        if (startAngle == endAngle)
        {
          arcLength = Math.PI * rect.Width;
        }
        else
        {
          double deg;
          // dir 1 sweeps from start up to end; any other value sweeps from start down to end.
          // Example: start 0, end 90 gives 90° for dir 1 and -90° before normalization otherwise.
          if (dir == 1)
          {
            deg = endAngle - startAngle;
          }
          else
          {
            deg = startAngle - endAngle;
          }
          deg = Angles.NormalizeDegree(deg);
          // Radius times swept radians: Width 100 with a 90° sweep gives 50·π/2 ≈ 78.54.
          arcLength = rect.Width / 2.0 * Angles.DegreeToRadian(deg);
        }
      }
      else
      {
        // Ｘ半径とＹ半径が違えば楕円
        double quadrantFactor = 1.0;
        // A full ellipse is measured as the quarter from 0° to 90°, then multiplied by four,
        // relying on the ellipse's symmetry about both axes.
        if (startAngle == endAngle)
        {
          startAngle = 0.0;
          endAngle = 90.0;
          quadrantFactor = 4.0;
        }
        else // 開始点と終了点が違うなら長さを計算する
        {
          // In this branch only dir 0 swaps the angles, so the loop below always walks with
          // increasing angle; the arc from end up to start has the same length as the arc from
          // start down to end.
          if (dir == 0)
          {
            double tmp = startAngle;
            startAngle = endAngle;
            endAngle = tmp;
          }
        }
        // Unwraps so endAngle exceeds startAngle: start 300 and end 30 become end 390, a 90°
        // sweep.
        if (startAngle > endAngle)
        {
          endAngle += 360.0;
        }
        // Half-degree chords; a smaller step trades speed for accuracy.
        double stepAngle = Angles.DegreeToRadian(0.5);
        double a2 = rect.Width/2.0 * (rect.Width/2.0);
        double b2 = rect.Height/2.0 * (rect.Height/2.0);
        // End point of the arc: c is 1/r for the ellipse's polar radius at this angle, so (cs/c,
        // sn/c) lies on the ellipse relative to its centre.
        double ttt = endAngle * Math.PI / 180.0;
        double cs = Math.Cos(Angles.NormalizeRadian(ttt));
        double sn = Math.Sin(Angles.NormalizeRadian(ttt));
        double f2 = sn * sn;
        double c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
        double rx = cs / c;
        double ry = sn / c;

        // ttt now holds the start angle in radians and advances by stepAngle in the loop.
        ttt = startAngle * Math.PI / 180.0;
        cs = Math.Cos(Angles.NormalizeRadian(ttt));
        sn = Math.Sin(Angles.NormalizeRadian(ttt));
        f2 = sn * sn;
        c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
        double start_rx = cs / c;
        double start_ry = sn / c;

        double cx = 0.0;
        double cy = 0.0;
        bool fch = true;
        while (fch)
        {
          ttt += stepAngle;
          // When the next step would pass the end, the chord is closed to the exact end point from
          // above and the loop stops, so the last chord is usually shorter than a full step.
          if (ttt >= endAngle * Math.PI / 180.0)
          {
            cx = rx;
            cy = ry;
            fch = false;
          }
          else
          {
            cs = Math.Cos(Angles.NormalizeRadian(ttt));
            sn = Math.Sin(Angles.NormalizeRadian(ttt));
            f2 = sn * sn;
            c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
            cx = cs / c;
            cy = sn / c;
          }
          // Chord from the previous point to the current one; the current point then becomes the
          // previous one.
          start_rx -= cx;
          start_ry -= cy;
          arcLength += Math.Sqrt(start_rx*start_rx + start_ry*start_ry);
          start_rx = cx;
          start_ry = cy;
        }
        // 4 for a full ellipse measured by its quarter, otherwise 1.
        arcLength *= quadrantFactor;
      }
      return arcLength;
    }

    /// <summary>
    /// 弧に沿って、指定された位置の座標を返す。戻り値はその位置での向き
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="startAngle"></param>
    /// <param name="endAngle"></param>
    /// <param name="dir"></param>
    /// <param name="arcLength"></param>
    /// <param name="pos"></param>
    /// <param name="charPos"></param>
    public static double CalcPositionOnArc(
      RectD rect, double startAngle, double endAngle, int dir, 
      double arcLength, double pos, ref PointD charPos)
    {
      // pos is a fraction of the arc, 0 at start and 1 at end. The return value is the travel
      // direction in degrees. charPos is first built relative to the centre and offset by it at
      // the end.
      double ang = 0.0;
      // The circle branch works from angles alone and ignores arcLength; only the ellipse branch
      // uses it.
      if (rect.Width == rect.Height)
      {
        startAngle = Angles.NormalizeDegree(startAngle);
        endAngle = Angles.NormalizeDegree(endAngle);
        // Equal angles mean a full circle, so the sweep stays 360°.
        double deg = 360.0;
        if (startAngle != endAngle)
        {
          if (dir == 1)
          {
            deg = endAngle - startAngle;
          }
          else
          {
            deg = startAngle - endAngle;
          }
          deg = Angles.NormalizeDegree(deg);
        }
        // Example: start 0, end 180, dir 1, pos 0.5 gives deg 90 and curDeg 90, the point (0,
        // Width/2) before the centre offset, and a direction of 180°.
        deg = deg * pos;

        double curDeg;
        if (dir == 1)
        {
          curDeg = startAngle + deg;
        }
        else
        {
          curDeg = startAngle - deg;
        }
        curDeg = Angles.NormalizeDegree(curDeg);
        charPos.X = rect.Width / 2 * Math.Cos(Angles.DegreeToRadian(curDeg));
        charPos.Y = rect.Width / 2 * Math.Sin(Angles.DegreeToRadian(curDeg));
        double deg2;
        // The tangent is the radius direction turned by 90° for dir 1 or 270° otherwise, so it
        // points the way the angle is moving.
        if (dir == 1)
        {
          deg2 = 90.0;
        }
        else
        {
          deg2 = 270.0;
        }
        ang = Angles.NormalizeDegree(curDeg + deg2);
      }
      else
      {
        // Ｘ半径とＹ半径が違えば楕円
        double cellLength = arcLength * pos;
        // arcLength·pos is a distance from startAngle. GetAngleOnEllipse turns it into the polar
        // angle reached, first with 0.5° steps, then refined with 0.1° steps.
        double curDeg = GetAngleOnEllipse(rect, startAngle, endAngle, dir, cellLength, 0.5,0.1);
        double a2 = rect.Width / 2 * (rect.Width / 2);
        double b2 = rect.Height / 2 * (rect.Height / 2);
        double ttt = Angles.DegreeToRadian(curDeg);
        double cs = Math.Cos(ttt);
        double sn = Math.Sin(ttt);
        double f2 = sn * sn;
        double c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
        charPos.X = cs / c;
        charPos.Y = sn / c;

        // By implicit differentiation the tangent slope at (x, y) is -b²x/(a²y). Atan only yields
        // ±90°, so the quadrant checks below turn it by π to point the way the angle increases.
        // The second-quadrant case stays negative, so for dir other than 0 the result is not
        // normalized.
        ang = Math.Atan(-b2 * charPos.X / (a2 * charPos.Y));
        if (charPos.X < 0.0 && charPos.Y < 0.0)
        {
          ang += (Math.PI * 2);
        }
        else if (charPos.X > 0.0 && charPos.Y > 0.0)
        {
          ang += Math.PI;
        }
        else if (charPos.X < 0.0 && charPos.Y > 0.0)
        {
          ang -= Math.PI;
        }

        ang = Angles.RadianToDegree(ang);
        // For dir 0 the walk runs the other way round, so the direction is reversed and
        // normalized.
        if (dir == 0)
        {
          ang = Angles.NormalizeDegree(ang + 180.0);
        }
      }

      // Both branches built charPos about the origin; this moves it to the rect's centre.
      charPos.Offset(new PointD(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
      return ang;
    }

    /// <summary>
    /// Places a point at fraction pos of the total length of the two-segment path sp→cp→ep and
    /// returns the direction there in degrees. Within charWidth/4 of the corner cp, the two segment
    /// directions are averaged with Angles.MeanDegree, so items near the bend turn part-way.
    /// </summary>
    public static double CalcPositionOnPolyLine(
      PointD sp, PointD cp, PointD ep, double pos, double charWidth, ref PointD charPos)
    {
      double ang = 0.0;

      double spToCpLen = Math.Sqrt((cp.X - sp.X) * (cp.X - sp.X) + (cp.Y - sp.Y) * (cp.Y - sp.Y));
      double cpToEpLen = Math.Sqrt((ep.X - cp.X) * (ep.X - cp.X) + (ep.Y - cp.Y) * (ep.Y - cp.Y));
      double allLength = spToCpLen + cpToEpLen;
      // Example: sp (0,0), cp (10,0), ep (10,10) give length 20. pos 0.25 lands 5 along the first
      // segment at (5,0), 5 short of the corner. With charWidth 24 (a quarter is 6), the averaged
      // direction is used.
      if (pos <= spToCpLen / allLength)
      {
        // allLength·pos/spToCpLen is the fraction of the first segment covered.
        charPos.X = sp.X + (cp.X - sp.X) * (allLength * pos / spToCpLen);
        charPos.Y = sp.Y + (cp.Y - sp.Y) * (allLength * pos / spToCpLen);
        if ((spToCpLen - allLength * pos) < (charWidth / 4))
        {
          ang = Angles.MeanDegree(Angles.CalculateLineDegree(sp, cp), Angles.CalculateLineDegree(cp, ep));
        }
        else
        {
          ang = Angles.CalculateLineDegree(sp, cp);
        }
      }
      else
      {
        // Distance past the corner, as a fraction of the second segment.
        charPos.X = cp.X + (ep.X - cp.X) * ((allLength * pos - spToCpLen) / cpToEpLen);
        charPos.Y = cp.Y + (ep.Y - cp.Y) * ((allLength * pos - spToCpLen) / cpToEpLen);
        if ((allLength * pos - spToCpLen) < (charWidth / 4))
        {
          ang = Angles.MeanDegree(Angles.CalculateLineDegree(sp, cp), Angles.CalculateLineDegree(cp, ep));
        }
        else
        {
          ang = Angles.CalculateLineDegree(cp, ep);
        }
      }

      return ang;
    }

    /// <summary>
    /// Linear interpolation: pos 0 gives sp, 1 gives ep, and values outside 0–1 extrapolate along
    /// the line. The direction is the same for every pos.
    /// </summary>
    public static double CalcPositionOnLine(
      PointD sp, PointD ep, double pos, ref PointD charPos)
    {
      double ang = 0.0;

      double len = Math.Sqrt((ep.X - sp.X) * (ep.X - sp.X) + (ep.Y - sp.Y) * (ep.Y - sp.Y));
      charPos.X = sp.X + (ep.X - sp.X) * pos;
      charPos.Y = sp.Y + (ep.Y - sp.Y) * pos;
      ang = Angles.CalculateLineDegree(sp, ep);

      return ang;
    }

    /// <summary>
    /// Finds the polar angle, in degrees, reached after walking posLength along the ellipse from
    /// startAngle. A coarse pass stops at the first step1Angle step whose chord sum reaches
    /// posLength; a fine pass with step2Angle restarts from the point before that step. The result
    /// is not normalized and lies at least one step from the start, even for posLength 0.
    /// </summary>
    public static double GetAngleOnEllipse(
      RectD rect,
      double startAngle, double endAngle, int dir,
      double posLength, double step1Angle, double step2Angle)
    {
      // dir 0 walks with decreasing angle, so start is raised by 360 when it is below end.
      if (dir == 0)
      {
        //時計回りなら、開始角度が終了角度より大きくしておく
        if (startAngle < endAngle)
        {
          startAngle += 360.0;
        }
      }
      double a2 = rect.Width/2.0*(rect.Width/2.0);
      double b2 = rect.Height/2.0*(rect.Height/2.0);
      double ttt = startAngle*Math.PI/180.0;
      double cs = Math.Cos(Angles.NormalizeRadian(ttt));
      double sn = Math.Sin(Angles.NormalizeRadian(ttt));
      double f2 = sn * sn;
      double c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
      double rx = cs / c;
      double ry = sn / c;
      //計算１  
      double stepAngle = Angles.DegreeToRadian(step1Angle);
      if (dir == 0)
      {
        stepAngle = -stepAngle;
      }

      double cx = 0.0;
      double cy = 0.0;
      double curLength = 0.0;
      // State before each step is kept so the fine pass can restart from just before the crossing.
      double lastAngle = ttt;
      double lastLength = curLength;
      double lastrx = rx;
      double lastry = ry;
      bool fch0 = true;
      while (fch0)
      {
        lastAngle = ttt;
        lastLength = curLength;
        lastrx = rx;
        lastry = ry;

        ttt += stepAngle;
        cs = Math.Cos(Angles.NormalizeRadian(ttt));
        sn = Math.Sin(Angles.NormalizeRadian(ttt));
        f2 = sn * sn;
        c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
        cx = cs / c;
        cy = sn / c;
        rx -= cx;
        ry -= cy;
        curLength += Math.Sqrt(rx * rx + ry * ry);
        //計算の前に保存しておいた情報と比較してループを抜けるかチェック
        rx = cx;
        ry = cy;
        // After the subtraction below, curLength is the overshoot past posLength, which decides
        // whether the fine pass runs.
        if (curLength >= posLength)
        {
          //削りすぎなら戻す。
          curLength -= posLength;
          fch0 = false;
        }
      };
      //計算１終わり

      //計算２  
      if (curLength != 0)
      {
        // Zero overshoot means a coarse step ended exactly at posLength, so its angle is returned.
        // Otherwise, with steps of 0.5 and 0.1, a crossing between 30.0° and 30.5° is refined by
        // walking 30.1°, 30.2°, … from 30.0° until the sum reaches posLength.
        curLength = lastLength;
        ttt = lastAngle;
        rx = lastrx;
        ry = lastry;
        stepAngle = Angles.DegreeToRadian(step2Angle);
        if (dir == 0)
        {
          stepAngle = -stepAngle;
        }

        bool fch = true;
        while (fch)
        {
          ttt += stepAngle;
          cs = Math.Cos(Angles.NormalizeRadian(ttt));
          sn = Math.Sin(Angles.NormalizeRadian(ttt));
          f2 = sn * sn;
          c = Math.Sqrt(f2 / b2 + (1 - f2) / a2);
          cx = cs / c;
          cy = sn / c;
          rx -= cx;
          ry -= cy;
          curLength += Math.Sqrt(rx*rx + ry*ry);
          //計算の前に保存しておいた情報と比較してループを抜けるかチェック
          rx = cx;
          ry = cy;
          if (curLength >= posLength)
          {
            fch = false;
          }
        }
      }
      //計算２ここまで

      return Angles.RadianToDegree(ttt);
    }

    //楕円上の指定された角度の場所を返す
    public static PointD GetPositionOnEllipse(RectD rect, double angle)
    {
      // Point on the ellipse inscribed in rect at polar angle angle from its centre, not at the
      // parametric angle; the radius is the same 1/c used by the arc methods.
      double ox = rect.Width / 2.0;
      double oy = rect.Height / 2.0;
      double a2 = ox*ox;
      double b2 = oy*oy;

      double ttt = Angles.DegreeToRadian(angle);
      double cs = Math.Cos(ttt);
      double sn = Math.Sin(ttt);
      double f2 = sn*sn;
      double c = Math.Sqrt(f2/b2 + (1-f2)/a2);

      double ax = (cs / c) + rect.Center.X;
      double ay = (sn / c) + rect.Center.Y;
      return new PointD(ax,ay);
    }

    /// <summary>
    /// Angle of pos about rect's centre; pos need not lie on the ellipse.
    /// </summary>
    public static double GetAngleOnEllipse(RectD rect, PointD pos)
    {
      return Angles.CalculateLineDegree(rect.Center, pos);
    }

    /// <summary>
    /// Rotates by angle degrees about PointD.Empty.
    /// </summary>
    public static PointD RotatePoint(PointD point, double angle)
    {
      return RotatePointBase(point, PointD.Empty, angle);
    }

    /// <summary>
    /// 中心を基点に回転したポイントを返す
    /// </summary>
    /// <param name="point"></param>
    /// <param name="center"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static PointD RotatePointBase(PointD point, PointD center, double angle)
    {
      // Moves the pivot to the origin, applies the rotation matrix, then moves back: rotating
      // (1,0) by 90° about (0,0) gives (0,1) up to rounding.
      point.Offset(new PointD(-center.X, -center.Y));
      double theta = Angles.DegreeToRadian(angle);
      double x = Math.Cos(theta) * (point.X) - Math.Sin(theta) * (point.Y) + center.X;
      double y = Math.Sin(theta) * (point.X) + Math.Cos(theta) * (point.Y) + center.Y;
      return new PointD(x, y);
    }

    /// <summary>
    /// ポイントで囲まれた矩形を返す
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static RectD GetBounds(PointD[] points)
    {
      // Seeding from points[0] needs at least one point; an empty array throws
      // IndexOutOfRangeException here.
      PointD minPoint = points[0];
      PointD maxPoint = points[0];
      for (int i = 0; i < points.Length; ++i)
      {
        minPoint.X = Math.Min(minPoint.X, points[i].X);
        minPoint.Y = Math.Min(minPoint.Y, points[i].Y);
        maxPoint.X = Math.Max(maxPoint.X, points[i].X);
        maxPoint.Y = Math.Max(maxPoint.Y, points[i].Y);
      }
      return new RectD(minPoint, maxPoint);
    }

    /// <summary>
    /// rectを中心を基点にangle回転させ、そのポイント4つを返す
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="center"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static PointD[] RotateRect(RectD rect, PointD center, double angle)
    {
      PointD[]  ppts = new PointD[4];
      // The returned array keeps this corner order: top-left, top-right, bottom-right,
      // bottom-left.
      ppts[0] = rect.TopLeft;
      ppts[1] = rect.TopRight;
      ppts[2] = rect.BottomRight;
      ppts[3] = rect.BottomLeft;

      for (int i = 0; i < 4; i++)
      {
        // mpt is the corner shifted so center is the origin; the rotated result goes back into
        // ppts[i] using the same formula as RotatePointBase.
        PointD  mpt = ppts[i];
        mpt.Offset(new PointD(-center.X, -center.Y));
        double  theta = Angles.DegreeToRadian(angle);
        ppts[i].X = Math.Cos(theta) * (mpt.X) - Math.Sin(theta) * (mpt.Y) + center.X;
        ppts[i].Y = Math.Sin(theta) * (mpt.X) + Math.Cos(theta) * (mpt.Y) + center.Y;
      }

      return ppts;
    }

    /// <summary>
    /// 座標配列(points)のindexを、ppに近い順に並べて返す
    /// </summary>
    /// <param name="points"></param>
    /// <param name="pp"></param>
    /// <param name="xCheck"></param>
    /// <returns></returns>
    public static int[] SortNearPointIndex(PointD[] points, double pp, bool xCheck)
    {
      // index starts as 0..n-1 and is reordered alongside the distance keys.
      int[] index = new int[points.Length];
      int pos = 0;
      for (pos = 0; pos < points.Length; ++pos)
      {
        index[pos] = pos;
      }
      double[] sp = new double[points.Length];
      for (pos = 0; pos < points.Length; ++pos)
      {
        // Only one coordinate is compared: X distance when xCheck is true, otherwise Y.
        if (xCheck)
        {
          sp[pos] = Math.Abs(pp - points[pos].X);
        }
        else
        {
          sp[pos] = Math.Abs(pp - points[pos].Y);
        }
      }
      // Array.Sort(keys, items) sorts sp ascending and moves index with it, so index[0] is the
      // nearest point. The sort is not stable, so the order of equal distances is not fixed.
      Array.Sort(sp, index);
      return index;
    }

    /// <summary>
    /// ベジエ曲線の長さを返す
    /// </summary>
    /// <param name="bzPoints"></param>
    /// <returns></returns>
    public static double CalcBezierLength(PointD[] bzPoints)
    {
      // Only the first four points are read: P0 to P3 of one cubic segment.
      double[] bzx = new double[4], bzy = new double[4];
      int i;
      for (i = 0; i < 4; i++)
      {
        bzx[i] = bzPoints[i].X;
        bzy[i] = bzPoints[i].Y;
      }
      double[] kx = new double[4], ky = new double[4];

      GetBezierWeight(bzx, bzy, ref kx, ref ky);

      // The rough ten-chord length, truncated to int, sets the chord count at one per 5 units,
      // clamped to 2–2047. Example: rough 300 gives 60 chords; rough 7 gives 1, which rises to 2.
      int approx = GetApproxLength(bzx, bzy, kx, ky);
      approx /= 5;
      if (approx < 2)
      {
        approx = 2;
      }
      else if (approx > 2047)
      {
        approx = 2047;
      }

      return CalcAccurateLength(bzx, bzy, kx, ky, approx);
    }


    /// <summary>
    /// Returns the end of the first chord whose running sum reaches leng, so the point can
    /// overshoot by up to one chord. If the walk never reaches leng, bzPoints[3] is returned.
    /// </summary>
    public static PointD CalcPositionOnBezier(PointD[] bzPoints, double leng)
    {
      double ox, oy, k, aj, ak, ak3, dj, dk, alength;
      PointD pt = bzPoints[3];
      double[] bzx = new double[4], bzy = new double[4];
      int n;
      for (n = 0; n < 4; n++)
      {
        bzx[n] = bzPoints[n].X;
        bzy[n] = bzPoints[n].Y;
      }

      double[] kx = new double[4], ky = new double[4];

      GetBezierWeight(bzx, bzy, ref kx, ref ky);

      GetBezierWeight(bzx, bzy, ref kx, ref ky);

      // Ten chords per unit of rough length, capped at 2047. A rough length that truncates to 0
      // makes dk infinite, so the loop is skipped and the end point returned.
      int approx = GetApproxLength(bzx, bzy, kx, ky);
      approx *= 10;
      if (approx > 2047)
      {
        approx = 2047;
      }
	
      ox = bzx[0];
      oy = bzy[0];

      dk = 1.0 / approx;
      k = dk;
      alength = 0;
      // Chords stop before k reaches 1, so the last stretch to P3 is never summed here.
      while (k < 1)
      {
        ak = k * k;
        ak3 = k * ak;
        // Power-basis evaluation with the GetBezierWeight coefficients: k0 + k1·t + k2·t² + k3·t³.
        aj = (kx[0] + kx[1] * k + kx[2] * ak + kx[3] * ak3);
        dj = (ky[0] + ky[1] * k + ky[2] * ak + ky[3] * ak3);
        alength += Math.Sqrt((aj - ox) * (aj - ox) + (dj - oy) * (dj - oy));
        ox = aj;
        oy = dj;
        if (alength >= leng)
        {
          pt = new PointD(ox, oy);
          break;
        }
        k += dk;
      }

      return pt;
    }

    /// <summary>
    /// Direction of the curve at pos, in degrees: pos is mapped back to a curve parameter t, then
    /// the derivative vector there gives the angle.
    /// </summary>
    public static double CalcTangentOnBezier(PointD[] bzPoints, PointD pos)
    {
      double[] bzx = new double[4], bzy = new double[4];
      int n;
      for (n = 0; n < 4; n++)
      {
        bzx[n] = bzPoints[n].X;
        bzy[n] = bzPoints[n].Y;
      }

      double t = GetTparaFromPosition(bzx, bzy, pos);
      double vecx = GetVectorAtTpara(bzx, t);
      double vecy = GetVectorAtTpara(bzy, t);
      double tngt = 0.0;
      // A vertical tangent is handled directly, so Atan never divides by zero.
      if (vecx == 0.0)
      {
        if (vecy >= 0.0)
        {
          tngt = 90.0;
        }
        else
        {
          tngt = 270.0;
        }
      }
      else
      {
        // Atan only yields ±90°, so a negative vecx with nonzero vecy adds π: vector (-1,-1) gives
        // 45° + 180° = 225°. With vecx > 0 and vecy < 0 the result stays negative, down to just
        // above -90°.
        tngt = Math.Atan(vecy / vecx);
        if (vecx < 0.0 && vecy < 0.0)
        {
          tngt += Math.PI;
        }
        else if (vecx < 0.0 && vecy > 0.0)
        {
          tngt += Math.PI;
        }
        tngt = Angles.RadianToDegree(tngt);
      }

      return tngt;
    }

    /// <summary>
    /// Point at parameter tt, evaluating each coordinate with GetPositionAtTpara.
    /// </summary>
    private static PointD GetPositionAtT(PointD[] bzPoints, double tt)
    {
      double[] bzx = new double[4], bzy = new double[4];
      int n;
      for (n = 0; n < 4; n++)
      {
        bzx[n] = bzPoints[n].X;
        bzy[n] = bzPoints[n].Y;
      }

      double dx = GetPositionAtTpara(bzx, tt);
      double dy = GetPositionAtTpara(bzy, tt);

      return new PointD(dx, dy);
    }

    /// <summary>
    /// One coordinate of the cubic in power form, with the same coefficients as GetBezierWeight: tt
    /// 0 gives bz[0], and tt 1 sums to bz[3].
    /// </summary>
    private static double GetPositionAtTpara(double[] bz, double tt)
    {
      double b1 = bz[0];
      double b2 = 3.0 * (-bz[0] + bz[1]);
      double b3 = 3.0 * (bz[0] - 2.0 * bz[1] + bz[2]);
      double b4 = -bz[0] + 3.0 * (bz[1] - bz[2]) + bz[3];
      double t = tt;
      double tt2 = t * t;
      double tt3 = t * tt2;
      return (b1 + b2 * t + b3 * tt2 + b4 * tt3);
    }

    /// <summary>
    /// ベジエ曲線上の任意座標点に対する曲線媒介変数の値を求める
    /// </summary>
    /// <returns>The tpara from position.</returns>
    /// <param name="bzx">Bzx.</param>
    /// <param name="bzy">Bzy.</param>
    /// <param name="pt">Point.</param>
    private static double GetTparaFromPosition(double[] bzx, double[] bzy, PointD pt)
    {
      // s1 and t1 are first differences, x21 the second and x22 the third, so x(t) = P0 + 3t·t1 +
      // 3t²·x21 + t³·x22; likewise for y.
      double s1 = bzx[2]-bzx[1];
      double t1 = bzx[1]-bzx[0];
      double x21 = s1-t1;
      double x22 = (bzx[3] -3*s1)-bzx[0];
      double s2 = bzy[2]-bzy[1];
      double t2 = bzy[1]-bzy[0];
      double y21 = s2-t2;
      double y22 = (bzy[3] -3*s2)-bzy[0];
      double x = pt.X;
      double y = pt.Y;
      // Crossing B(t) − pt with the cubic coefficient vector (x22, y22) cancels the t³ term,
      // leaving a3·t² + b3·t + c3 = 0. Any t whose curve point equals pt satisfies it.
      double a3 = 3*(x21*y22 - x22*y21);
      double b3 = 3*(t1*y22 - x22*t2);
      double c3 = y22*(bzx[0]-x)-x22*(bzy[0]-y);
      double ct = 0;

      // With no t² term the equation is linear; this early return skips the clamp to 0–1 below.
      if (a3 == 0)
      {
        if (b3 != 0)
        {
          ct = -c3/b3;
        }
        else
        {
          ct = 0;
        }
        return ct;
      }
      c3 = b3*b3 - 4*a3*c3;
      // A negative discriminant, which arises when pt is off the curve, is set to 0, so both roots
      // fall on the vertex.
      if (c3 < 0)
      {
        c3 = 0;
      }
      c3 = Math.Sqrt(c3);
      // Doubles a3 to form the 2a of the quadratic formula.
      a3 += a3;
      double t0 = (-b3+c3)/a3;
      double t1m = (-b3-c3)/a3;
      ct = t0;
      // t0 is preferred when it lies in 0–1, otherwise t1m is used. When both lie in range, the
      // one whose curve point is closer to pt wins.
      if (t0 < 0 || t0 > 1)
      {
        ct = t1m;
      }
      else if (0 <= t1m && t1m <= 1)
      {
        double xx0 = GetPositionAtTpara(bzx, t0);
        double yy0 = GetPositionAtTpara(bzy, t0);
        double xx1 = GetPositionAtTpara(bzx, t1m);
        double yy1 = GetPositionAtTpara(bzy, t1m);
        double r0 = (x-xx0)*(x-xx0) + (y-yy0)*(y-yy0);
        double r1 = (x-xx1)*(x-xx1) + (y-yy1)*(y-yy1);
        if (r1 < r0)
        {
          ct = t1m;
        }

      }
      // Clamps to the curve's parameter range.
      if (ct < 0)
      {
        ct = 0;
      }
      else if (ct > 1)
      {
        ct = 1;
      }
      return ct;
    }


    /// <summary>
    /// Derivative of the power-form cubic for one coordinate: 3(P1−P0) + 6(P0−2P1+P2)t +
    /// 3(P3−3P2+3P1−P0)t².
    /// </summary>
    private static double GetVectorAtTpara(double[] bz, double tt)
    {
      double b1 = -bz[0] + bz[1];
      double b2 = 2.0*(bz[0]-2.0*bz[1]+bz[2]);
      double b3 = -bz[0] + 3.0*(bz[1]-bz[2]) + bz[3];
      double t = tt;
      double tt2 = t*t;
      return ((b1 + b2*t + b3*tt2)*3.0);
    }

    /// <summary>
    /// Fills power-basis coefficients so a point is k0 + k1·t + k2·t² + k3·t³. kx and ky must
    /// already hold four elements and are written in place.
    /// </summary>
    private static void GetBezierWeight(
      double[] bzx, double[] bzy,
      ref double[] kx, ref double[] ky)
    {
      kx[0] = bzx[0];
      ky[0] = bzy[0];
      kx[1] = 3.0 * (-bzx[0] + bzx[1]);
      ky[1] = 3.0 * (-bzy[0] + bzy[1]);
      kx[2] = 3.0 * (bzx[0] - 2.0 * bzx[1] + bzx[2]);
      ky[2] = 3.0 * (bzy[0] - 2.0 * bzy[1] + bzy[2]);
      kx[3] = (-bzx[0] + 3.0 * (bzx[1] - bzx[2]) + bzx[3]);
      ky[3] = (-bzy[0] + 3.0 * (bzy[1] - bzy[2]) + bzy[3]);
    }

    /// <summary>
    /// Rough length from chords at t steps of 0.1 plus a closing chord to P3, truncated toward zero
    /// to an int that callers use to size the chord count.
    /// </summary>
    static private int GetApproxLength(double[] bzx, double[] bzy, double[] kx, double[] ky)
    {
      double xx, yy, ox, oy;
      ox = bzx[0];
      oy = bzy[0];
      double alength;
      double dk = 0.1;
      alength = 0;
      // Ten repeated 0.1 additions give 0.9999999999999999, not 1.0, so that sample is taken too
      // and the closing chord to P3 is nearly zero.
      for (double k = dk; k < 1.0;k += dk)
      {
        double ak = k * k;
        double ak3 = k * ak;
        xx = (kx[0] + kx[1] * k + kx[2] * ak + kx[3] * ak3);
        yy = (ky[0] + ky[1] * k + ky[2] * ak + ky[3] * ak3);
        alength += Math.Sqrt((xx - ox) * (xx - ox) + (yy - oy) * (yy - oy));
        ox = xx; oy = yy;
      }
      xx = bzx[3];
      yy = bzy[3];
      alength += Math.Sqrt((xx - ox) * (xx - ox) + (yy - oy) * (yy - oy));
      return (int)alength;
    }

    /// <summary>
    /// Sums num chords along the curve, the last one closing to P3.
    /// </summary>
    static private double CalcAccurateLength(double[] bzx, double[] bzy, double[] kx, double[] ky, int num)
    {
      double xx;
      double yy;
      double ox = bzx[0];
      double oy = bzy[0];
      double alength;
      // When P1 equals P0 and P2 equals P3, the curve is the straight segment P0–P3, so its exact
      // length is returned.
      if (bzx[0] == bzx[1] && bzy[0] == bzy[1] && bzx[2] == bzx[3] && bzy[2] == bzy[3])
      {
        // 直線ならベジエでなく２点の距離を返す
        xx = bzx[3];
        yy = bzy[3];
        alength = Math.Sqrt((xx - ox) * (xx - ox) + (yy - oy) * (yy - oy));
        return alength;
      }
      double dk = 1.0 / num;
      double k = dk;
      alength = 0;
      while (k < 1.0)
      {
        double ak = k * k;
        double ak3 = k * ak;
        xx = (kx[0] + kx[1] * k + kx[2] * ak + kx[3] * ak3);
        yy = (ky[0] + ky[1] * k + ky[2] * ak + ky[3] * ak3);
        alength += Math.Sqrt((xx - ox) * (xx - ox) + (yy - oy) * (yy - oy));
        ox = xx;
        oy = yy;
        k += dk;
      }
      xx = bzx[3];
      yy = bzy[3];
      alength += Math.Sqrt((xx - ox) * (xx - ox) + (yy - oy) * (yy - oy));
      return alength;
    }

    /// <summary>
    /// Axis-aligned bounds of the curve itself rather than of its control points: the endpoints
    /// plus any interior extremes where the derivative k1 + 2k2·t + 3k3·t² is zero.
    /// </summary>
    public static RectD GetBezierBounds(PointD[] bzPoints)
    {
      RectD	retRect;
      double[] bzx = new double[4], bzy = new double[4];
      double tx0, tx1, ty0, ty1;
      int i;

      // データのコピー
      for (i = 0; i < 4; i++)
      {
        bzx[i] = bzPoints[i].X;
        bzy[i] = bzPoints[i].Y;
      }

      // ベジエの係数を計算する
      double[] kx = new double[4], ky = new double[4];
      GetBezierWeight(bzx, bzy, ref kx, ref ky);

      // -1 marks "no root", which the 0 < t < 1 checks below reject.
      tx0 = tx1 = ty0 = ty1 = -1.0;

      // X方向
      double	xx = kx[2] * kx[2] - 3 * kx[1] * kx[3];
      // Derivative roots are t = (−k2 ± √(k2² − 3k1k3)) / (3k3). When k3 is zero the derivative is
      // linear, giving t = −k1/(2k2). When k2 is also zero there is no interior extreme.
      if( xx >= 0 ){
        if(kx[3]!=0){
          xx = Math.Sqrt( xx );
          tx0 = ( -kx[2] + xx )/(3.0*kx[3]);
          tx1 = ( -kx[2] - xx )/(3.0*kx[3]);
        }else if(kx[2]!=0){
          tx0 = - kx[1]/( 2.0 * kx[2] );
        }
      }

      // Y方向
      xx = ky[2] * ky[2] - 3 * ky[1] * ky[3];
      if( xx >= 0){
        if(ky[3]!=0){
          xx = Math.Sqrt( xx );
          ty0 = ( -ky[2] + xx )/(3.0*ky[3]);
          ty1 = ( -ky[2] - xx )/(3.0*ky[3]);
        }else if(ky[2]!=0){
          ty0 = - ky[1]/( 2.0 * ky[2] );
        }
      }

      // すべての解から最大・最小を求める
      double l = Math.Min(bzx[0],bzx[3]);
      double r = Math.Max(bzx[0],bzx[3]);
      double t = Math.Min(bzy[0],bzy[3]);
      double b = Math.Max(bzy[0],bzy[3]);

      // Only roots strictly inside 0–1 are evaluated; the endpoints are already included.
      if( 0 < tx0 && tx0 < 1){
        xx = GetPositionAtTpara( bzx, tx0);
        l = Math.Min( l, xx );
        r = Math.Max( r, xx );
      }
      if( 0 < tx1 && tx1 < 1){
        xx = GetPositionAtTpara( bzx, tx1);
        l = Math.Min( l, xx );
        r = Math.Max( r, xx );
      }
      if( 0 < ty0 && ty0 < 1){
        xx = GetPositionAtTpara( bzy, ty0);
        t = Math.Min( t, xx );
        b = Math.Max( b, xx );
      }
      if( 0 < ty1 && ty1 < 1){
        xx = GetPositionAtTpara( bzy, ty1);
        t = Math.Min( t, xx );
        b = Math.Max( b, xx );
      }

      // Example: P0 (0,0), P1 (0,10), P2 (10,10), P3 (10,0) give ky = 0, 30, −30, 0, so ty0 = 0.5
      // and y reaches 7.5. The x roots fall at 0 and 1, so the bounds are (0,0)–(10,7.5).
      retRect = new RectD( new PointD( l, t ), new PointD( r, b));

      return retRect;
    }
  }
}
