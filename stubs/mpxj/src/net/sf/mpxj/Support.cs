// Stand-in for small parts of the MPXJ plan-file library, written from the program's calls:
// MPXJException, the reader/writer interfaces, NumberUtility, GraphicalIndicator, MppClean and
// the MpxjConvert sample.
using System;
using System.Collections.Generic;
using System.IO;
using Integer = java.lang.Integer;
using Number = java.lang.Number;

namespace net.sf.mpxj
{
    /// <summary>A plan file could not be read or written.</summary>
    public class MPXJException : java.lang.Exception
    {
        public MPXJException(string message) : base(message) { }
        public MPXJException(string message, Exception cause) : base(message, cause) { }
    }

    /// <summary>
    /// Shows an indicator for a custom field: the first criterion the task's value meets gives
    /// the indicator number.
    /// </summary>
    public sealed class GraphicalIndicator
    {
        private readonly FieldType field;
        private readonly bool display;
        private readonly List<KeyValuePair<Predicate<object>, int>> criteria = new List<KeyValuePair<Predicate<object>, int>>();

        public bool getDisplayGraphicalIndicators() { return display; }

        /// <summary>The indicator of the first criterion met, or 0 for none.</summary>
        public int evaluate(Task task)
        {
            object value = task.getCurrentValue(field);
            foreach (KeyValuePair<Predicate<object>, int> c in criteria)
                if (c.Key(value)) return c.Value;
            return 0;
        }
    }
}

namespace net.sf.mpxj.reader
{
    public interface ProjectReader
    {
        ProjectFile read(string fileName);
    }

    /// <summary>Reads a file by opening it and handing the stream to the format's parser.</summary>
    public abstract class AbstractProjectReader : ProjectReader
    {
        public ProjectFile read(string fileName)
        {
            try
            {
                using (Stream s = File.OpenRead(fileName))
                {
                    ProjectFile file = Read(s);
                    file.setProjectFilePath(fileName);
                    return file;
                }
            }
            catch (IOException e) { throw new MPXJException("Failed to read " + fileName + ": " + e.Message, e); }
        }

        public ProjectFile read(java.io.InputStream stream) { return Read(stream.ToStream()); }

        protected abstract ProjectFile Read(Stream stream);
    }
}

namespace net.sf.mpxj.writer
{
    public interface ProjectWriter
    {
        void write(ProjectFile file, string fileName);
    }
}

namespace net.sf.mpxj.utility
{
    public static class NumberUtility
    {
        /// <summary>The value, or 0 for null.</summary>
        public static double getDouble(Number value) { return value == null ? 0 : value.doubleValue(); }
        public static java.lang.Double getDouble(double value) { return java.lang.Double.valueOf(value); }
        public static int getInt(Number value) { return value == null ? 0 : value.intValue(); }
        /// <summary>Equal values, or both null.</summary>
        public static bool equals(Integer a, Integer b) { return a == null ? b == null : b != null && a.intValue() == b.intValue(); }
    }

    /// <summary>Rewrites a binary (.mpp) plan with its text fields blanked; the binary format is not handled here.</summary>
    public static class MppClean
    {
        public static void main(string[] args) { throw new MPXJException(mpp.MPPReader.NotSupported); }
    }
}

namespace net.sf.mpxj.sample
{
    /// <summary>Converts a plan from one format to another, by the files' extensions (.xml, .mpx).</summary>
    public class MpxjConvert
    {
        public void process(string inputFile, string outputFile) { process(inputFile, outputFile, null, false); }

        /// <summary>
        /// As process(in, out), giving tasks without a name <paramref name="emptyTaskName"/> when
        /// it is set. The program always passes false for <paramref name="flag"/>, which changes nothing.
        /// </summary>
        public void process(string inputFile, string outputFile, string emptyTaskName, bool flag)
        {
            ProjectFile file = Reader(inputFile).read(inputFile);
            if (emptyTaskName != null)
                foreach (Task t in file.getAllTasks())
                    if (string.IsNullOrEmpty(t.getName())) t.setName(emptyTaskName);
            Writer(outputFile).write(file, outputFile);
        }

        private static reader.ProjectReader Reader(string name)
        {
            switch (Path.GetExtension(name).ToLowerInvariant())
            {
                case ".xml": return new mspdi.MSPDIReader();
                case ".mpx": return new mpx.MPXReader();
                default: return new mpp.MPPReader();
            }
        }

        private static writer.ProjectWriter Writer(string name)
        {
            switch (Path.GetExtension(name).ToLowerInvariant())
            {
                case ".xml": return new mspdi.MSPDIWriter();
                case ".mpx": return new mpx.MPXWriter();
                default: throw new MPXJException("No writer for " + name);
            }
        }
    }
}
