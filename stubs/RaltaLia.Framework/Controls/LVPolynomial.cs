// Stand-in for the maker's framework (RaltaLia): least-squares polynomial fit.
using System;
using System.Collections.Generic;

namespace RaltaLia
{
  /// <summary>
  /// Fits y = c0 + c1 x + ... + cd x^d to the added points by least squares (normal equations on x scaled to
  /// |x| &lt;= 1, solved by Gaussian elimination with partial pivoting).
  /// </summary>
  public class LVPolynomial
  {
    private readonly int degree;
    private readonly List<double> xs = new List<double>(), ys = new List<double>();
    private double[] coefficients;
    private double scale = 1;

    public LVPolynomial(int degree)
    {
      this.degree = degree;
    }

    public void Clear()
    {
      xs.Clear();
      ys.Clear();
      coefficients = null;
    }

    public void AddPoint(double x, double y)
    {
      xs.Add(x);
      ys.Add(y);
    }

    public void Solve()
    {
      int n = degree + 1;
      scale = 1;
      foreach (double x in xs)
        scale = Math.Max(scale, Math.Abs(x));
      var a = new double[n, n + 1];
      for (int p = 0; p < xs.Count; p++)
        for (int i = 0; i < n; i++)
        {
          double xi = Math.Pow(xs[p] / scale, i);
          for (int j = 0; j < n; j++)
            a[i, j] += xi * Math.Pow(xs[p] / scale, j);
          a[i, n] += xi * ys[p];
        }
      for (int c = 0; c < n; c++)
      {
        int pivot = c;
        for (int r = c + 1; r < n; r++)
          if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
            pivot = r;
        for (int k = 0; k <= n; k++)
        {
          double t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t;
        }
        for (int r = 0; r < n; r++)
          if (r != c)
          {
            double f = a[r, c] / a[c, c];
            for (int k = c; k <= n; k++)
              a[r, k] -= f * a[c, k];
          }
      }
      coefficients = new double[n];
      for (int i = 0; i < n; i++)
        coefficients[i] = a[i, n] / a[i, i];
    }

    /// <summary>Value of the fitted polynomial at x (after Solve).</summary>
    private double Evaluate(double x)
    {
      double u = x / scale, y = 0;
      for (int i = degree; i >= 0; i--)
        y = y * u + coefficients[i];
      return y;
    }

    /// <summary>n evaluations at evenly spaced x from 'from' to 'to', both ends included.</summary>
    public double[] GenerateTable(double from, double to, int n)
    {
      var table = new double[n];
      for (int i = 0; i < n; i++)
        table[i] = Evaluate(n > 1 ? from + (to - from) * i / (n - 1) : from);
      return table;
    }
  }
}
