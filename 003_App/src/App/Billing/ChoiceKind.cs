/*
 * Declares the thirty-two codes that IAlertSink.ReportError takes as its error argument, numbered
 * 0 through 31 in declaration order.
 */
namespace App.Billing
{
    public enum ChoiceKind
    {
        /// <summary>
        /// Values are implicit, so inserting or reordering members shifts every later number.
        /// </summary>
        Option0,
        Option1,
        Option2,
        Option3,
        Option4,
        Option5,
        Option6,
        Option7,
        Option8,
        Option9,
        Option10,
        Option11,
        Option12,
        Option13,
        Option14,
        Option15,
        Option16,
        Option17,
        Option18,
        Option19,
        Option20,
        Option21,
        Option22,
        Option23,
        Option24,
        Option25,
        Option26,
        Option27,
        Option28,
        Option29,
        Option30,
        Option31
    }
}
