// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime): only the member the game's scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's + on a string and any value: the two joined as text.</summary>
        public static string op_Addition(object left, object right) { return string.Concat(left, right); }
    }
}
