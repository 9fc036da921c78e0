/*
 * Checks the model classes' static table conversions in both directions with xUnit. Each
 * round-trip test builds two entities: one filled in and one that sets only identifiers and its
 * add time. It writes them to a DataTable with ListToTable and checks that the sparse row's
 * optional columns hold DBNull. It then reads them back with DataTableToArray or DataTableToList
 * and expects a strict equivalent of the input. Further tests check that MessageTypeId equals each
 * type's full name and that DataRowToModel throws on an empty required column or a missing column.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TortaVia.NetTrmp.Evaluation.Model.Evaluate;
    using Xunit;
    using Feedback = TortaVia.NetTrmp.Evaluation.Model.Feedback;
    using Satisfaction = TortaVia.NetTrmp.Evaluation.Model.Satisfaction;
    using Survey = TortaVia.NetTrmp.Evaluation.Model.Survey;

    public class ConversionTests
    {
        /// <summary>
        /// Fixed timestamps keep the strict comparison deterministic and give the add-time member,
        /// which even the sparse items set, a known value.
        /// </summary>
        private static readonly DateTime Added = new DateTime(2026, 3, 1, 8, 30, 0);
        private static readonly DateTime Updated = new DateTime(2026, 3, 2, 9, 45, 0);

        /// <summary>
        /// 两行，第二行的可空列为 DBNull，转换回来的模型与原列表相同
        /// </summary>
        private static void AssertRoundTrip<T>(T[] items, DataTable dt, IEnumerable<T> back, params string[] emptyColumns)
        {
            // Every caller passes exactly two items, so any other count means ListToTable added or
            // dropped rows.
            Assert.Equal(2, dt.Rows.Count);
            // Only the second row is inspected, because each caller builds that item with its
            // optional members left unset; a name missing from the table would also throw here.
            foreach (string column in emptyColumns)
                Assert.Equal(DBNull.Value, dt.Rows[1][column]);
            // With strict: true, Assert.Equivalent fails on extra members or elements in back as
            // well as on differing values, so the round trip must reproduce the input exactly.
            Assert.Equivalent(items, back, strict: true);
        }

        #region Satisfaction
        [Fact]
        public void Table_ListToTable_DataTableToArray()
        {
            var items = new[]
            {
                new Satisfaction.Table { Name = "教学满意度", Usage = 1, IsUser = 2, UseCompany = "C01", creator = "admin", add_time = Added, update_person = "editor", update_time = Updated, del_sign = 3 },
                new Satisfaction.Table { add_time = Added }
            };

            DataTable dt = Satisfaction.Table.ListToTable(items);

            // The names to check follow the Table's member casing (creator, update_person,
            // update_time), because the string indexer in the helper requires those exact column
            // names.
            AssertRoundTrip(items, dt, Satisfaction.Table.DataTableToArray<Satisfaction.Table>(dt),
                "Name", "UseCompany", "creator", "update_person", "update_time");
            // The same table is read into TableListInfo to show that a second model can be filled
            // from these columns; the first row's IsUser is the 2 set above.
            Assert.Equal(2, Satisfaction.Table.DataTableToArray<Satisfaction.TableListInfo>(dt)[0].IsUser);
        }

        [Fact]
        public void Type_ListToTable_DataTableToArray()
        {
            var items = new[]
            {
                new Satisfaction.Type { SatifyTypeID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid(), SatifyTypeName = "教学内容", OrderIndex = 1, IsToTeacher = 2, Scoring = "1~5", Remark = "备注" },
                new Satisfaction.Type { SatifyTypeID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid() }
            };

            DataTable dt = Satisfaction.Type.ListToTable(items);

            // Both Type items set their two Guid IDs, so only the text columns are expected to be
            // empty on the sparse row.
            AssertRoundTrip(items, dt, Satisfaction.Type.DataTableToArray<Satisfaction.Type>(dt),
                "SatifyTypeName", "Scoring", "Remark");
        }

        [Fact]
        public void Detail_ListToTable_DataTableToArray()
        {
            var items = new[]
            {
                new Satisfaction.Detail { SatisfyContentID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid(), SatifyTypeID = Guid.NewGuid(), Content = "讲解清楚", OrderIndex = 1, AnswerType = 2, Score = 5 },
                new Satisfaction.Detail { SatisfyContentID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid(), SatifyTypeID = Guid.NewGuid() }
            };

            DataTable dt = Satisfaction.Detail.ListToTable(items);

            // Score is listed, while OrderIndex and AnswerType are not, so only Score's unset
            // value on the sparse Detail is expected to come out as DBNull.
            AssertRoundTrip(items, dt, Satisfaction.Detail.DataTableToArray<Satisfaction.Detail>(dt),
                "Content", "Score");
        }

        [Fact]
        public void Result_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Satisfaction.Result { ID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid(), ProjID = "P1", Proj2ID = "P2", ProjType = 3, Username = "user1", SatisfyContentID = Guid.NewGuid(), TeacherID = "T1", ResultScore = 4, ResultTxt = "好", AddTime = Added },
                new Satisfaction.Result { ID = Guid.NewGuid(), SatifyTableID = Guid.NewGuid(), SatisfyContentID = Guid.NewGuid(), AddTime = Updated }
            };

            DataTable dt = Satisfaction.Result.ListToTable(items);

            // This test and the later ones read back with DataTableToList, while the Satisfaction
            // tests above use DataTableToArray; the shared helper accepts either because it takes
            // any IEnumerable.
            AssertRoundTrip(items, dt, Satisfaction.Result.DataTableToList<Satisfaction.Result>(dt),
                "ProjID", "Proj2ID", "Username", "TeacherID", "ResultScore", "ResultTxt");
        }
        #endregion Satisfaction

        #region Feedback
        [Fact]
        public void FeedbackDetail_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Feedback.Detail { Id = Guid.NewGuid(), QType = 1, ProjType = 2, ProjId = Guid.NewGuid(), Proj2Id = Guid.NewGuid(), ProjTmId = 3, QText = "问题", QUsername = "user1", QStatus = 4, SourceType = 5, AnswerText = "回复", AnswerUsername = "admin", UisReadReply = 6, Creator = "user1", AddTime = Added, Editor = "admin", UpdateTime = Updated, DelSign = 7 },
                new Feedback.Detail { Id = Guid.NewGuid(), AddTime = Added }
            };

            DataTable dt = Feedback.Detail.ListToTable(items);

            // ProjTmId is listed next to the Guid and string columns, so this integer member is
            // also expected to be stored as DBNull when left unset.
            AssertRoundTrip(items, dt, Feedback.Detail.DataTableToList<Feedback.Detail>(dt),
                "ProjId", "Proj2Id", "ProjTmId", "QText", "QUsername", "AnswerText", "AnswerUsername", "Creator", "Editor", "UpdateTime");
        }

        [Fact]
        public void Mender_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Feedback.Mender { ProjType = 1, ProjId = Guid.NewGuid(), ProjTmId = 2, TmProjType = 3, ProjTmSource = "1", ProjTitle = "标题", ToUsername = "user1", ToName = "张三", State = 4, Creator = "admin", AddTime = Added, Editor = "editor", UpdateTime = Updated, DelSign = 5 },
                new Feedback.Mender { AddTime = Added }
            };

            DataTable dt = Feedback.Mender.ListToTable(items);

            // The sparse Mender sets only AddTime, so every other listed column, ProjTmSource
            // included, must come out empty.
            AssertRoundTrip(items, dt, Feedback.Mender.DataTableToList<Feedback.Mender>(dt),
                "ProjId", "ProjTmId", "TmProjType", "ProjTmSource", "ProjTitle", "ToUsername", "ToName", "Creator", "Editor", "UpdateTime");
        }
        #endregion Feedback

        #region Evaluate
        [Fact]
        public void Grade_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Grade { ID = Guid.NewGuid(), ModuleID = 1, ProjID = Guid.NewGuid(), Proj2ID = Guid.NewGuid(), Score = 4.5m, Username = "user1", Creator = "admin", AddTime = Added, Editor = "editor", UpdateTime = Updated, DelSign = 2 },
                new Grade { ID = Guid.NewGuid(), ProjID = Guid.NewGuid(), AddTime = Added }
            };

            DataTable dt = Grade.ListToTable(items);

            // ModuleID and DelSign are left at their defaults on the sparse Grade but are not
            // listed, which fits the later test that treats an empty ModuleID as an error.
            AssertRoundTrip(items, dt, Grade.DataTableToList<Grade>(dt),
                "Proj2ID", "Username", "Creator", "Editor", "UpdateTime");
        }

        [Fact]
        public void Praise_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Praise { ID = Guid.NewGuid(), ModuleID = 1, ProjID = Guid.NewGuid(), Proj2ID = Guid.NewGuid(), Username = "user1", CompanyID = "C01", PraiseState = 2, Creator = "admin", AddTime = Added, Editor = "editor", UpdateTime = Updated, DelSign = 3 },
                new Praise { ID = Guid.NewGuid(), ProjID = Guid.NewGuid(), AddTime = Added }
            };

            DataTable dt = Praise.ListToTable(items);

            AssertRoundTrip(items, dt, Praise.DataTableToList<Praise>(dt),
                "Proj2ID", "Username", "CompanyID", "Creator", "Editor", "UpdateTime");
        }

        [Fact]
        public void Statistic_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Statistic { ID = Guid.NewGuid(), ModuleID = 1, ProjID = Guid.NewGuid(), Proj2ID = Guid.NewGuid(), ScoreAvg = 4.25m, ScoreSum = 2, CommentSum = 3, PraiseSum = 4, Creator = "admin", AddTime = Added, Editor = "editor", UpdateTime = Updated, DelSign = 5 },
                new Statistic { ID = Guid.NewGuid(), ProjID = Guid.NewGuid(), AddTime = Added }
            };

            DataTable dt = Statistic.ListToTable(items);

            AssertRoundTrip(items, dt, Statistic.DataTableToList<Statistic>(dt),
                "Proj2ID", "Creator", "Editor", "UpdateTime");
        }

        [Fact]
        public void Comment_ListToTable_DataTableToList()
        {
            var items = new[]
            {
                new Comment { ID = Guid.NewGuid(), ModuleID = 1, ProjID = Guid.NewGuid(), Proj2ID = Guid.NewGuid(), IsRootID = 2, RootID = Guid.NewGuid(), ParentID = Guid.NewGuid(), ChildSum = 3, CommentType = 4, CommentText = "很好", Username = "user1", CompanyID = "C01", Creator = "admin", AddTime = Added, Editor = "editor", UpdateTime = Updated, DelSign = 5 },
                new Comment { ID = Guid.NewGuid(), ProjID = Guid.NewGuid(), RootID = Guid.NewGuid(), AddTime = Added }
            };

            DataTable dt = Comment.ListToTable(items);

            // Comment has three Guid links; the sparse item sets RootID but not ParentID, so only
            // ParentID is expected to be DBNull.
            AssertRoundTrip(items, dt, Comment.DataTableToList<Comment>(dt),
                "Proj2ID", "ParentID", "CommentText", "Username", "CompanyID", "Creator", "Editor", "UpdateTime");
        }
        #endregion Evaluate

        [Fact]
        public void MessageTypeId_IsFullName()
        {
            // Each assertion compares the constant with typeof(...).FullName, so moving or
            // renaming one of these types without changing its MessageTypeId fails here.
            Assert.Equal(typeof(Survey.Survey_Result).FullName, Survey.Survey_Result.MessageTypeId);
            Assert.Equal(typeof(Satisfaction.CalculateResultOkMessage).FullName, Satisfaction.CalculateResultOkMessage.MessageTypeId);
            Assert.Equal(typeof(Satisfaction.UserSaveResultOkMessage).FullName, Satisfaction.UserSaveResultOkMessage.MessageTypeId);
            Assert.Equal(typeof(Grade).FullName, Grade.MessageTypeId);
            Assert.Equal(typeof(Praise).FullName, Praise.MessageTypeId);
            Assert.Equal(typeof(Statistic).FullName, Statistic.MessageTypeId);
            Assert.Equal(typeof(Comment).FullName, Comment.MessageTypeId);
        }

        [Fact]
        public void DataRowToModel_RejectsEmptyRequiredColumnAndMissingColumn()
        {
            // ListToTable first produces one valid row, so each failure below comes from the
            // single change made before it.
            DataTable dt = Grade.ListToTable(new[] { new Grade { ID = Guid.NewGuid(), ProjID = Guid.NewGuid(), AddTime = Added } });

            // DBNull in ModuleID, a column none of the round trips leave empty, must make
            // DataRowToModel throw InvalidCastException rather than fill in a default.
            dt.Rows[0]["ModuleID"] = DBNull.Value;
            Assert.Throws<InvalidCastException>(() => Grade.DataRowToModel<Grade>(dt.Rows[0]));

            // Removing ID must then surface as ArgumentException, the type DataRow's string
            // indexer raises for a column name that is not in the table.
            dt.Columns.Remove("ID");
            Assert.Throws<ArgumentException>(() => Grade.DataRowToModel<Grade>(dt.Rows[0]));
        }
    }
}
