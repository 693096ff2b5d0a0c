/*
 * Declares three modes numbered 0 to 2; default(Mode) is First.
 */
namespace App.Billing
{
    public enum Mode
    {
        First,
        Second,
        Third
    }
}
