/*
 * Copies the file named by the first argument to the second, keeping the first 16 bytes and
 * changing each later 4-byte group: its first and third bytes swap, and its fourth becomes 255
 * minus itself. The whole file is read into memory, changed in place, then written in one call.
 */
using System;
using System.IO;

namespace dta2dts
{
    class Program
    {
        static void Main(string[] args)
        {
            // Input path then output path are required; with any other count it prints a message
            // and touches no file.
            if (args.Length != 2)
            {
                Console.WriteLine("The number of arguments must be 2.");
                return;
            }

            string inputPath = args[0];
            string outputPath = args[1];
            int fileSize;
            int bytesRemaining;
            byte[] fileContents;
            int chunkSize;
            int totalRead;

            using (var stream = new FileStream(inputPath, FileMode.Open, FileAccess.Read))
            {
                fileSize = (int)stream.Length;
                fileContents = new byte[fileSize];

                bytesRemaining = fileSize;
                totalRead = 0;

                while (bytesRemaining > 0)
                {
                    // Read may return fewer bytes than asked, so the offset advances by what was
                    // actually read.
                    chunkSize = stream.Read(fileContents, totalRead, Math.Min(1024, bytesRemaining));
                    totalRead += chunkSize;
                    bytesRemaining -= chunkSize;
                }
            }

            // Example: a group 10 20 30 40 becomes 30 20 10 215.
            for (int pos = 16; pos < fileSize; pos += 4)
            {
                byte temp = fileContents[pos + 2];
                fileContents[pos + 2] = fileContents[pos];
                fileContents[pos] = temp;
                fileContents[pos + 3] = (byte)(255 - fileContents[pos + 3]);
            }

            using (var stream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
            {
                stream.Write(fileContents, 0, fileSize);
            }
        }
    }
}
