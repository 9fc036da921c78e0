/*
 * Defines a category within a satisfaction template and converts it between DataRow/DataTable form
 * and typed objects. DataRowToModel reads each column by name. DataTableToArray maps a table in
 * row order. ListToTable builds a table with matching column names and types. Inside this
 * namespace, the unqualified name Type resolves to this class rather than System.Type.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 类型表
    /// </summary>
    [Serializable]
    public class Type
    {
        public Type()
        { }
        #region Model
        public Guid SatifyTypeID { get; set; }
        public Guid SatifyTableID { get; set; }
        public string SatifyTypeName { get; set; }
        public int OrderIndex { get; set; }
        /// <summary>
        /// 是否针对老师
        /// </summary>
        public int IsToTeacher { get; set; }
        /// <summary>
        /// 评分标准
        /// </summary>
        public string Scoring { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        #endregion Model
        #region 方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Type, new()
        {
            T model = new T();
            // Every read except the strings throws on DBNull. A missing column throws
            // ArgumentException.
            model.SatifyTypeID = row.Field<Guid>("SatifyTypeID");
            model.SatifyTableID = row.Field<Guid>("SatifyTableID");
            model.SatifyTypeName = row.Field<string>("SatifyTypeName");
            model.OrderIndex = row.Field<int>("OrderIndex");
            model.IsToTeacher = row.Field<int>("IsToTeacher");
            model.Scoring = row.Field<string>("Scoring");
            model.Remark = row.Field<string>("Remark");

            return model;
        }

        public static T[] DataTableToArray<T>(DataTable dt) where T : Type, new() {
            // The array is sized to the row count. An empty table gives an empty array.
            T[] items = new T[dt.Rows.Count];

            for (int i = 0; i < items.Length; i++)
                items[i] = DataRowToModel<T>(dt.Rows[i]);

            return items;
        }

        /// <summary>
        /// 列表转换为表格
        /// </summary>
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Type {
            // An empty list gives the columns with no rows. No primary key is set.
            DataTable dt = new DataTable();

            dt.Columns.Add("SatifyTypeID", typeof(Guid));
            dt.Columns.Add("SatifyTableID", typeof(Guid));
            dt.Columns.Add("SatifyTypeName", typeof(string));
            dt.Columns.Add("OrderIndex", typeof(int));
            dt.Columns.Add("IsToTeacher", typeof(int));
            dt.Columns.Add("Scoring", typeof(string));
            dt.Columns.Add("Remark", typeof(string));

            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("SatifyTypeID", item.SatifyTypeID);
                row.SetField("SatifyTableID", item.SatifyTableID);
                row.SetField("SatifyTypeName", item.SatifyTypeName);
                row.SetField("OrderIndex", item.OrderIndex);
                // IsToTeacher is written as a plain int column, with no conversion to or from
                // bool.
                row.SetField("IsToTeacher", item.IsToTeacher);
                row.SetField("Scoring", item.Scoring);
                row.SetField("Remark", item.Remark);

                dt.Rows.Add(row);

            }

            return dt;
        }
        #endregion 方法
    }
}
