/*
 * Demonstrates grade conversion in both directions. It builds a DataTable shaped like a grade
 * query result and fills it with two rows. It turns those rows into Grade entities with
 * DataTableToList, prints each one, then turns the list back into a table with ListToTable and
 * prints its row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TortaVia.NetTrmp.Evaluation.Model.Evaluate;

namespace TortaVia.NetTrmp.Evaluation.Model.Example
{
    /// <summary>
    /// 示例：把数据库查询返回的评分表行转换为实体，再转换回表格
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // 与数据库查询评分表时返回的列相同
            DataTable dt = new DataTable("Grade");
            dt.Columns.Add("ID", typeof(Guid));
            dt.Columns.Add("ModuleID", typeof(int));
            dt.Columns.Add("ProjID", typeof(Guid));
            dt.Columns.Add("Proj2ID", typeof(Guid));
            dt.Columns.Add("Score", typeof(decimal));
            dt.Columns.Add("Username", typeof(string));
            dt.Columns.Add("Creator", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));
            dt.Columns.Add("Editor", typeof(string));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("DelSign", typeof(int));

            Guid projID = Guid.NewGuid();
            dt.Rows.Add(Guid.NewGuid(), 1, projID, Guid.NewGuid(), 4.5m, "zhangsan", "zhangsan", DateTime.Now, "admin", DateTime.Now, 0);
            // The second row puts DBNull in Proj2ID, Editor and UpdateTime, so the conversion also
            // gets a row whose optional fields are empty.
            dt.Rows.Add(Guid.NewGuid(), 1, projID, DBNull.Value, 3m, "lisi", "lisi", DateTime.Now, DBNull.Value, DBNull.Value, 0);

            List<Grade> grades = Grade.DataTableToList<Grade>(dt);
            foreach( Grade g in grades )
            {
                // Proj2ID is read through ?. and falls back to "(空)", so a Grade whose Proj2ID
                // came back empty prints that placeholder instead of throwing.
                Console.WriteLine("{0} ModuleID={1} ProjID={2} Proj2ID={3} Score={4} Username={5} AddTime={6:yyyy-MM-dd HH:mm}",
                    g.ID, g.ModuleID, g.ProjID, g.Proj2ID?.ToString() ?? "(空)", g.Score, g.Username, g.AddTime);
            }

            // Rebuilding the table from the entities closes the round trip, and the row count
            // printed here should match the two rows that went in.
            DataTable back = Grade.ListToTable(grades);
            Console.WriteLine("ListToTable: {0} rows", back.Rows.Count);
        }
    }
}
