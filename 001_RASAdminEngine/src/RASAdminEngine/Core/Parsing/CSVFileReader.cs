/*
 * Splits a stream into lines and each line into fields on one delimiter character, passing each
 * field array to a callback. The reader owns the stream and disposes it.
 */
using System;
using System.IO;

namespace RASAdminEngine.Core.Parsing
{
    public sealed class CSVFileReader : ICSVReader, IDisposable
    {
        char Delimiter = ',';
        private Stream Stream;
        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls


        public CSVFileReader(Stream stream, Char delimiter = ',')
        {
            Stream = stream;
            Delimiter = delimiter;
        }

        /// <summary>
        /// A null callback returns without touching the stream.
        /// </summary>
        public void ReadLines(Action<string[]> lineReader)
        {
            if (lineReader is null)
            {
                return;
            }
            ReadLines(Stream, lineReader);
        }

        private void ReadLines(Stream stream, Action<string[]> lineReader)
        {
            StreamReader reader = new StreamReader(stream);
            // Reads from the stream's current position and skips empty lines. Splitting does no
            // quote handling, so a,"b,c" yields three fields, and a,,b yields a, an empty string
            // and b.
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                if (String.IsNullOrEmpty(line))
                {
                    continue;
                }
                else
                {
                    string[] values = line.Split(Delimiter);
                    if (values == null || values.Length == 0)
                    {
                        return;
                    }
                    lineReader(values);
                }
            }
        }
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls dispose the stream only once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Stream.Dispose();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Support
    }
}
