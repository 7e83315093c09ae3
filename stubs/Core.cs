// Stand-in for the Quantum Development Kit's runtime (Microsoft.Quantum.Simulation.Core), which
// NuGet does not serve here. It holds only the members that src/Qrng.cs and the simulator use.
namespace Microsoft.Quantum.Simulation.Core {
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq;
    using global::System.Numerics;
    using global::System.Threading.Tasks;

    /// <summary>
    /// The part of an operation that a source location points at.
    /// </summary>
    public enum OperationFunctor
    {
        Body
    }

    /// <summary>
    /// Records where in the Q# source an operation was declared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SourceLocationAttribute : Attribute
    {
        public SourceLocationAttribute(string file, OperationFunctor functor, int startLine, int endLine)
        {
        }
    }

    /// <summary>
    /// The outcome of measuring a qubit.
    /// </summary>
    public enum Result
    {
        Zero,
        One
    }

    /// <summary>
    /// A single qubit, simulated by its own state: the amplitudes of |0⟩ and |1⟩. A new qubit is
    /// in |0⟩.
    /// </summary>
    public class Qubit
    {
        internal Complex AmplitudeOfZero { get; set; } = Complex.One;

        internal Complex AmplitudeOfOne { get; set; } = Complex.Zero;
    }

    /// <summary>
    /// Data passed into or out of an operation.
    /// </summary>
    public interface IApplyData
    {
    }

    /// <summary>
    /// The empty value, for operations that take or return nothing.
    /// </summary>
    public class QVoid : IApplyData
    {
        public static readonly QVoid Instance = new QVoid();

        private QVoid()
        {
        }
    }

    /// <summary>
    /// A one-element tuple wrapping an operation's argument or result. Nothing here reads it back.
    /// </summary>
    public class QTuple<T> : IApplyData
    {
        public QTuple(T data)
        {
        }
    }

    /// <summary>
    /// A named operation.
    /// </summary>
    public interface ICallable
    {
        string Name { get; }

        string FullName { get; }
    }

    /// <summary>
    /// An operation that takes an I and returns an O.
    /// </summary>
    public interface ICallable<I, O>
    {
        O Apply(I args);
    }

    /// <summary>
    /// An operation on a T that returns nothing and can be undone.
    /// </summary>
    public interface IUnitary<T> : ICallable<T, QVoid>
    {
    }

    /// <summary>
    /// Creates callables and runs operations; a simulator is one.
    /// </summary>
    public interface IOperationFactory
    {
        T Get<T>(Type type);

        Task<O> Run<T, I, O>(I args) where T : Operation<I, O>;
    }

    /// <summary>
    /// The base of every compiled Q# operation. The factory calls __Init__ once the operation is
    /// created; Apply then runs its body.
    /// </summary>
    public abstract class Operation<I, O> : ICallable<I, O>
    {
        protected Operation(IOperationFactory m)
        {
            __Factory__ = m;
        }

        protected IOperationFactory __Factory__ { get; }

        public abstract Func<I, O> __Body__ { get; }

        public abstract void __Init__();

        public abstract IApplyData __DataIn__(I data);

        public abstract IApplyData __DataOut__(O data);

        public O Apply(I args) => __Body__(args);
    }

    /// <summary>
    /// A read-only array of Q# values.
    /// </summary>
    public interface IQArray<T> : IReadOnlyList<T>
    {
    }

    /// <summary>
    /// The array that Q# code builds; joining two arrays makes a new one.
    /// </summary>
    public class QArray<T> : ReadOnlyCollection<T>, IQArray<T>
    {
        public QArray() : base(new T[0])
        {
        }

        public QArray(T[] items) : base(items)
        {
        }

        /// <summary>
        /// A new array holding the items of a and then those of b.
        /// </summary>
        public static QArray<T> Add(IQArray<T> a, IQArray<T> b) => new QArray<T>(a.Concat(b).ToArray());

        public QArray<T> Copy() => new QArray<T>(this.ToArray());
    }

    /// <summary>
    /// The integers from start to end, both included; none when end is below start.
    /// </summary>
    public class QRange : IEnumerable<long>
    {
        private readonly long start;
        private readonly long end;

        public QRange(long start, long end)
        {
            this.start = start;
            this.end = end;
        }

        public IEnumerator<long> GetEnumerator()
        {
            for (var i = start; i <= end; i++)
            {
                yield return i;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Microsoft.Quantum.Canon {
}

namespace Microsoft.Quantum.Math {
}
