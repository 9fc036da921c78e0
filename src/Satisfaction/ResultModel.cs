/*
 * Defines one user's answer to one satisfaction item and converts it between DataRow/DataTable
 * form and typed objects. DataRowToModel reads each column by name into a new instance.
 * DataTableToList maps a table in row order. ListToTable builds a table with matching column names
 * and types and adds one row per item. The project keys are strings here, not Guids as in the
 * feedback records.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 结果表
    /// </summary>
    [Serializable]
    public class Result
    {
        /// <summary>
        /// AddTime starts as the local time at construction. When the object comes from a row,
        /// DataRowToModel replaces it with the row's value.
        /// </summary>
        public Result()
        {
            AddTime = DateTime.Now;
        }
        #region Model
        /// <summary>
        /// ID is not set by the constructor, so it stays Guid.Empty until the caller or a row fills
        /// it.
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// 外键
        /// </summary>
        public Guid SatifyTableID { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public string ProjID { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public string Proj2ID { get; set; }
        /// <summary>
        /// ProjType=1 TDM=1,ADM=2,TSP=3,ASP=4
        /// </summary>
        public int ProjType { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// 外键
        /// </summary>
        public Guid SatisfyContentID { get; set; }
        /// <summary>
        /// 课程教师，没有则为空
        /// </summary>
        public string TeacherID { get; set; }
        /// <summary>
        /// 成绩,1~5，没有则为空
        /// </summary>
        public int? ResultScore { get; set; }
        /// <summary>
        /// 文本说明，没有则为空
        /// </summary>
        public string ResultTxt { get; set; }
        /// <summary>
        /// 增加时间
        /// </summary>
        public DateTime AddTime { get; set; }
        #endregion Model


        #region 方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Result, new()
        {
            T model = new T();
            // The non-nullable reads (ID, SatifyTableID, ProjType, SatisfyContentID, AddTime)
            // throw if their cell holds DBNull.
            model.ID = row.Field<Guid>("ID");
            model.SatifyTableID = row.Field<Guid>("SatifyTableID");
            model.ProjID = row.Field<string>("ProjID");
            model.Proj2ID = row.Field<string>("Proj2ID");
            model.ProjType = row.Field<int>("ProjType");
            model.Username = row.Field<string>("Username");
            model.SatisfyContentID = row.Field<Guid>("SatisfyContentID");
            model.TeacherID = row.Field<string>("TeacherID");
            // ResultScore is read as int?, so DBNull becomes null, for an item that was answered
            // with text only.
            model.ResultScore = row.Field<int?>("ResultScore");
            model.ResultTxt = row.Field<string>("ResultTxt");
            model.AddTime = row.Field<DateTime>("AddTime");

            return model;
        }
        public static List<T> DataTableToList<T>(DataTable dt) where T : Result, new()
        {
            // The capacity is set to the row count. An empty table gives an empty list.
            List<T> list = new List<T>(dt.Rows.Count);

            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(DataRowToModel<T>(dt.Rows[i]));

            return list;
        }
        /// <summary>
        /// 列表转换为表格
        /// </summary>
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Result
        {
            // No primary key is set, so duplicate IDs are accepted. ResultScore gets an int column
            // even though the property is nullable.
            DataTable dt = new DataTable();

            dt.Columns.Add("ID", typeof(Guid));
            dt.Columns.Add("SatifyTableID", typeof(Guid));
            dt.Columns.Add("ProjID", typeof(string));
            dt.Columns.Add("Proj2ID", typeof(string));
            dt.Columns.Add("ProjType", typeof(int));
            dt.Columns.Add("Username", typeof(string));
            dt.Columns.Add("SatisfyContentID", typeof(Guid));
            dt.Columns.Add("TeacherID", typeof(string));
            dt.Columns.Add("ResultScore", typeof(int));
            dt.Columns.Add("ResultTxt", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));

            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("ID", item.ID);
                row.SetField("SatifyTableID", item.SatifyTableID);
                row.SetField("ProjID", item.ProjID);
                row.SetField("Proj2ID", item.Proj2ID);
                row.SetField("ProjType", item.ProjType);
                row.SetField("Username", item.Username);
                row.SetField("SatisfyContentID", item.SatisfyContentID);
                row.SetField("TeacherID", item.TeacherID);
                // A null ResultScore is written as DBNull and comes back as null, so a text-only
                // answer keeps its missing score.
                row.SetField("ResultScore", item.ResultScore);
                row.SetField("ResultTxt", item.ResultTxt);
                row.SetField("AddTime", item.AddTime);

                // NewRow only creates a detached row. The row is kept only after Rows.Add.
                dt.Rows.Add(row);

            }

            return dt;
        }
        #endregion 方法
    }
}
