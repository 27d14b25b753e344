// Stand-in for the old non-generic matrix decompositions (not available from NuGet); delegates to MathNet.Numerics.
using System;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace MathNet.Numerics.LinearAlgebra
{
    /// <summary>Eigenvalue decomposition of a symmetric matrix: the eigenvectors are the columns of EigenVectors.</summary>
    public class EigenvalueDecomposition
    {
        private readonly Evd<double> _evd;

        public EigenvalueDecomposition(Matrix matrix)
        {
            _evd = matrix.ToMathNet().Evd(Symmetricity.Symmetric);
        }

        /// <summary>Block-diagonal eigenvalue matrix.</summary>
        public Matrix EigenValues { get { return Matrix.FromMathNet(_evd.D); } }

        public Matrix EigenVectors { get { return Matrix.FromMathNet(_evd.EigenVectors); } }

        public double[] RealEigenvalues { get { return _evd.D.Diagonal().ToArray(); } }
    }

    /// <summary>Cholesky decomposition A = L * L'; IsSPD is false when A is not symmetric positive definite.</summary>
    public class CholeskyDecomposition
    {
        private readonly Matrix _l;

        public CholeskyDecomposition(Matrix matrix)
        {
            Matrix<double> A = matrix.ToMathNet();
            if (!A.IsSymmetric()) return;
            try { _l = Matrix.FromMathNet(A.Cholesky().Factor); }
            catch (ArgumentException) { }
        }

        public bool IsSPD { get { return _l != null; } }

        public Matrix GetL()
        {
            return _l.Clone();
        }
    }
}
