using System;

namespace PactNet.Results
{
    [Serializable()]
    public class SSRandom : Random
    {
        public SSRandom()
            : base()
        {
        }

        public SSRandom(int SeedValue)
            : base(SeedValue)
        {
        }

        public override int Next()
        {
            return base.Next();
        }

        public override double NextDouble()
        {
            return base.NextDouble();
        }
    }

    [Serializable()]
    public class AllPoint5Random : SSRandom
    {
        public AllPoint5Random()
            : base()
        {
        }

        public AllPoint5Random(int SeedValue)
            : base(SeedValue)
        {
        }

        public override int Next()
        {
            return 50;
        }

        public override double NextDouble()
        {
            return 0.5;
        }

    }
}
