using Microsoft.Xna.Framework.Content;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CthulhuDomain.GameEntities
{
    /// <summary>
    /// One level layout: SetUp holds rows split by ';' and cells split by ','.
    /// </summary>
    public class MatrixConfiguration
    {
        public int ID { get; set; }
        public string SetUp { get; set; }

        [XmlIgnore]
        [ContentSerializerIgnore]
        private string[] Rows
        {
            get {
                // Every empty string is removed, so a second empty row (for example from ";;")
                // is dropped too.
                var rows = SetUp.Split(';').ToList();
                rows.RemoveAll(row => row == String.Empty);
                return rows.ToArray();
            }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public string[,] Schema
        {
            get {
                var rowCount = Rows.Length;
                var columnCount = Rows.Select(row => row.Split(',')).Select(r => r.Length);
                // Adding 0 keeps Max from throwing when there are no rows, giving an empty 0-by-0
                // array.
                var maximumElementIgnoringEmptyRows = columnCount.Concat(new[] { 0 }).Max();

                var result = new string[maximumElementIgnoringEmptyRows, rowCount];
                for(int column = 0; column < maximumElementIgnoringEmptyRows; column++)
                {
                    // A row shorter than the longest one is filled out with empty cells.
                    for (int row = 0; row < rowCount; row++)
                        result[column, row] = Rows[row].Split(',').ElementAtOrDefault(column) ?? "{0:0}";
                }

                return result; 
            }
        }
    }
}
