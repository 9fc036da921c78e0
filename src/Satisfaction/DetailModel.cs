/*
 * Defines an item row of a satisfaction template and converts it between DataRow/DataTable form
 * and typed objects. DataRowToModel reads each column by name. DataTableToArray maps a table into
 * an array in row order. ListToTable builds a table with matching column names and types.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 明细表
    /// </summary>
    [Serializable]
    public class Detail
    {
        public Detail()
        { }
        #region Model
        public Guid SatisfyContentID { get; set; }
        public Guid SatifyTableID { get; set; }
        public Guid SatifyTypeID { get; set; }
        public string Content { get; set; }
        public int OrderIndex { get; set; }
        public int AnswerType { get; set; }
        /// <summary>
        /// Score is nullable, so it is the only field here that may be missing in the row without
        /// causing an error.
        /// </summary>
        public int? Score { get; set; }
        #endregion Model


        #region 方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Detail, new()
        {
            T model = new T();
            // The Guid and int reads throw InvalidCastException on DBNull and ArgumentException on
            // a missing column.
            model.SatisfyContentID = row.Field<Guid>("SatisfyContentID");
            model.SatifyTableID = row.Field<Guid>("SatifyTableID");
            model.SatifyTypeID = row.Field<Guid>("SatifyTypeID");
            model.Content = row.Field<string>("Content");
            model.OrderIndex = row.Field<int>("OrderIndex");
            model.AnswerType = row.Field<int>("AnswerType");
            model.Score = row.Field<int?>("Score");

            return model;
        }
        public static T[] DataTableToArray<T>(DataTable dt) where T : Detail, new()
        {
            // The array length is exactly the row count, so an empty table gives a zero-length
            // array.
            T[] items = new T[dt.Rows.Count];

            for (int i = 0; i < items.Length; i++)
                items[i] = DataRowToModel<T>(dt.Rows[i]);

            return items;
        }

        /// <summary>
        /// 列表转换为表格
        /// </summary>
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Detail
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("SatisfyContentID", typeof(Guid));
            dt.Columns.Add("SatifyTableID", typeof(Guid));
            dt.Columns.Add("SatifyTypeID", typeof(Guid));
            dt.Columns.Add("Content", typeof(string));
            dt.Columns.Add("OrderIndex", typeof(int));
            dt.Columns.Add("AnswerType", typeof(int));
            // Score is nullable on the model, but its column is typed as plain int.
            dt.Columns.Add("Score", typeof(int));

            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("SatisfyContentID", item.SatisfyContentID);
                row.SetField("SatifyTableID", item.SatifyTableID);
                row.SetField("SatifyTypeID", item.SatifyTypeID);
                row.SetField("Content", item.Content);
                row.SetField("OrderIndex", item.OrderIndex);
                row.SetField("AnswerType", item.AnswerType);
                // A null Score is stored as DBNull and is read back as null by DataRowToModel.
                row.SetField("Score", item.Score);

                dt.Rows.Add(row);

            }

            return dt;
        }
        #endregion 方法
    }
}
