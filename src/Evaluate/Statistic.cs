/*
 * Holds one record of 13 columns, including four counters (ScoreAvg, ScoreSum, CommentSum and
 * PraiseSum), and converts it between typed objects and System.Data rows. DataTableToList passes
 * each row, in table order, to DataRowToModel, which reads the 13 columns by name. ListToTable
 * builds a new table with the same 13 column names and types and one row per object. The counters
 * are copied as given; nothing here derives ScoreAvg from ScoreSum or any other value.
 * MessageTypeId is the full type name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TortaVia.NetTrmp.Evaluation.Model.Evaluate
{
    /// <summary>
    /// 统计（会议统计表）实体类
    /// </summary>
    [Serializable]
    public class Statistic
    {
        /// <summary>
        /// All four counters start at zero for objects built in code; DataRowToModel overwrites
        /// them with the row's values.
        /// </summary>
        public Statistic()
        {
            ScoreAvg = 0m;
            ScoreSum = 0;
            CommentSum = 0;
            PraiseSum = 0;
        }
        /// <summary>
        /// 获取 或设置 记录ID
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// 获取 或设置 数据属性ID（数据属性字典表ID）
        /// </summary>
        public int ModuleID { get; set; }

        /// <summary>
        /// 获取 或设置 父ID（隶属哪个业务数据ID）
        /// </summary>
        public Guid ProjID { get; set; }

        /// <summary>
        /// 获取 或设置 父ID2（隶属哪个业务数据ID2）
        /// </summary>
        public Guid? Proj2ID { get; set; }

        /// <summary>
        /// 获取 或设置 平均分数
        /// </summary>
        public decimal ScoreAvg { get; set; }

        /// <summary>
        /// 获取 或设置 总人数
        /// </summary>
        public int ScoreSum { get; set; }

        /// <summary>
        /// 获取 或设置 评论条数
        /// </summary>
        public int CommentSum { get; set; }

        /// <summary>
        /// 获取 或设置 赞赏条数
        /// </summary>
        public int PraiseSum { get; set; }

        /// <summary>
        /// 获取 或设置 创建人
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// 获取 或设置 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 获取 或设置 修改人
        /// </summary>
        public string Editor { get; set; }

        /// <summary>
        /// 获取 或设置 修改时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 获取 或设置 标志位（0-未删除 1-已删除）
        /// </summary>
        public int DelSign { get; set; }

        /// <summary>
        /// 将System.Data.DataRow转化为指定的TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic实体。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic类型或其派生类型。</typeparam>
        /// <param name="row">包含DataRow的TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic。</param>
        /// <returns>TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic。</returns>
        public static T DataRowToModel<T>(DataRow row)
            where T : Statistic, new()
        {
            // Field<T> unboxes, so ScoreAvg must be a boxed decimal and the three sums boxed ints.
            // A double in ScoreAvg, a long in a sum column, or DBNull in any of them throws
            // InvalidCastException. Proj2ID, UpdateTime and the string columns map DBNull to null,
            // and a missing column throws ArgumentException. For a subclass T, only these 13
            // properties are filled.
            T model = new T
            {
                ID = row.Field<Guid>("ID"),
                ModuleID = row.Field<int>("ModuleID"),
                ProjID = row.Field<Guid>("ProjID"),
                Proj2ID = row.Field<Guid?>("Proj2ID"),
                ScoreAvg = row.Field<decimal>("ScoreAvg"),
                ScoreSum = row.Field<int>("ScoreSum"),
                CommentSum = row.Field<int>("CommentSum"),
                PraiseSum = row.Field<int>("PraiseSum"),
                Creator = row.Field<string>("Creator"),
                AddTime = row.Field<DateTime>("AddTime"),
                Editor = row.Field<string>("Editor"),
                UpdateTime = row.Field<DateTime?>("UpdateTime"),
                DelSign = row.Field<int>("DelSign")
            };
            return model;
        }

        /// <summary>
        /// 将System.Data.DataTable转化为IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic&gt;。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic类型或其派生类型。</typeparam>
        /// <param name="dt">包含数据的DataTable。</param>
        /// <returns>IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic&gt;。</returns>
        public static List<T> DataTableToList<T>(DataTable dt)
            where T : Statistic, new()
        {
            // Presized to the row count. An empty table returns an empty list, and a null table
            // throws.
            List<T> list = new List<T>(dt.Rows.Count);
            // Index order keeps list item i tied to row i. A row marked Deleted is still in Rows
            // and throws DeletedRowInaccessibleException when read.
            for( int i = 0; i < dt.Rows.Count; i++ )
            {
                list.Add(DataRowToModel<T>(dt.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// 将IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic&gt;转化为System.Data.DataTable。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Statistic类型或其派生类型。</typeparam>
        /// <param name="list">Model列表。</param>
        /// <returns>System.Data.DataTable。</returns>
        public static DataTable ListToTable<T>(IEnumerable<T> list)
            where T : Statistic
        {
            // A new unnamed table is built per call with no key, so objects sharing an ID become
            // separate rows.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(Guid));
            dt.Columns.Add("ModuleID", typeof(int));
            dt.Columns.Add("ProjID", typeof(Guid));
            // Proj2ID and UpdateTime columns are non-nullable CLR types. SetField writes DBNull
            // when the property is null, which the columns accept by default.
            dt.Columns.Add("Proj2ID", typeof(Guid));
            dt.Columns.Add("ScoreAvg", typeof(decimal));
            dt.Columns.Add("ScoreSum", typeof(int));
            dt.Columns.Add("CommentSum", typeof(int));
            dt.Columns.Add("PraiseSum", typeof(int));
            dt.Columns.Add("Creator", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));
            dt.Columns.Add("Editor", typeof(string));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("DelSign", typeof(int));

            // A null list throws on enumeration; an empty list gives all 13 columns and no rows.
            // Each object is written field by field, with unset values such as AddTime stored as
            // DateTime.MinValue.
            foreach( T m in list )
            {
                DataRow row = dt.NewRow();
                row.SetField("ID", m.ID);
                row.SetField("ModuleID", m.ModuleID);
                row.SetField("ProjID", m.ProjID);
                row.SetField("Proj2ID", m.Proj2ID);
                row.SetField("ScoreAvg", m.ScoreAvg);
                row.SetField("ScoreSum", m.ScoreSum);
                row.SetField("CommentSum", m.CommentSum);
                row.SetField("PraiseSum", m.PraiseSum);
                row.SetField("Creator", m.Creator);
                row.SetField("AddTime", m.AddTime);
                row.SetField("Editor", m.Editor);
                row.SetField("UpdateTime", m.UpdateTime);
                row.SetField("DelSign", m.DelSign);
                // Adding the detached row from NewRow puts it in Rows in the Added state, in
                // enumeration order.
                dt.Rows.Add(row);
            }
            return dt;
        }


        /// <summary>
        /// 获取 MessageTypeId
        /// </summary>
        public static string MessageTypeId { get; } = typeof(Statistic).FullName;
    }
}
