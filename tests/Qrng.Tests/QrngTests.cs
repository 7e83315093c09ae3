/*
 * Exercises the three sampling operations on the stub simulator with xUnit. Because measurements
 * draw from System.Random, the tests check ranges and variety over repeated runs rather than exact
 * values, awaiting the Task that each Run returns.
 */
namespace Qrng.Tests {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Numerics;
    using global::System.Threading.Tasks;

    using global::Microsoft.Quantum.Simulation.Core;
    using global::Microsoft.Quantum.Simulation.Simulators;
    using global::Xunit;

    public class QrngTests
    {
        [Fact]
        public async Task SampleQuantumNumberGeneratorGivesBothResults()
        {
            var simulator = new QuantumSimulator();
            var results = new List<Result>();
            for (var i = 0; i < 100; i++)
            {
                results.Add(await SampleQuantumNumberGenerator.Run(simulator));
            }

            Assert.Contains(Result.Zero, results);
            Assert.Contains(Result.One, results);
        }

        [Fact]
        public async Task SampleRandomNumberInRangeGivesNonNegativeNumbersFromTheBits()
        {
            var simulator = new QuantumSimulator();
            var numbers = new List<BigInteger>();
            for (var i = 0; i < 50; i++)
            {
                numbers.Add(await SampleRandomNumberInRange.Run(simulator, 16));
            }

            // With 16 bits the largest allowed value is 2^16 - 1 = 65535, and nothing may be
            // negative.
            Assert.All(numbers, number => Assert.InRange(number, BigInteger.Zero, BigInteger.Pow(2, 16) - 1));
            Assert.True(numbers.Distinct().Count() > 1);
            // A bit count of zero or a negative count must give zero rather than throw.
            Assert.Equal(BigInteger.Zero, await SampleRandomNumberInRange.Run(simulator, 0));
            Assert.Equal(BigInteger.Zero, await SampleRandomNumberInRange.Run(simulator, -3));
        }

        [Fact]
        public async Task SampleRandomNumberPrintsTheNoticeAndGivesA512BitNumber()
        {
            var output = new StringWriter();
            var standardOutput = Console.Out;
            // Capturing standard output lets the last assertion read the printed notice; the
            // finally block restores the real writer even when the run fails.
            Console.SetOut(output);
            try
            {
                var number = await SampleRandomNumber.Run(new QuantumSimulator());
                Assert.InRange(number, BigInteger.Zero, BigInteger.Pow(2, 512) - 1);
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            // An exact match means the run printed this one line and nothing else.
            Assert.Equal("Sampling a random number between 0 and 512: " + Environment.NewLine, output.ToString());
        }
    }
}
