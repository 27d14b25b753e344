using System;
using System.Runtime.Serialization;

namespace PactNet.Results
{
    /// <remarks>The generator state is only used while the results are calculated, so a saved result set keeps none:
    /// a loaded SSRandom is a new time-seeded one (and this serializes where System.Random itself is not serializable).</remarks>
    [Serializable()]
    public class SSRandom : Random, ISerializable
    {
        public SSRandom()
            : base()
        {
        }

        public SSRandom(int SeedValue)
            : base(SeedValue)
        {
        }

        protected SSRandom(SerializationInfo info, StreamingContext context)
            : base()
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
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
