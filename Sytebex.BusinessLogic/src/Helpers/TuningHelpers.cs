/*
 * Regression helpers that fit coefficients by least squares and score the fit.
 * CalculateCoefficients produces the model. The callers then compare raw against baseline
 * (predicted) values, using the residual-based functions with n rows and k parameters.
 * CalculateTuneScore folds these statistics and the balance points into one number.
 */
using MathNet.Numerics.LinearAlgebra.Double;
using System;
using System.Linq;

namespace Sytebex.BusinessLogic.Helpers {
	public static class TuningHelpers {
		/// <summary>
		/// Solves the normal equations, coefficients = inverse(Xᵀ·X)·Xᵀ·Y, and returns the first
		/// column of the result. If there is no column, an empty vector is returned.
		/// </summary>
		public static Vector CalculateCoefficients(Matrix xValues, Matrix yValues) {
			var xTranspose = (Matrix)xValues.Transpose();
			Matrix result = (Matrix)xTranspose.Multiply(xValues).Inverse().Multiply(xTranspose).Multiply(yValues);

			if (result != null && result.ColumnCount > 0) {
				return (Vector)result.Column(0);
			} else {
				return new DenseVector(0);
			}
		}

		public static double CalculateSsr(Vector rawValues, Vector baselineValues) {
			var ssr = 0d;
			// Sums squared residuals. baselineValues must have at least as many entries as
			// rawValues.
			for (var i = 0; i < rawValues.Count; i++) {
				ssr += Math.Pow(rawValues[i] - baselineValues[i], 2);
			}
			return ssr;
		}

		public static double CalculateSst(Vector rawValues) {
			var yAvg = rawValues.Average();
			return rawValues.Sum(y => Math.Pow(y - yAvg, 2));
		}

		public static double CalculateR2(int numRows, int k, Vector rawValues, Vector baselineValues) {
			var ssr = CalculateSsr(rawValues, baselineValues);
			var sst = CalculateSst(rawValues);
			// Adjusted R² penalises the parameter count k. For example, n=12, k=2, SSR/SST=0.1
			// gives 1 - 0.1*11/10 = 0.89.
			return 1 - ((ssr / sst) * (numRows - 1) / (numRows - k));
		}

		public static double CalculateCvrmse(int numRows, int k, Vector rawValues, Vector baselineValues) {
			var yAvg = rawValues.Average();
			var ssr = CalculateSsr(rawValues, baselineValues);
			// Root mean squared residual, using n-k degrees of freedom, relative to the mean raw
			// value.
			return Math.Pow((ssr / (numRows - k)), 0.5) / yAvg;
		}

		public static double CalculateNmbe(int numRows, int k, Vector rawValues, Vector baselineValues) {
			var yAvg = rawValues.Average();
			var sse = 0d;
			for (var i = 0; i < rawValues.Count; i++) {
				// Residuals are summed with their signs, so over- and under-predictions cancel
				// out.
				sse += rawValues[i] - baselineValues[i];
			}
			sse = sse / (numRows - k);
			return sse / yAvg;
		}

		public static double CalculateCoefficientTStat(double coefficinetValue, int numRows, int k, Vector rawValues, Vector xValues) {
			var yAvg = rawValues.Average();
			var xAvg = xValues.Average();
			var r2 = 0d;
			var sse1 = Math.Pow(rawValues.Sum(y => Math.Pow(y - yAvg, 2)) / (numRows - k), 0.5);
			var sse2 = xValues.Sum(x => Math.Pow(x - xAvg, 2));

			// With r2 fixed at 0, the denominator is the standard deviation of y (on n-k degrees
			// of freedom) divided by the square root of the x sum of squares.
			return coefficinetValue / (sse1 / Math.Pow((1 - r2) * sse2, 0.5));
		}

		public static double CalculateTuneScore(double r2, double cvrmse, int numBills, int deselectedBills, double coolingBp, double heatingBp) {
			// The score adds R² above 0.75 (weighted by 4), CV(RMSE) below 25, and the share of
			// bills still selected (weighted by 3). It then adds the cooling balance point's
			// relative distance from 60 and subtracts a heating-balance-point term.
			return 4 * (r2 - 0.75)
				+ (25 - cvrmse) / 25
				+ 3d * (numBills - deselectedBills) / numBills
				+ Math.Abs(60 - coolingBp) / coolingBp
				- (1 - Math.Abs(60 - heatingBp)) / heatingBp;
		}
	}
}
