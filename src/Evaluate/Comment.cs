/*
 * Holds one record of 17 mapped columns and converts it between typed objects and System.Data rows
 * using three static helpers. DataTableToList walks a table row by row and passes each row to
 * DataRowToModel, which reads the 17 columns by name. ListToTable goes the other way: it builds a
 * fresh table with the same 17 column names and types and adds one row per object, so its output
 * can be read back by DataTableToList. CompanyName, Realname and PhotoUrl are in neither direction
 * and stay null after a read. MessageTypeId is the full type name, the same string even when a
 * subclass is used.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TortaVia.NetTrmp.Evaluation.Model.Evaluate
{
    /// <summary>
    /// 评论（会议评论表）实体类
    /// </summary>
    [Serializable]
    public class Comment
    {
        /// <summary>
        /// Sets the defaults for objects built in code: ChildSum starts at 1 and CommentType at 0.
        /// Every other value-type property keeps its CLR default, such as Guid.Empty for ID and
        /// RootID and DateTime.MinValue for AddTime.
        /// </summary>
        public Comment()
        {
            ChildSum = 1;
            CommentType = 0;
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
        /// 获取 或设置 顶层评论ID
        /// </summary>
        public int IsRootID { get; set; }

        /// <summary>
        /// 获取 或设置 主评论ID（该评论为顶层主评论ID）
        /// </summary>
        public Guid RootID { get; set; }

        /// <summary>
        /// 获取 或设置 父评论ID（该评论隶属于）
        /// </summary>
        public Guid? ParentID { get; set; }

        /// <summary>
        /// 获取 或设置 子层评论统计数
        /// </summary>
        public int ChildSum { get; set; }

        /// <summary>
        /// 获取 或设置 评论类型
        /// </summary>
        public int CommentType { get; set; }

        /// <summary>
        /// 获取 或设置 评论内容
        /// </summary>
        public string CommentText { get; set; }

        /// <summary>
        /// 获取 或设置 评论人
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 获取 或设置 评论人单位ID
        /// </summary>
        public string CompanyID { get; set; }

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
        /// 将System.Data.DataRow转化为指定的TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment实体。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment类型或其派生类型。</typeparam>
        /// <param name="row">包含DataRow的TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment。</param>
        /// <returns>TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment。</returns>
        public static T DataRowToModel<T>(DataRow row)
            where T : Comment, new()
        {
            // new T runs the constructor first, so the row's values overwrite the ChildSum and
            // CommentType defaults. Field<T> unboxes each value, so every named column must exist
            // (otherwise ArgumentException) and hold exactly the requested type. A DBNull in a
            // non-nullable column such as ChildSum, IsRootID or AddTime throws
            // InvalidCastException. Proj2ID, ParentID, UpdateTime and the string columns come back
            // as null instead. Only the properties declared here are filled, even when T is a
            // subclass.
            T model = new T
            {
                ID = row.Field<Guid>("ID"),
                ModuleID = row.Field<int>("ModuleID"),
                ProjID = row.Field<Guid>("ProjID"),
                Proj2ID = row.Field<Guid?>("Proj2ID"),
                IsRootID = row.Field<int>("IsRootID"),
                RootID = row.Field<Guid>("RootID"),
                ParentID = row.Field<Guid?>("ParentID"),
                ChildSum = row.Field<int>("ChildSum"),
                CommentType = row.Field<int>("CommentType"),
                CommentText = row.Field<string>("CommentText"),
                Username = row.Field<string>("Username"),
                CompanyID = row.Field<string>("CompanyID"),
                Creator = row.Field<string>("Creator"),
                AddTime = row.Field<DateTime>("AddTime"),
                Editor = row.Field<string>("Editor"),
                UpdateTime = row.Field<DateTime?>("UpdateTime"),
                DelSign = row.Field<int>("DelSign")
            };
            return model;
        }

        /// <summary>
        /// 将System.Data.DataTable转化为IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment&gt;。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment类型或其派生类型。</typeparam>
        /// <param name="dt">包含数据的DataTable。</param>
        /// <returns>IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment&gt;。</returns>
        public static List<T> DataTableToList<T>(DataTable dt)
            where T : Comment, new()
        {
            // Sizing the list to the row count avoids regrowth while adding. An empty table yields
            // an empty list, and a null table throws.
            List<T> list = new List<T>(dt.Rows.Count);
            // Rows are read by index in table order, so list item i comes from row i. A row in the
            // Deleted state is still counted in Rows, and reading its fields throws
            // DeletedRowInaccessibleException.
            for( int i = 0; i < dt.Rows.Count; i++ )
            {
                list.Add(DataRowToModel<T>(dt.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// 将IEnumerable&lt;TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment&gt;转化为System.Data.DataTable。
        /// </summary>
        /// <typeparam name="T">TortaVia.NetTrmp.Evaluation.Model.Evaluate.Comment类型或其派生类型。</typeparam>
        /// <param name="list">Model列表。</param>
        /// <returns>System.Data.DataTable。</returns>
        public static DataTable ListToTable<T>(IEnumerable<T> list)
            where T : Comment
        {
            // Each call builds a new unnamed table with no primary key or constraints, so objects
            // with duplicate IDs become separate rows. Column names and types mirror what
            // DataRowToModel reads back.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(Guid));
            dt.Columns.Add("ModuleID", typeof(int));
            dt.Columns.Add("ProjID", typeof(Guid));
            // Proj2ID, ParentID and UpdateTime are declared with non-nullable column types. When
            // the nullable property is null, SetField stores DBNull, which the columns accept by
            // default.
            dt.Columns.Add("Proj2ID", typeof(Guid));
            dt.Columns.Add("IsRootID", typeof(int));
            dt.Columns.Add("RootID", typeof(Guid));
            dt.Columns.Add("ParentID", typeof(Guid));
            dt.Columns.Add("ChildSum", typeof(int));
            dt.Columns.Add("CommentType", typeof(int));
            dt.Columns.Add("CommentText", typeof(string));
            dt.Columns.Add("Username", typeof(string));
            dt.Columns.Add("CompanyID", typeof(string));
            dt.Columns.Add("Creator", typeof(string));
            dt.Columns.Add("AddTime", typeof(DateTime));
            dt.Columns.Add("Editor", typeof(string));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("DelSign", typeof(int));

            // A null list throws on enumeration, and an empty list gives a table with all 17
            // columns and no rows. Unset properties are written as their defaults; for example, an
            // object never given an AddTime stores DateTime.MinValue.
            foreach( T m in list )
            {
                DataRow row = dt.NewRow();
                row.SetField("ID", m.ID);
                row.SetField("ModuleID", m.ModuleID);
                row.SetField("ProjID", m.ProjID);
                row.SetField("Proj2ID", m.Proj2ID);
                row.SetField("IsRootID", m.IsRootID);
                row.SetField("RootID", m.RootID);
                row.SetField("ParentID", m.ParentID);
                row.SetField("ChildSum", m.ChildSum);
                row.SetField("CommentType", m.CommentType);
                row.SetField("CommentText", m.CommentText);
                row.SetField("Username", m.Username);
                row.SetField("CompanyID", m.CompanyID);
                row.SetField("Creator", m.Creator);
                row.SetField("AddTime", m.AddTime);
                row.SetField("Editor", m.Editor);
                row.SetField("UpdateTime", m.UpdateTime);
                row.SetField("DelSign", m.DelSign);
                // NewRow only creates a detached row with this table's schema. Adding it after all
                // 17 fields are set places it in Rows in the Added state, in enumeration order.
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// 获取 或设置 单位名称（冗余字段）
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 获取 或设置 评论人姓名（冗余字段）
        /// </summary>
        public string Realname { get; set; }

        /// <summary>
        /// 获取 或设置 照片URL
        /// </summary>
        public string PhotoUrl { get; set; }


        /// <summary>
        /// 获取 MessageTypeId
        /// </summary>
        public static string MessageTypeId { get; } = typeof(Comment).FullName;
    }
}
