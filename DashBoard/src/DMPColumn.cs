/*
 * Pairs a column title with a DMPColumnMapping; the parameterless constructor leaves both fields
 * null.
 */
namespace DashBoard
{
    public class DMPColumn
    {
        public string Title;
        public DMPColumnMapping ColumnMapping;

        public DMPColumn()
        {
        }
        public DMPColumn(string title, DMPColumnMapping mapping)
        {
            Title = title;
            ColumnMapping = mapping;
        }
    }
}
