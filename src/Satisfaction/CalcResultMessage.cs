/*
 * Carries the totals for one satisfaction table, as one SumInfo entry per grouping key. It is
 * identified by a type id taken from the class's full name.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;

    public class CalculateResultOkMessage
    {
        /// <summary>
        /// Because the value is the namespace-qualified class name, renaming the class or the
        /// namespace changes it. It is static, so it belongs to the type and not to any instance.
        /// </summary>
        public static string MessageTypeId { get; } = typeof(CalculateResultOkMessage).FullName;

        public Guid SatifyTableID { get; set; }

        public string CompnyId { get; set; }

        public int ProjType { get; set; }
        public string ProjID { get; set; }
        public string Proj2ID { get; set; }

        public SumInfo[] SumData { get; set; }

        /// <summary>
        /// Each entry holds a user count with a sum, a maximum and a minimum score as decimals.
        /// Here IsToTeacher is a bool, while the Type record stores it as an int.
        /// </summary>
        public class SumInfo
        {
            public Guid SatifyTypeID { get; set; }
            public bool IsToTeacher { get;set; }
            public Guid SatisfyContentID { get; set; }
            public string TeacherId { get; set; }
            public int AnswerType { get; set; }
            public int UserCount { get; set; }
            public decimal SumScore { get; set; }
            public decimal MaxScore { get; set; }
            public decimal MinScore { get; set; }
        }
    }
}
