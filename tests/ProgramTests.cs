/*
 * Tests run the dta2dts entry point in-process through reflection: a two-path run must copy the
 * 16-byte header unchanged and rewrite each 4-byte pixel by swapping its first and third bytes and
 * inverting the fourth, and a one-argument run must print exactly one error line.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace dta2dts.Tests
{
    public class ProgramTests
    {
        static void Run(params string[] args)
        {
            // The entry point takes one string array, so the arguments are wrapped as its single
            // parameter.
            Assembly.Load("dta2dts").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void ConvertsEveryPixelAndKeepsTheHeader()
        {
            // 16-byte header and 300 pixels: longer than one 1024-byte read.
            byte[] input = new byte[16 + 300 * 4];
            // Seed 1 gives the same bytes on every run.
            new Random(1).NextBytes(input);
            string inputPath = Path.GetTempFileName();
            string outputPath = Path.GetTempFileName();
            File.WriteAllBytes(inputPath, input);

            Run(inputPath, outputPath);

            byte[] output = File.ReadAllBytes(outputPath);
            File.Delete(inputPath);
            File.Delete(outputPath);
            Assert.Equal(input.Length, output.Length);
            Assert.Equal(input[..16], output[..16]);
            for (int pos = 16; pos < input.Length; pos += 4)
            {
                Assert.Equal(input[pos + 2], output[pos]);
                Assert.Equal(input[pos + 1], output[pos + 1]);
                Assert.Equal(input[pos], output[pos + 2]);
                // The fourth byte is inverted, so 10 becomes 245.
                Assert.Equal(255 - input[pos + 3], output[pos + 3]);
            }
        }

        [Fact]
        public void OneArgumentPrintsTheMessage()
        {
            var writer = new StringWriter();
            // Console output is captured so the printed message can be compared.
            Console.SetOut(writer);

            Run("only.dta");

            Assert.Equal("The number of arguments must be 2." + Environment.NewLine, writer.ToString());
        }
    }
}
