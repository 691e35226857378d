// Stand-in for the LumenWorks CSV reader (LumenWorks.Framework.IO.Csv.CsvReader): reads delimited
// records from a TextReader with quoted fields, an escape character, comment lines, optional
// multi-line fields, padding of short records and a ParseError event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public enum ValueTrimmingOptions
    {
        None
    }

    public enum MissingFieldAction
    {
        ParseError,
        ReplaceByEmpty
    }

    public enum ParseErrorAction
    {
        RaiseEvent,
        AdvanceToNextLine
    }

    public class ParseErrorEventArgs : EventArgs
    {
        public ParseErrorEventArgs(Exception error, ParseErrorAction defaultAction)
        {
            Error = error;
            Action = defaultAction;
        }

        public Exception Error { get; private set; }

        public ParseErrorAction Action { get; set; }
    }

    public class CsvReader : IDisposable
    {
        private readonly TextReader reader;
        private readonly bool hasHeaders;
        private readonly char delimiter;
        private readonly char quote;
        private readonly char escape;
        private readonly char comment;
        private bool initialized;
        private List<string> firstRecord;
        private string[] currentRecord;
        private int fieldCount;
        private long lineNumber = 1;

        /// <summary>
        /// trimmingOptions is not used; None is the only value offered, and LumenWorks trims
        /// nothing under None either.
        /// </summary>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trimmingOptions)
        {
            this.reader = reader;
            this.hasHeaders = hasHeaders;
            this.delimiter = delimiter;
            this.quote = quote;
            this.escape = escape;
            this.comment = comment;
            SkipEmptyLines = true;
            MissingFieldAction = MissingFieldAction.ParseError;
        }

        public event EventHandler<ParseErrorEventArgs> ParseError;

        public bool SkipEmptyLines { get; set; }

        /// <summary>
        /// This is left false here, while LumenWorks defaults it to true, so a quoted field that
        /// spans lines fails unless the caller turns it on.
        /// </summary>
        public bool SupportsMultiline { get; set; }

        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>
        /// The number of fields of the first record (the header record when there is one).
        /// </summary>
        public int FieldCount
        {
            get
            {
                Initialize();
                return fieldCount;
            }
        }

        public bool ReadNextRecord()
        {
            Initialize();
            while (true)
            {
                List<string> fields;
                if (firstRecord != null)
                {
                    fields = firstRecord;
                    firstRecord = null;
                }
                else
                {
                    try
                    {
                        fields = ReadRawRecord();
                    }
                    catch (FormatException ex)
                    {
                        if (HandleParseError(ex))
                        {
                            continue;
                        }
                        throw;
                    }
                }
                if (fields == null)
                {
                    currentRecord = null;
                    return false;
                }
                if (fields.Count > fieldCount || (fields.Count < fieldCount && MissingFieldAction == MissingFieldAction.ParseError))
                {
                    FormatException ex = new FormatException(string.Format("Record ending on line {0} has {1} fields, {2} expected.", lineNumber - 1, fields.Count, fieldCount));
                    if (HandleParseError(ex))
                    {
                        continue;
                    }
                    throw ex;
                }
                while (fields.Count < fieldCount)
                {
                    fields.Add(string.Empty);
                }
                currentRecord = fields.ToArray();
                return true;
            }
        }

        public void CopyCurrentRecordTo(string[] array)
        {
            if (currentRecord == null)
            {
                throw new InvalidOperationException("No current record.");
            }
            // An array shorter than the record gets only the leading fields here; LumenWorks
            // throws an ArgumentException when the array lacks room for FieldCount values.
            Array.Copy(currentRecord, array, Math.Min(currentRecord.Length, array.Length));
        }

        public void Dispose()
        {
            reader.Dispose();
        }

        private void Initialize()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            firstRecord = ReadRawRecord();
            fieldCount = firstRecord == null ? 0 : firstRecord.Count;
            if (hasHeaders)
            {
                firstRecord = null;
            }
        }

        /// <summary>
        /// True when a ParseError subscriber chose to skip the faulty record.
        /// </summary>
        private bool HandleParseError(FormatException error)
        {
            ParseErrorEventArgs args = new ParseErrorEventArgs(error, ParseErrorAction.RaiseEvent);
            EventHandler<ParseErrorEventArgs> handler = ParseError;
            if (handler != null)
            {
                handler(this, args);
            }
            return args.Action == ParseErrorAction.AdvanceToNextLine;
        }

        /// <summary>
        /// Reads the fields of the next record, skipping comment lines (and empty lines when
        /// SkipEmptyLines is set); null at the end of the input.
        /// </summary>
        private List<string> ReadRawRecord()
        {
            while (true)
            {
                int c = reader.Peek();
                if (c < 0)
                {
                    return null;
                }
                if (c == comment || ((c == '\r' || c == '\n') && SkipEmptyLines))
                {
                    ReadLine();
                    continue;
                }
                break;
            }
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool error = false;
            while (true)
            {
                int c = reader.Read();
                if (c < 0 || c == '\r' || c == '\n')
                {
                    EndLine(c);
                    fields.Add(field.ToString());
                    if (error)
                    {
                        throw new FormatException(string.Format("Line {0} breaks inside a quoted field.", lineNumber - 1));
                    }
                    return fields;
                }
                if (c == delimiter)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (c == quote && field.Length == 0)
                {
                    error |= !ReadQuoted(field);
                }
                else
                {
                    field.Append((char)c);
                }
            }
        }

        /// <summary>
        /// Reads a quoted value up to its closing quote; false when a line break ends it and
        /// multi-line values are not supported.
        /// </summary>
        private bool ReadQuoted(StringBuilder field)
        {
            while (true)
            {
                int next = reader.Peek();
                if ((next == '\r' || next == '\n') && !SupportsMultiline)
                {
                    return false;
                }
                int c = reader.Read();
                if (c < 0)
                {
                    return true;
                }
                if (c == escape && reader.Peek() == quote)
                {
                    field.Append((char)reader.Read());
                }
                else if (c == quote)
                {
                    return true;
                }
                else
                {
                    if (c == '\n' || (c == '\r' && reader.Peek() != '\n'))
                    {
                        lineNumber++;
                    }
                    field.Append((char)c);
                }
            }
        }

        private void ReadLine()
        {
            reader.ReadLine();
            lineNumber++;
        }

        private void EndLine(int c)
        {
            if (c == '\r' && reader.Peek() == '\n')
            {
                reader.Read();
            }
            lineNumber++;
        }
    }
}
