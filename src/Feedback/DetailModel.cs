/*
 * Defines the feedback record and converts it between ADO.NET DataRow/DataTable form and typed
 * objects. DataRowToModel reads each column by name into a new instance. DataTableToList applies
 * it row by row. ListToTable does the reverse: it builds a table with the same column names and
 * types, then adds one row per item. Because the two directions use the same names and types, a
 * list can be turned into a table and back. The generic constraint lets derived types use these
 * helpers, but only the properties declared here are read or written.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 教育反馈表主表
    /// </summary>
    [Serializable]
    public class Detail
    {
        /// <summary>
        /// The constructor is empty, so a new instance has Guid.Empty for Id, DateTime.MinValue for
        /// AddTime and null for every string and nullable field until the caller fills them.
        /// </summary>
        public Detail()
        { }
        #region Model
        /// <summary>
        /// Id is stored in the "Id" column. Nothing here generates it, so a caller that builds a
        /// new record must set it.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 反馈问题类型,1在线课堂，2远程研修，3异地培训,4论坛反馈,5APP反馈
        /// </summary>
        public int QType { get; set; }
        /// <summary>
        /// 项目类型,1TDM,2ADM,3TSP,4ADP (QType=1,2)
        /// </summary>
        public int ProjType { get; set; }
        /// <summary>
        /// 如果是ADM,TDM项目时候，填写Id,否则作废(QType=1,2)
        /// </summary>
        public Guid? ProjId { get; set; }
        /// <summary>
        /// 如果是TSP项目时候，填写TSP记录id(QType=1,2)
        /// </summary>
        public Guid? Proj2Id { get; set; }
        /// <summary>
        /// 异地培训考试 (QType=3)
        /// </summary>
        public int? ProjTmId { get; set; }
        /// <summary>
        /// 需求其他内容
        /// </summary>
        public string QText { get; set; }
        /// <summary>
        /// 反馈者
        /// </summary>
        public string QUsername { get; set; }
        /// <summary>
        /// 问题状态
        /// </summary>
        public int QStatus { get; set; }
        /// <summary>
        /// 消息来源,1网站，2手机APP
        /// </summary>
        public int SourceType { get; set; }
        /// <summary>
        /// 反馈回答的内容备注说明
        /// </summary>
        public string AnswerText { get; set; }
        /// <summary>
        /// 回复者用户名
        /// </summary>
        public string AnswerUsername { get; set; }
        /// <summary>
        /// 反馈者是否已经查看过反馈内容
        /// </summary>
        public int UisReadReply { get; set; }
        /// <summary>
        /// These fields map to columns of the same names. AddTime and DelSign are non-nullable, so
        /// a DBNull in either column makes DataRowToModel throw. UpdateTime is nullable and can
        /// stay null.
        /// </summary>
        public string Creator { get; set; }
        public DateTime AddTime { get; set; }
        public string Editor { get; set; }
        public DateTime? UpdateTime { get; set; }
        public int DelSign { get; set; }
        #endregion Model


        #region
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Detail, new()
        {
            // new T() needs the parameterless constructor. Only Detail's own properties are
            // filled, so any extra members of a derived T keep their defaults.
            T model = new T();
            // Field<Guid> and the other non-nullable reads throw InvalidCastException when the
            // cell holds DBNull, and they throw ArgumentException when the column is missing. The
            // row must therefore contain every column named below.
            model.Id = row.Field<Guid>("Id");
            model.QType = row.Field<int>("QType");
            model.ProjType = row.Field<int>("ProjType");
            // Nullable and string reads turn DBNull into null instead of throwing.
            model.ProjId = row.Field<Guid?>("ProjId");
            model.Proj2Id = row.Field<Guid?>("Proj2Id");
            model.ProjTmId = row.Field<int?>("ProjTmId");
            model.QText = row.Field<string>("QText");
            model.QUsername = row.Field<string>("QUsername");
            model.QStatus = row.Field<int>("QStatus");
            model.SourceType = row.Field<int>("SourceType");
            model.AnswerText = row.Field<string>("AnswerText");
            model.AnswerUsername = row.Field<string>("AnswerUsername");
            model.UisReadReply = row.Field<int>("UisReadReply");
            model.Creator = row.Field<string>("Creator");
            model.AddTime = row.Field<DateTime>("AddTime");
            model.Editor = row.Field<string>("Editor");
            model.UpdateTime = row.Field<DateTime?>("UpdateTime");
            model.DelSign = row.Field<int>("DelSign");

            return model;
        }

        public static List<T> DataTableToList<T>(DataTable dt) where T : Detail, new()
        {
            // The capacity is set to the row count. An empty table gives an empty list, and rows
            // keep their table order.
            List<T> list = new List<T>(dt.Rows.Count);

            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(DataRowToModel<T>(dt.Rows[i]));

            return list;
        }
        /// <summary>
        /// 列表转换为表格
        /// </summary>
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Detail
        {
            // The table has no name and no primary key, so items that share an Id are all added.
            // Nullable properties get columns of their underlying type, because a DataColumn
            // cannot be typed as Nullable<T>.
            DataTable dt = new DataTable();

            dt.Columns.Add("Id", typeof(Guid));
            dt.Columns.Add("QType", typeof(int));
            dt.Columns.Add("ProjType", typeof(int));
            dt.Columns.Add("ProjId", typeof(Guid));
            dt.Columns.Add("Proj2Id", typeof(Guid));
            dt.Columns.Add("ProjTmId", typeof(int));
            dt.Columns.Add("QText", typeof(string));
            dt.Columns.Add("QUsername", typeof(string));
            dt.Columns.Add("QStatus", typeof(int));
            dt.Columns.Add("SourceType", typeof(int));
            dt.Columns.Add("AnswerText", typeof(string));
            dt.Columns.Add("AnswerUsername", typeof(string));
            dt.Columns.Add("UisReadReply", typeof(int));
            dt.Columns.Add("Creator", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));
            dt.Columns.Add("Editor", typeof(string));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("DelSign", typeof(int));

            // An empty list gives a table with all columns and no rows. A null list throws when
            // the loop starts.
            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("Id", item.Id);
                row.SetField("QType", item.QType);
                row.SetField("ProjType", item.ProjType);
                // SetField stores DBNull for a null value. For example, ProjId null and ProjTmId 7
                // become DBNull and 7 in the row, and DataRowToModel reads them back as null and
                // 7.
                row.SetField("ProjId", item.ProjId);
                row.SetField("Proj2Id", item.Proj2Id);
                row.SetField("ProjTmId", item.ProjTmId);
                row.SetField("QText", item.QText);
                row.SetField("QUsername", item.QUsername);
                row.SetField("QStatus", item.QStatus);
                row.SetField("SourceType", item.SourceType);
                row.SetField("AnswerText", item.AnswerText);
                row.SetField("AnswerUsername", item.AnswerUsername);
                row.SetField("UisReadReply", item.UisReadReply);
                row.SetField("Creator", item.Creator);
                row.SetField("AddTime", item.AddTime);
                row.SetField("Editor", item.Editor);
                row.SetField("UpdateTime", item.UpdateTime);
                row.SetField("DelSign", item.DelSign);

                // NewRow only creates a detached row with the table's schema. The row is kept only
                // after Rows.Add.
                dt.Rows.Add(row);

            }

            return dt;
        }
        #endregion
    }
}
