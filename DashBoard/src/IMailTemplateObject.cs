using System;
using System.Collections.Generic;
using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// A model object that mail templates and exports read by property name.
    /// </summary>
    public interface IMailTemplateObject
    {
        int GetUniqueID();
        List<string> GetProperties();
        string GetPropertyPrefix();
        string GetValue(string property);
        string GetTimephasedValue(string property, DateTime from, DateTime to);
        DGVColumnsHelper.ColumnHelper GetColumn(string property);
        Color GetColor();
    }
}
