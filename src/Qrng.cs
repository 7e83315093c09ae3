/*
 * Produces random integers from single-qubit measurements run through a Q# operation factory.
 * SampleQuantumNumberGenerator yields one Result per call by allocating a qubit, putting it into
 * equal superposition and measuring it. SampleRandomNumberInRange calls it once per requested bit,
 * turns the Results into booleans and then into a non-negative BigInteger. SampleRandomNumber
 * prints a message and asks for 512 bits. Each class gets its dependencies from the factory in
 * __Init__, which must run before __Body__ uses them, and each offers a static Run that starts the
 * operation through the factory and returns a Task.
 */
namespace Qrng {
    using global::System;
    using global::System.Linq;
    using global::System.Collections.Generic;
    using global::System.Reflection;

    using global::Microsoft.Quantum.Simulation.Core;
    using global::Microsoft.Quantum.Intrinsic;
    using global::Microsoft.Quantum.Canon;
    using global::Microsoft.Quantum.Convert;
    using global::Microsoft.Quantum.Math;
    using global::Microsoft.Quantum.Measurement;

    #line hidden
    #line 10 "C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs"
    /// <summary>
    /// One random bit per call: the result is One or Zero with equal probability, because H turns
    /// the freshly allocated |0⟩ qubit into an equal superposition before the Z measurement.
    /// </summary>
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs", OperationFunctor.Body, 10, 16)]
    public class SampleQuantumNumberGenerator : global::Microsoft.Quantum.Simulation.Core.Operation<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.Result>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        /// <summary>
        /// __Init__ later resolves every dependency through this.__Factory__, which the base class
        /// provides from the factory passed here.
        /// </summary>
        public SampleQuantumNumberGenerator(IOperationFactory m) : base(m)
        {
        }

        /// <summary>
        /// Short name; FullName below adds the Qrng namespace.
        /// </summary>
        string ICallable.Name => "SampleQuantumNumberGenerator";

        string ICallable.FullName => "Qrng.SampleQuantumNumberGenerator";

        /// <summary>
        /// These callables are set only in __Init__ and stay null until then.
        /// </summary>
        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate__ { get; set; }
        protected global::Microsoft.Quantum.Intrinsic.Release Release__ { get; set; }
        protected IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit> H__ { get; set; }
        protected ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result> Microsoft__Quantum__Measurement__MResetZ { get; set; }

        #region Body

        /// <summary>
        /// # Summary
        /// This Q# program implements a simple quantum random number generator.
        /// 
        /// # Remarks
        /// This quantum operation prepares a qubit in |+⟩ state which is an equal superposition
        /// of |0⟩ and |1⟩ states. The measurement will yield |0⟩ or |1⟩ with an equal probability.
        /// 
        /// If the qubit is measured in 'One' state, the program returns 1, otherwise it returns 0.
        /// </summary>
        public override Func<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.Result> __Body__ => (__in__) =>
        {
            // Only one qubit is live per call. It is obtained before the try, so finally only ever
            // releases a qubit that was actually allocated.
            global::Microsoft.Quantum.Simulation.Core.Qubit q = Allocate__.Apply();
            // Starts true so that the normal return path releases the qubit; only the catch clears
            // it.
            bool releaseQubit = true;
            try
            {
                // H maps |0⟩ to (|0⟩+|1⟩)/√2, so each measurement outcome has probability 1/2.
                this.H__.Apply(q);
                // MResetZ measures in the Z basis and returns the qubit to |0⟩, so finally
                // releases a reset qubit. The result is computed before finally runs.
                return this.Microsoft__Quantum__Measurement__MResetZ.Apply(q);
            }

            catch
            {
                // If H or the measurement throws, the qubit is not released, and throw; passes the
                // original exception on unchanged.
                releaseQubit = false;
                throw;
            }

            finally
            {
                if (releaseQubit)
                {
                    this.Release__.Apply(q);
                }
            }
        }

        ;

        #endregion
        #region Init

        /// <summary>
        /// __Body__ uses these properties without null checks, so this must run before the first
        /// Apply. H is requested as IUnitary&lt;Qubit&gt; and MResetZ as a Qubit-to-Result
        /// callable.
        /// </summary>
        public override void __Init__()
        {
            this.Allocate__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.Release__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.H__ = this.__Factory__.Get<IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            this.Microsoft__Quantum__Measurement__MResetZ = this.__Factory__.Get<ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result>>(typeof(global::Microsoft.Quantum.Measurement.MResetZ));
        }

        #endregion
        #region Data Translations

        /// <summary>
        /// There is no input to wrap, so QVoid passes through as is, while the single Result output
        /// is wrapped in a one-element QTuple.
        /// </summary>
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataIn__(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataOut__(global::Microsoft.Quantum.Simulation.Core.Result data) => new QTuple<global::Microsoft.Quantum.Simulation.Core.Result>(data);

        #endregion
        /// <summary>
        /// Starts the operation with QVoid.Instance as its only input; the Task completes with the
        /// measured Result.
        /// </summary>
        public static System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.Result> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__)
        {
            return __m__.Run<global::Qrng.SampleQuantumNumberGenerator, global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.Result>(global::Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }
    }
    #line hidden
    #line 16 "C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs"
    /// <summary>
    /// Builds a BigInteger from bitsNumber fresh random bits, taking one qubit measurement per bit,
    /// and returns it as a value of zero or more.
    /// </summary>
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs", OperationFunctor.Body, 16, 32)]
    public class SampleRandomNumberInRange : global::Microsoft.Quantum.Simulation.Core.Operation<global::System.Int64, global::System.Numerics.BigInteger>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public SampleRandomNumberInRange(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "SampleRandomNumberInRange";

        string ICallable.FullName => "Qrng.SampleRandomNumberInRange";

        /// <summary>
        /// Set in __Init__: the one-bit sampler and the three conversion callables that __Body__
        /// uses in order.
        /// </summary>
        protected ICallable<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.Result> SampleQuantumNumberGenerator__ { get; set; }
        protected ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Result>, global::Microsoft.Quantum.Simulation.Core.IQArray<bool>> Microsoft__Quantum__Convert__ResultArrayAsBoolArray { get; set; }
        protected ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<bool>, global::System.Numerics.BigInteger> Microsoft__Quantum__Convert__BoolArrayAsBigInt { get; set; }
        protected ICallable<global::System.Int64, global::System.Numerics.BigInteger> Microsoft__Quantum__Convert__IntAsBigInt { get; set; }

        #region Body

        /// <summary>
        /// # Description
        /// This Q# program implements a simple RNG algorithim.
        /// 
        /// # Input
        /// ## bitsNumber
        /// The number of random bits to sample.
        /// </summary>
        public override Func<global::System.Int64, global::System.Numerics.BigInteger> __Body__ => (__in__) =>
        {
            var bitsNumber = __in__;
            // Grows by one element per loop pass. QArray.Add gives back an array that is
            // reassigned here each time.
            var randomBits = new QArray<global::Microsoft.Quantum.Simulation.Core.Result>();
            global::Microsoft.Quantum.Simulation.Core.IQArray<global::System.Boolean> boolBits;
            global::System.Numerics.BigInteger absVal;
            // Q# ranges include both ends, so 1..bitsNumber runs bitsNumber times (3 gives passes
            // 1, 2, 3). For a bitsNumber of zero or less the range is empty and no qubit is
            // sampled.
            foreach (var idxBit in new QRange(1L, bitsNumber))
            {
                // Each pass wraps one fresh sample in a one-element array and appends it, so
                // results keep their sampling order, with the first sample at index 0.
                randomBits = QArray<global::Microsoft.Quantum.Simulation.Core.Result>.Add(randomBits, (new global::Microsoft.Quantum.Simulation.Core.QArray<global::Microsoft.Quantum.Simulation.Core.Result>(new global::Microsoft.Quantum.Simulation.Core.Result[]{this.SampleQuantumNumberGenerator__.Apply(global::Microsoft.Quantum.Simulation.Core.QVoid.Instance)})));
            }

            // One becomes true and Zero becomes false; for example, [One, Zero, One] gives [true,
            // false, true].
            boolBits = this.Microsoft__Quantum__Convert__ResultArrayAsBoolArray.Apply((global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Result>)(randomBits)?.Copy());
            // Index 0 is read as the least significant bit, so [true, false, true] gives 1 + 4 =
            // 5.
            absVal = this.Microsoft__Quantum__Convert__BoolArrayAsBigInt.Apply((global::Microsoft.Quantum.Simulation.Core.IQArray<global::System.Boolean>)(boolBits));
            // Zero is built through IntAsBigInt so the comparison stays between BigIntegers. A
            // negative converted value is negated, so callers only ever get zero or more; for
            // example, -5 becomes 5.
            return absVal < this.Microsoft__Quantum__Convert__IntAsBigInt.Apply((long)(0L)) ? (0 - absVal) : absVal;
        }

        ;

        #endregion
        #region Init

        /// <summary>
        /// The sampler is fetched by SampleQuantumNumberGenerator's type, so every bit goes through
        /// its allocate, H, measure and release cycle.
        /// </summary>
        public override void __Init__()
        {
            this.SampleQuantumNumberGenerator__ = this.__Factory__.Get<ICallable<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.Result>>(typeof(global::Qrng.SampleQuantumNumberGenerator));
            this.Microsoft__Quantum__Convert__ResultArrayAsBoolArray = this.__Factory__.Get<ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Result>, global::Microsoft.Quantum.Simulation.Core.IQArray<bool>>>(typeof(global::Microsoft.Quantum.Convert.ResultArrayAsBoolArray));
            this.Microsoft__Quantum__Convert__BoolArrayAsBigInt = this.__Factory__.Get<ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::System.Boolean>, global::System.Numerics.BigInteger>>(typeof(global::Microsoft.Quantum.Convert.BoolArrayAsBigInt));
            this.Microsoft__Quantum__Convert__IntAsBigInt = this.__Factory__.Get<ICallable<global::System.Int64, global::System.Numerics.BigInteger>>(typeof(global::Microsoft.Quantum.Convert.IntAsBigInt));
        }

        #endregion
        #region Data Translations

        /// <summary>
        /// The Int64 input and the BigInteger output are each wrapped in a one-element QTuple.
        /// </summary>
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataIn__(global::System.Int64 data) => new QTuple<global::System.Int64>(data);
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataOut__(global::System.Numerics.BigInteger data) => new QTuple<global::System.Numerics.BigInteger>(data);

        #endregion
        /// <summary>
        /// Passes bitsNumber straight through as the operation's input; the Task yields the
        /// non-negative BigInteger.
        /// </summary>
        public static System.Threading.Tasks.Task<global::System.Numerics.BigInteger> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, global::System.Int64 bitsNumber)
        {
            return __m__.Run<global::Qrng.SampleRandomNumberInRange, global::System.Int64, global::System.Numerics.BigInteger>(bitsNumber);
        }
    }
    #line hidden
    #line 32 "C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs"
    /// <summary>
    /// Fixed-size entry point: it asks for 512 bits and returns that sample unchanged.
    /// </summary>
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("C:\\Users\\tornetra\\Documents\\GitHub\\quantum-exercises\\random-number-generator\\Qrng.qs", OperationFunctor.Body, 32, -1)]
    public class SampleRandomNumber : global::Microsoft.Quantum.Simulation.Core.Operation<global::Microsoft.Quantum.Simulation.Core.QVoid, global::System.Numerics.BigInteger>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public SampleRandomNumber(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "SampleRandomNumber";

        string ICallable.FullName => "Qrng.SampleRandomNumber";

        protected ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid> Message__ { get; set; }
        protected ICallable<global::System.Int64, global::System.Numerics.BigInteger> SampleRandomNumberInRange__ { get; set; }

        #region Body

        /// <summary>
        /// # Description
        /// This Q# program implements a simple RNG algorithim. The maximum limit of random bits is 512.
        /// 
        /// ## Output
        /// This operation outputs a non-negative integer 0 &lt;= i &lt; 2^^512.
        /// </summary>
        public override Func<global::Microsoft.Quantum.Simulation.Core.QVoid, global::System.Numerics.BigInteger> __Body__ => (__in__) =>
        {
            // Used both in the printed text and as the bit count passed on. The sample is
            // therefore built from 512 one-qubit measurements, and each qubit is released before
            // the next one is allocated.
            var max = 512L;
            // The message is sent before sampling starts, so it appears even if sampling throws
            // later.
            Message__.Apply($"Sampling a random number between 0 and {max}: ");
            return this.SampleRandomNumberInRange__.Apply((long)(max));
        }

        ;

        #endregion
        #region Init

        /// <summary>
        /// Message and the range sampler must be set here before __Body__ runs, since it calls both
        /// without checks.
        /// </summary>
        public override void __Init__()
        {
            this.Message__ = this.__Factory__.Get<ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            this.SampleRandomNumberInRange__ = this.__Factory__.Get<ICallable<global::System.Int64, global::System.Numerics.BigInteger>>(typeof(global::Qrng.SampleRandomNumberInRange));
        }

        #endregion
        #region Data Translations

        /// <summary>
        /// The QVoid input passes through as is, and the BigInteger output is wrapped in a
        /// one-element QTuple.
        /// </summary>
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataIn__(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __DataOut__(global::System.Numerics.BigInteger data) => new QTuple<global::System.Numerics.BigInteger>(data);

        #endregion
        /// <summary>
        /// Starts with QVoid.Instance; the Task yields the 512-bit sample.
        /// </summary>
        public static System.Threading.Tasks.Task<global::System.Numerics.BigInteger> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__)
        {
            return __m__.Run<global::Qrng.SampleRandomNumber, global::Microsoft.Quantum.Simulation.Core.QVoid, global::System.Numerics.BigInteger>(global::Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }
    }
}
