/*
 * Reports that one user's answers for one table and project were saved. It is identified by the
 * class's full name.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    using System;

    public class UserSaveResultOkMessage
    {
        /// <summary>
        /// The value comes from the namespace-qualified type name, so renaming the class or the
        /// namespace changes it.
        /// </summary>
        public static string MessageTypeId { get; } = typeof(UserSaveResultOkMessage).FullName;

        public Guid SatifyTableID { get; set; }

        public string ProjID { get; set; }
        public string Proj2ID { get; set; }
        public int ProjType { get; set; }

        public string Username { get; set; }
    }
}
