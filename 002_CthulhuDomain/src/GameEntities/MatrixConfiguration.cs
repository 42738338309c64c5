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
                // Only one empty string is removed, so a second empty row (for example from ";;")
                // stays in the list.
                var rows = SetUp.Split(Convert.ToChar(";")).ToList();
                rows.Remove(String.Empty);
                return rows.ToArray();
            }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public string[,] Schema
        {
            get {
                var rowCount = Rows.Length;
                var columnCount = Rows.Select(row => row.Split(Convert.ToChar(","))).Select(r => r.Length);
                // Adding 0 keeps Max from throwing when there are no rows, giving an empty 0-by-0
                // array.
                var maximumElementIgnoringEmptyRows = columnCount.Concat(new[] { 0 }).Max();

                var result = new string[maximumElementIgnoringEmptyRows, rowCount];
                for(int column = 0; column < maximumElementIgnoringEmptyRows; column++)
                {
                    for (int row = 0; row < rowCount; row++)
                        result[column, row] = Rows[row].Split(Convert.ToChar(","))[column];
                }

                return result; 
            }
        }
    }
}
