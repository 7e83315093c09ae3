namespace Qrng {
    using global::System;

    using global::Microsoft.Quantum.Simulation.Simulators;

    /// <summary>
    /// Starts the program: samples the default 512-bit number on a simulator and prints it on its
    /// own line, after the notice that the operation prints itself.
    /// </summary>
    class Driver
    {
        static void Main()
        {
            var simulator = new QuantumSimulator();
            Console.WriteLine(SampleRandomNumber.Run(simulator).Result);
        }
    }
}
