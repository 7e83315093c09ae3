// Stand-in for the Quantum Development Kit's simulator and intrinsic operations, which NuGet does
// not serve here. Each qubit is simulated on its own, from its two amplitudes, and measurements
// draw from System.Random.
namespace Microsoft.Quantum.Simulation.Simulators {
    using global::System;
    using global::System.Threading.Tasks;

    using global::Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// Creates the callables that operations ask for and runs operations on them.
    /// </summary>
    public class QuantumSimulator : IOperationFactory
    {
        /// <summary>
        /// Creates the callable of the given type, handing it this simulator, and initializes it
        /// when it is an operation, so that it resolves its own callables here too.
        /// </summary>
        public T Get<T>(Type type)
        {
            var callable = Activator.CreateInstance(type, this);
            type.GetMethod("__Init__")?.Invoke(callable, null);
            return (T)callable;
        }

        public Task<O> Run<T, I, O>(I args) where T : Operation<I, O>
        {
            return Task.Run(() => Get<T>(typeof(T)).Apply(args));
        }
    }
}

namespace Microsoft.Quantum.Intrinsic {
    using global::System;
    using global::System.Numerics;

    using global::Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// Gives a fresh qubit in |0⟩.
    /// </summary>
    public class Allocate
    {
        public Allocate(IOperationFactory m)
        {
        }

        public Qubit Apply() => new Qubit();
    }

    /// <summary>
    /// Frees a qubit, which must be back in |0⟩.
    /// </summary>
    public class Release
    {
        public Release(IOperationFactory m)
        {
        }

        public void Apply(Qubit qubit)
        {
            if (qubit.AmplitudeOfOne != Complex.Zero)
            {
                throw new InvalidOperationException("Released qubits must be in the |0⟩ state.");
            }
        }
    }

    /// <summary>
    /// The Hadamard transform: |0⟩ becomes |+⟩ and |1⟩ becomes |-⟩.
    /// </summary>
    public class H : IUnitary<Qubit>
    {
        public H(IOperationFactory m)
        {
        }

        public QVoid Apply(Qubit qubit)
        {
            var zero = qubit.AmplitudeOfZero;
            var one = qubit.AmplitudeOfOne;
            qubit.AmplitudeOfZero = (zero + one) / Math.Sqrt(2);
            qubit.AmplitudeOfOne = (zero - one) / Math.Sqrt(2);
            return QVoid.Instance;
        }
    }

    /// <summary>
    /// Writes its text as a line to standard output.
    /// </summary>
    public class Message : ICallable<string, QVoid>
    {
        public Message(IOperationFactory m)
        {
        }

        public QVoid Apply(string text)
        {
            Console.WriteLine(text);
            return QVoid.Instance;
        }
    }
}

namespace Microsoft.Quantum.Measurement {
    using global::System;
    using global::System.Numerics;

    using global::Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// Measures a qubit in the Z basis, One with probability |amplitude of |1⟩|², then resets it
    /// to |0⟩.
    /// </summary>
    public class MResetZ : ICallable<Qubit, Result>
    {
        public MResetZ(IOperationFactory m)
        {
        }

        public Result Apply(Qubit qubit)
        {
            var probabilityOfOne = Math.Pow(Complex.Abs(qubit.AmplitudeOfOne), 2);
            var result = Random.Shared.NextDouble() < probabilityOfOne ? Result.One : Result.Zero;
            qubit.AmplitudeOfZero = Complex.One;
            qubit.AmplitudeOfOne = Complex.Zero;
            return result;
        }
    }
}
