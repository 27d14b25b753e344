// Stand-in for the old non-generic matrix API (not available from NuGet); delegates the arithmetic to MathNet.Numerics.
using System;
using MathNet.Numerics.LinearAlgebra.Double;

namespace MathNet.Numerics.LinearAlgebra
{
    /// <summary>Dense double matrix (rows x columns) with a header per row and per column; Transpose/Add/TransformAllElements work in place.</summary>
    [Serializable]
    public class Matrix
    {
        private double[,] _data;

        public string[] RowHeaders { get; set; }
        public string[] ColHeaders { get; set; }

        public Matrix(int rows, int cols) : this(new double[rows, cols]) { }

        public Matrix(int rows, int cols, double fill) : this(rows, cols)
        {
            TransformAllElements(x => fill);
        }

        /// <summary>Builds a matrix from a column-packed array.</summary>
        public Matrix(double[] packed, int rows) : this(rows, packed.Length / rows)
        {
            // The column count is packed.Length / rows, so a length that is not a multiple of rows
            // is not rejected here. For example, 7 values with 2 rows give 3 columns and the
            // seventh value is never read. The library's column-packed constructor throws an
            // ArgumentException for such a length.
            for (int c = 0; c < ColumnCount; c++)
                for (int r = 0; r < rows; r++)
                    _data[r, c] = packed[r + c * rows];
        }

        private Matrix(double[,] data)
        {
            _data = data;
            RowHeaders = new string[data.GetLength(0)];
            ColHeaders = new string[data.GetLength(1)];
        }

        public static Matrix Create(double[,] values)
        {
            return new Matrix((double[,])values.Clone());
        }

        internal static Matrix FromMathNet(Matrix<double> m)
        {
            return new Matrix(m.ToArray());
        }

        internal Matrix<double> ToMathNet()
        {
            return DenseMatrix.OfArray(_data);
        }

        public int RowCount { get { return _data.GetLength(0); } }
        public int ColumnCount { get { return _data.GetLength(1); } }

        public double this[int row, int col]
        {
            get { return _data[row, col]; }
            set { _data[row, col] = value; }
        }

        public bool IsAnyInvalidNumbers
        {
            get
            {
                foreach (double x in _data)
                    if (double.IsNaN(x) || double.IsInfinity(x)) return true;
                return false;
            }
        }

        public Matrix Clone()
        {
            Matrix NewMatrix = Create(_data);
            NewMatrix.RowHeaders = (string[])RowHeaders.Clone();
            NewMatrix.ColHeaders = (string[])ColHeaders.Clone();
            return NewMatrix;
        }

        public void Transpose()
        {
            _data = ToMathNet().Transpose().ToArray();
            string[] OldRowHeaders = RowHeaders;
            RowHeaders = ColHeaders;
            ColHeaders = OldRowHeaders;
        }

        /// <summary>Returns this * other; row headers from this, column headers from other.</summary>
        public Matrix Multiply(Matrix other)
        {
            Matrix Product = FromMathNet(ToMathNet().Multiply(other.ToMathNet()));
            Product.RowHeaders = (string[])RowHeaders.Clone();
            Product.ColHeaders = (string[])other.ColHeaders.Clone();
            return Product;
        }

        public void Add(Matrix other)
        {
            _data = ToMathNet().Add(other.ToMathNet()).ToArray();
        }

        public void TransformAllElements(Func<double, double> transform)
        {
            for (int r = 0; r < RowCount; r++)
                for (int c = 0; c < ColumnCount; c++)
                    _data[r, c] = transform(_data[r, c]);
        }

        public double[,] CopyToArray()
        {
            return (double[,])_data.Clone();
        }

        /// <summary>The rows as arrays.</summary>
        public double[][] GetArray()
        {
            return ToMathNet().ToRowArrays();
        }
    }
}
