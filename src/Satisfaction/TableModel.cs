/*
 * Defines a satisfaction template header and converts it between DataRow/DataTable form and typed
 * objects. It also defines a derived list type that adds display fields. DataRowToModel reads each
 * column by name. DataTableToArray maps a table in row order. ListToTable builds a table with
 * matching column names and types. Because the methods are generic, they can fill a TableListInfo,
 * but only the base columns are read or written.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 模版表
    /// </summary>
    [Serializable]
    public class Table
    {
        /// <summary>
        /// A new template gets a fresh Guid, the local current time and del_sign 0. DataRowToModel
        /// replaces all three with the row's values.
        /// </summary>
        public Table()
        {
            SatifyTableID = Guid.NewGuid();
            add_time = DateTime.Now;
            del_sign = 0;
        }
        #region Model
        public Guid SatifyTableID { get; set; }

		/// <summary>
		/// 使用状态 1:出厂系统 2：自建
		/// </summary>
		public int Usage { get; set; }
		
		/// <summary>
		/// 是否被其他用户使用
		/// </summary>
		public int IsUser { get; set; }
		
		/// <summary>
		/// 被那些公司使用
		/// </summary>
		public string UseCompany { get; set; }
		
		/// <summary>
		/// 创建人
		/// </summary>
		public string creator { get; set; }

		/// <summary>
		/// These lower-case and snake_case property names are also the column names that the
		/// methods read and write, so they must match the table exactly.
		/// </summary>
		public DateTime add_time { get; set; }
		
		public string update_person { get; set; }
		
		public DateTime? update_time { get; set; }
		
		public int del_sign { get; set; }

		public string Name { get; set; }
        #endregion Model

        #region 方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : Table, new()
        {
            T model = new T();
            // The non-nullable reads (SatifyTableID, Usage, IsUser, add_time, del_sign) throw on
            // DBNull. update_time becomes null on DBNull.
            model.SatifyTableID = row.Field<Guid>("SatifyTableID");
            model.Name = row.Field<string>("Name");
            model.Usage = row.Field<int>("Usage");
            model.IsUser = row.Field<int>("IsUser");
            model.UseCompany = row.Field<string>("UseCompany");
            model.creator = row.Field<string>("creator");
            model.add_time = row.Field<DateTime>("add_time");
            model.update_person = row.Field<string>("update_person");
            model.update_time = row.Field<DateTime?>("update_time");
            model.del_sign = row.Field<int>("del_sign");

            return model;
        }

        public static T[] DataTableToArray<T>(DataTable dt) where T : Table, new()
        {
            // The array length is exactly the row count, so an empty table gives an empty array.
            T[] items = new T[dt.Rows.Count];

            for (int i = 0; i < items.Length; i++)
                items[i] = DataRowToModel<T>(dt.Rows[i]);

            return items;
        }

        /// <summary>
        /// 列表转换为表格
        /// </summary>
        public static DataTable ListToTable<T>(IEnumerable<T> list) where T : Table
        {
            // No primary key is set, so duplicate SatifyTableID values are accepted.
            DataTable dt = new DataTable();

            dt.Columns.Add("SatifyTableID", typeof(Guid));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Usage", typeof(int));
            dt.Columns.Add("IsUser", typeof(int));
            dt.Columns.Add("UseCompany", typeof(string));
            dt.Columns.Add("creator", typeof(string));
            dt.Columns.Add("add_time", typeof(DateTime));
            dt.Columns.Add("update_person", typeof(string));
            dt.Columns.Add("update_time", typeof(DateTime));
            dt.Columns.Add("del_sign", typeof(int));

            foreach (T item in list)
            {
                DataRow row = dt.NewRow();

                row.SetField("SatifyTableID", item.SatifyTableID);
                row.SetField("Name", item.Name);
                row.SetField("Usage", item.Usage);
                row.SetField("IsUser", item.IsUser);
                row.SetField("UseCompany", item.UseCompany);
                row.SetField("creator", item.creator);
                row.SetField("add_time", item.add_time);
                row.SetField("update_person", item.update_person);
                row.SetField("update_time", item.update_time);
                row.SetField("del_sign", item.del_sign);

                dt.Rows.Add(row);

            }

            return dt;
        }
        #endregion 方法
    }

    /// <summary>
    /// When DataRowToModel&lt;TableListInfo&gt; fills this type, creatername, UseState,
    /// QuestionNum, TotalScore, ClassId and PeriodId keep their defaults because no column is read
    /// for them.
    /// </summary>
    public class TableListInfo: Table
    {

		/// <summary>
		/// 创建人
		/// </summary>
		public string creatername { get; set; }

		public string UseState { get; set; }

        public int QuestionNum { get; set; }

        public int TotalScore { get; set; }
        /// <summary>
        /// This hides the base int property with an int? that shares the same stored value. Setting
        /// null stores 0, so the getter never returns null: IsUser = null reads back as 0. The base
        /// methods bind to the int version.
        /// </summary>
        public new int? IsUser { get { return base.IsUser; } set { base.IsUser = value ?? 0; } }

		/// <summary>
		/// 班级id
		/// </summary>
		public Guid ClassId { get; set; }

		/// <summary>
		/// 培训期id
		/// </summary>
		public Guid PeriodId { get; set; }
    }
}
