// Stand-in for the Dundas chart control (renderer not available here): series and data points,
// holding the values and the look the program sets; a point falls back to its series for every
// look value it doesn't set itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Dundas.Charting.WinControl
{
    /// <summary>The look shared by a series and its points.</summary>
    public class DataPointAttributes : ChartElement
    {
        public Color Color { get { return Get("Color", Color.Empty); } set { Set("Color", value); } }
        public Color BorderColor { get { return Get("BorderColor", Color.Empty); } set { Set("BorderColor", value); } }
        public int BorderWidth { get { return Get("BorderWidth", 1); } set { Set("BorderWidth", value); } }
        public Color BackGradientEndColor { get { return Get("BackGradientEndColor", Color.Empty); } set { Set("BackGradientEndColor", value); } }
        public GradientType BackGradientType { get { return Get("BackGradientType", GradientType.None); } set { Set("BackGradientType", value); } }
        public ChartHatchStyle BackHatchStyle { get { return Get("BackHatchStyle", ChartHatchStyle.None); } set { Set("BackHatchStyle", value); } }
        public string Label { get { return Get("Label", ""); } set { Set("Label", value ?? ""); } }
        public string LabelFormat { get { return Get("LabelFormat", ""); } set { Set("LabelFormat", value ?? ""); } }
        public string LegendText { get { return Get("LegendText", ""); } set { Set("LegendText", value ?? ""); } }
        public string ToolTip { get { return Get("ToolTip", ""); } set { Set("ToolTip", value ?? ""); } }
        public string AxisLabel { get { return Get("AxisLabel", ""); } set { Set("AxisLabel", value ?? ""); } }
        public bool ShowLabelAsValue { get { return Get("ShowLabelAsValue", false); } set { Set("ShowLabelAsValue", value); } }
        public MarkerStyle MarkerStyle { get { return Get("MarkerStyle", MarkerStyle.None); } set { Set("MarkerStyle", value); } }
        public int MarkerSize { get { return Get("MarkerSize", 5); } set { Set("MarkerSize", value); } }
        public Color MarkerColor { get { return Get("MarkerColor", Color.Empty); } set { Set("MarkerColor", value); } }
        public Color MarkerBorderColor { get { return Get("MarkerBorderColor", Color.Empty); } set { Set("MarkerBorderColor", value); } }

        /// <summary>
        /// "Name=Value, Name2=Value2". Kept in a normal form, so "Exploded = true" reads back as
        /// "Exploded=true". Only this element's own attributes, not its series'.
        /// </summary>
        public string CustomAttributes
        {
            get { return values.ContainsKey("CustomAttributes") ? (string)values["CustomAttributes"] : ""; }
            set { Set("CustomAttributes", Compose(Parse(value))); }
        }

        /// <summary>One custom attribute by name, "" when not set.</summary>
        public string this[string name]
        {
            get
            {
                string v;
                return Parse(CustomAttributes).TryGetValue(name, out v) ? v : "";
            }
            set
            {
                List<KeyValuePair<string, string>> list = ParseList(CustomAttributes);
                list.RemoveAll(delegate(KeyValuePair<string, string> p) { return p.Key == name; });
                if (!string.IsNullOrEmpty(value)) list.Add(new KeyValuePair<string, string>(name, value));
                Set("CustomAttributes", Compose(list));
            }
        }

        /// <summary>The attribute set here, else on the element this one falls back to.</summary>
        internal string Attribute(string name)
        {
            string v = this[name];
            if (v == "" && InheritFrom is DataPointAttributes) v = ((DataPointAttributes)InheritFrom)[name];
            return v;
        }

        static Dictionary<string, string> Parse(string text)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> p in ParseList(text)) d[p.Key] = p.Value;
            return d;
        }

        static List<KeyValuePair<string, string>> ParseList(string text)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(text)) return list;
            foreach (string part in text.Split(','))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                string key = part.Substring(0, eq).Trim();
                list.RemoveAll(delegate(KeyValuePair<string, string> p) { return p.Key == key; });
                list.Add(new KeyValuePair<string, string>(key, part.Substring(eq + 1).Trim()));
            }
            return list;
        }

        static string Compose(IEnumerable<KeyValuePair<string, string>> list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in list)
            {
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(p.Key).Append('=').Append(p.Value);
            }
            return sb.ToString();
        }
    }

    public class SmartLabelsStyle : ChartElement
    {
        public bool Enabled { get { return Get("Enabled", false); } set { Set("Enabled", value); } }
        public bool HideOverlapped { get { return Get("HideOverlapped", true); } set { Set("HideOverlapped", value); } }
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get { return Get("AllowOutsidePlotArea", LabelOutsidePlotAreaStyle.Partial); } set { Set("AllowOutsidePlotArea", value); } }
        public LineAnchorCap CalloutLineAnchorCap { get { return Get("CalloutLineAnchorCap", LineAnchorCap.Arrow); } set { Set("CalloutLineAnchorCap", value); } }
        public ChartDashStyle CalloutLineStyle { get { return Get("CalloutLineStyle", ChartDashStyle.Solid); } set { Set("CalloutLineStyle", value); } }
        public LabelCalloutStyle CalloutStyle { get { return Get("CalloutStyle", LabelCalloutStyle.Underlined); } set { Set("CalloutStyle", value); } }
        public double MaxMovingDistance { get { return Get("MaxMovingDistance", 30d); } set { Set("MaxMovingDistance", value); } }
    }

    public class Series : DataPointAttributes
    {
        readonly DataPointCollection points;
        readonly SmartLabelsStyle smartLabels = new SmartLabelsStyle();

        public Series()
        {
            points = new DataPointCollection(this);
            smartLabels.owner = this;
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        internal override string KeyName { get { return Name; } }
        internal override ChartElement[] Parts { get { return new ChartElement[] { smartLabels }; } }
        internal override IElementList[] Lists { get { return new IElementList[] { points }; } }

        public string Name { get { return Get("Name", ""); } set { Set("Name", value ?? ""); } }

        public DataPointCollection Points { get { return points; } }

        public SmartLabelsStyle SmartLabels { get { return smartLabels; } }

        /// <summary>The chart type by name, e.g. "Pie", "Line" or "Gantt" (horizontal ranges).</summary>
        public string ChartType { get { return Get("ChartType", "Column"); } set { Set("ChartType", value ?? "Column"); } }

        /// <summary>The chart type as an enumeration value; a name it doesn't know reads as Column.</summary>
        public SeriesChartType Type
        {
            get
            {
                SeriesChartType t;
                return Enum.TryParse(ChartType, true, out t) ? t : SeriesChartType.Column;
            }
            set { ChartType = value.ToString(); }
        }

        public string ChartArea { get { return Get("ChartArea", ""); } set { Set("ChartArea", value ?? ""); } }
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
        public bool ShowInLegend { get { return Get("ShowInLegend", true); } set { Set("ShowInLegend", value); } }
        public ChartValueTypes XValueType { get { return Get("XValueType", ChartValueTypes.Auto); } set { Set("XValueType", value); } }
        public ChartValueTypes YValueType { get { return Get("YValueType", ChartValueTypes.Auto); } set { Set("YValueType", value); } }
        public int YValuesPerPoint { get { return Get("YValuesPerPoint", 1); } set { Set("YValuesPerPoint", Math.Max(1, value)); } }
        public Color[] PaletteCustomColors { get { return Get("PaletteCustomColors", new Color[0]); } set { Set("PaletteCustomColors", value ?? new Color[0]); } }
        public int ShadowOffset { get { return Get("ShadowOffset", 0); } set { Set("ShadowOffset", value); } }
        public Color ShadowColor { get { return Get("ShadowColor", Color.FromArgb(128, 0, 0, 0)); } set { Set("ShadowColor", value); } }
    }

    public class DataPoint : DataPointAttributes
    {
        double xValue;
        double[] yValues;

        public DataPoint()
        {
            yValues = new double[1];
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            yValues = new double[] { yValue };
        }

        internal Series Series { get { return owner as Series; } }
        internal override ChartElement InheritFrom { get { return owner; } }

        public double XValue { get { return xValue; } set { xValue = value; Changed(); } }

        public double[] YValues { get { return yValues; } set { yValues = value ?? new double[1]; Changed(); } }

        public bool Empty { get { return Get("Empty", false); } set { Set("Empty", value); } }

        public double GetValueY(int index)
        {
            return yValues[index];
        }

        /// <summary>Sets the Y value at the given index, growing the value list if needed.</summary>
        public void SetValueY(int index, double value)
        {
            if (index >= yValues.Length) Array.Resize(ref yValues, index + 1);
            yValues[index] = value;
            Changed();
        }

        internal override object SaveData() { return new object[] { xValue, yValues.Clone() }; }

        internal override void LoadData(object data)
        {
            object[] d = (object[])data;
            xValue = (double)d[0];
            yValues = (double[])d[1];
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        readonly Series series;

        internal DataPointCollection(Series series) : base(series)
        {
            this.series = series;
        }

        /// <summary>
        /// Adds a point and returns its index. An X given as text becomes the point's axis label
        /// (the point is then placed by its index); a date is kept as an OLE date.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint();
            if (xValue is string)
                p.AxisLabel = (string)xValue;
            else if (xValue is DateTime)
            {
                p.XValue = ((DateTime)xValue).ToOADate();
                if (series.XValueType == ChartValueTypes.Auto) series.XValueType = ChartValueTypes.DateTime;
            }
            else if (xValue != null)
                p.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);

            double[] ys = new double[Math.Max(series.YValuesPerPoint, yValue == null ? 0 : yValue.Length)];
            for (int i = 0; yValue != null && i < yValue.Length; i++)
                ys[i] = yValue[i] is DateTime ? ((DateTime)yValue[i]).ToOADate() : Convert.ToDouble(yValue[i], CultureInfo.InvariantCulture);
            p.YValues = ys;
            Add(p);
            return Count - 1;
        }
    }
}
