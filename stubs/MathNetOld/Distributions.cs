// Stand-in for the old non-generic distribution API (not available from NuGet); delegates to MathNet.Numerics.
using System;

namespace MathNet.Numerics.Distributions
{
    /// <summary>Lognormal distribution with mutable Mu/Sigma (mean and standard deviation of ln x).</summary>
    [Serializable]
    public class LognormalDistribution
    {
        public double Mu { get; set; }
        public double Sigma { get; set; }

        public LognormalDistribution() : this(0, 1) { }

        public LognormalDistribution(double mu, double sigma)
        {
            Mu = mu;
            Sigma = sigma;
        }

        public double CumulativeDistribution(double x)
        {
            return LogNormal.CDF(Mu, Sigma, x);
        }

        public double InverseCumulativeDistribution(double p)
        {
            return LogNormal.InvCDF(Mu, Sigma, p);
        }
    }

    /// <summary>Normal distribution.</summary>
    [Serializable]
    public class NormalDistribution
    {
        private readonly double _mean;
        private readonly double _sd;

        public NormalDistribution() : this(0, 1) { }

        public NormalDistribution(double mean, double standardDeviation)
        {
            _mean = mean;
            _sd = standardDeviation;
        }

        public double InverseCumulativeDistribution(double p)
        {
            return Normal.InvCDF(_mean, _sd, p);
        }
    }
}
