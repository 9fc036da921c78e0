/*
 * A flat set of values for showing one answer with its category name and item text.
 */
namespace TortaVia.NetTrmp.Evaluation.Model.Satisfaction
{
    public class ResultShowModel
    {
        public string SatifyTypeName { get; set; }
        public string Content { get; set; }
        public int? ResultScore { get; set; }
        public string ResultTxt { get; set; }
    }
}
