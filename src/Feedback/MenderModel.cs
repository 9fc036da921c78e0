/*
 * Defines the record for the person a feedback message is to be sent to, and converts it between
 * DataRow/DataTable form and typed objects. DataRowToModel reads each column by name into a new
 * instance. DataTableToList maps a whole table in row order. ListToTable builds a table with
 * matching column names and types and adds one row per item. The constructor gives each new record
 * its own Id and State 0. When a record is loaded from a row, both values are replaced by the
 * row's values.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 反馈对象表,用于给反馈者推送消息
    /// </summary>
    [Serializable]
    public class Mender
    {
        /// <summary>
        /// Setting the defaults here means a record created in code gets a fresh key without any
        /// help from the caller.
        /// </summary>
        public Mender()
        {
            Id = Guid.NewGuid();
            State = 0;
        }
        #region Model
        public Guid Id { get; set; }
        /// <summary>
        /// QType=1,2时项目类型,1TDM,2ADM,3TSP,4ADP
        /// </summary>
        public int ProjType { get; set; }
        /// <summary>
        /// 如果是ADM,TDM项目时候，填写ID(QType=1,2)
        /// </summary>
        public Guid? ProjId { get; set; }
        /// <summary>
        /// 用来存储supTmx 的Id(QType=3)
        /// </summary>
        public int? ProjTmId { get; set; }
        /// <summary>
        /// 用来存储supTmx 的类型,保存的是tmstatus中户的 1,2,最好都存上
        /// (QType=3) 1,培训成绩填报
        /// 2,培训成绩公布
        /// </summary>
        public int? TmProjType { get; set; }
        /// <summary>
        /// 报送培训成绩使用，1：系统自动报送 “培训成绩公布”：2：用户手动报送 “报送培训成绩”；(QType=3)
        /// </summary>
        public string ProjTmSource { get; set; }
        /// <summary>
        /// 项目标题,发送的标题
        /// </summary>
        public string ProjTitle { get; set; }
        /// <summary>
        /// 请回复用户名
        /// </summary>
        public string ToUsername { get; set; }
        /// <summary>
        /// 请回复姓名
        /// </summary>
        public string ToName { get; set; }
        /// <summary>
        /// 是否已经发送消息0未发送，1已发送
        /// </summary>
        public int State { get;  set; }
        /// <summary>
        /// These fields map to columns of the same names. AddTime and DelSign are non-nullable, so
        /// DBNull in those cells makes DataRowToModel throw.
        /// </summary>
        public string Creator { get; set; }
        public DateTime AddTime { get; set; }
        public string Editor { get; set; }
        public DateTime? UpdateTime { get; set; }
        public int DelSign { get; set; }
        #endregion Model


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Mender, new()
        {
            // new T() runs the constructor, which generates a Guid. The next line replaces it with
            // the row's Id.
            T model = new T();
            model.Id = row.Field<Guid>("Id");
            model.ProjType = row.Field<int>("ProjType");
            model.ProjId = row.Field<Guid?>("ProjId");
            model.ProjTmId = row.Field<int?>("ProjTmId");
            model.TmProjType = row.Field<int?>("TmProjType");
            model.ProjTmSource = row.Field<string>("ProjTmSource");
            model.ProjTitle = row.Field<string>("ProjTitle");
            model.ToUsername = row.Field<string>("ToUsername");
            model.ToName = row.Field<string>("ToName");
            // State is read as a non-nullable int, so the State column must not hold DBNull.
            model.State = row.Field<int>("State");
            model.Creator = row.Field<string>("Creator");
            model.AddTime = row.Field<DateTime>("AddTime");
            model.Editor = row.Field<string>("Editor");
            model.UpdateTime = row.Field<DateTime?>("UpdateTime");
            model.DelSign = row.Field<int>("DelSign");

            return model;
        }
        public static List<T> DataTableToList<T>(DataTable dt) where T : Mender, new()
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
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Mender
        {
            // No primary key is set, so items that share an Id are all accepted. The nullable
            // ProjId, ProjTmId, TmProjType and UpdateTime get columns of their underlying types.
            DataTable dt = new DataTable();

            dt.Columns.Add("Id", typeof(Guid));
            dt.Columns.Add("ProjType", typeof(int));
            dt.Columns.Add("ProjId", typeof(Guid));
            dt.Columns.Add("ProjTmId", typeof(int));
            dt.Columns.Add("TmProjType", typeof(int));
            dt.Columns.Add("ProjTmSource", typeof(string));
            dt.Columns.Add("ProjTitle", typeof(string));
            dt.Columns.Add("ToUsername", typeof(string));
            dt.Columns.Add("ToName", typeof(string));
            dt.Columns.Add("State", typeof(int));
            dt.Columns.Add("Creator", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));
            dt.Columns.Add("Editor", typeof(string));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("DelSign", typeof(int));

            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("Id", item.Id);
                row.SetField("ProjType", item.ProjType);
                // A null ProjId, ProjTmId or TmProjType is written as DBNull. The nullable reads
                // in DataRowToModel turn it back into null, so these values round-trip.
                row.SetField("ProjId", item.ProjId);
                row.SetField("ProjTmId", item.ProjTmId);
                row.SetField("TmProjType", item.TmProjType);
                row.SetField("ProjTmSource", item.ProjTmSource);
                row.SetField("ProjTitle", item.ProjTitle);
                row.SetField("ToUsername", item.ToUsername);
                row.SetField("ToName", item.ToName);
                row.SetField("State", item.State);
                row.SetField("Creator", item.Creator);
                row.SetField("AddTime", item.AddTime);
                row.SetField("Editor", item.Editor);
                row.SetField("UpdateTime", item.UpdateTime);
                row.SetField("DelSign", item.DelSign);

                // The row joins the table only here. Without Rows.Add it would be dropped.
                dt.Rows.Add(row);

            }

            return dt;
        }
    }
}
