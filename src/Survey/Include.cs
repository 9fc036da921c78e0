/*
 * Plain serializable survey records made mostly of public fields: a survey, a submitted result,
 * its answers, the questions and the question options. They do not convert themselves to or from
 * rows. A few fields get defaults when an object is created.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Survey
{
    using System;

    [Serializable]
    public class Survey
    {
        public Guid ID;
        public string Name;
        public string Creator;
        public DateTime? FailureTime;
        public Guid? DirectShare;
        public string Remark;
        /// <summary>
        /// Validate starts at 1, CreateTime at the local time of construction and Company at "0"
        /// when a Survey is created.
        /// </summary>
        public int? Validate = 1;
        public DateTime? CreateTime = DateTime.Now;
        public int? AllowSeeResult;
        public string Company = "0";
    }

    [Serializable]
    public class Survey_Result
    {
        public Guid Result_ID { get; set; }

        public string Username { get; set; }

        public Guid PID { get; set; }

        public DateTime addtime { get; set; }

        /// <summary>
        /// The id is the namespace-qualified type name. It is static, so it is not part of any
        /// result's instance data.
        /// </summary>
        public static string MessageTypeId { get; } = typeof(Survey_Result).FullName;
    }

    [Serializable]
    public class Survey_Result_Detail
    {
        public Guid ID;
        public int Subject_ID;
        public Guid Result_ID;
        public string Answer;
        public string Username;
        public string AnswerHandwrite;
    }

    [Serializable]
    public class Survey_Subject
    {
        public int ID;
        public Guid? PID;
        public string Title;
        /// <summary>
        /// Option_Num and ShowOrder start at 0 rather than null.
        /// </summary>
        public int? Option_Num = 0;
        public int? ShowOrder = 0;
        public string Remark;
        public string BaseTx;
    }

    [Serializable]
    public class Survey_Subject_Options
    {
        public int ID;
        public int? PID;
        public string Content;
        /// <summary>
        /// Count, AllowHandwrite and ShowOrder start at 0 rather than null.
        /// </summary>
        public int? Count = 0;
        public int? AllowHandwrite = 0;
        public int? ShowOrder = 0;
        public string RelSubject;
    }
}
