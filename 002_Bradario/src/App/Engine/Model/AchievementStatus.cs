/*
 * The states an achievement entry can report, from locked to reward received.
 */
namespace App.Engine.Model
{
    public enum AchievementStatus
    {
        Locked,
        Achieved,
        RubyOnly,
        Received,
    }
}
