/*
 * Declares Global, a public class with no members.
 */
namespace ZenreNo.Fnf
{
    public class Global
    {
    }
}
