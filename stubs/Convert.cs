// Stand-in for the Quantum Development Kit's conversion functions (Microsoft.Quantum.Convert),
// which NuGet does not serve here.
namespace Microsoft.Quantum.Convert {
    using global::System.Linq;
    using global::System.Numerics;

    using global::Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// Zero becomes false and One becomes true, position by position.
    /// </summary>
    public class ResultArrayAsBoolArray : ICallable<IQArray<Result>, IQArray<bool>>
    {
        public ResultArrayAsBoolArray(IOperationFactory m)
        {
        }

        public IQArray<bool> Apply(IQArray<Result> results) => new QArray<bool>(results.Select(result => result == Result.One).ToArray());
    }

    /// <summary>
    /// Reads element i as bit i, the first element the least significant, of a little-endian
    /// two's-complement number.
    /// </summary>
    public class BoolArrayAsBigInt : ICallable<IQArray<bool>, BigInteger>
    {
        public BoolArrayAsBigInt(IOperationFactory m)
        {
        }

        public BigInteger Apply(IQArray<bool> bits)
        {
            var bytes = new byte[(bits.Count + 7) / 8];
            for (var i = 0; i < bits.Count; i++)
            {
                if (bits[i])
                {
                    bytes[i / 8] |= (byte)(1 << (i % 8));
                }
            }

            return new BigInteger(bytes);
        }
    }

    /// <summary>
    /// The same integer as a BigInteger.
    /// </summary>
    public class IntAsBigInt : ICallable<long, BigInteger>
    {
        public IntAsBigInt(IOperationFactory m)
        {
        }

        public BigInteger Apply(long value) => new BigInteger(value);
    }
}
